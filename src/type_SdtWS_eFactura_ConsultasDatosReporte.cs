using System;
using System.Xml.Serialization;
using GeneXus.Application;
using GeneXus.Utils;
namespace GeneXus.Programs {
   /// <summary>
   /// State of one report received: BR rejected, DR accepted, ER accepted with errors.
   /// </summary>
   public class SdtWS_eFactura_ConsultasDatosReporte : GxUserType
   {
      public SdtWS_eFactura_ConsultasDatosReporte( )
      {
      }

      [XmlElement(ElementName = "Estado")]
      public string gxTpr_Estado
      {
         get {
            return gxTv_SdtWS_eFactura_ConsultasDatosReporte_Estado ;
         }

         set {
            gxTv_SdtWS_eFactura_ConsultasDatosReporte_Estado = value;
         }

      }

      protected string gxTv_SdtWS_eFactura_ConsultasDatosReporte_Estado = "" ;
   }

}
