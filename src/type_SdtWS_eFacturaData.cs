using System;
using System.Xml.Serialization;
using GeneXus.Application;
using GeneXus.Utils;
namespace GeneXus.Programs {
   /// <summary>
   /// Data in and data out of the tax authority's web services: one XML document as text.
   /// </summary>
   public class SdtWS_eFacturaData : GxUserType
   {
      public SdtWS_eFacturaData( )
      {
      }

      public SdtWS_eFacturaData( IGxContext context )
      {
         this.context = context;
      }

      [XmlElement(ElementName = "xmlData")]
      public string gxTpr_Xmldata
      {
         get {
            return gxTv_SdtWS_eFacturaData_Xmldata ;
         }

         set {
            gxTv_SdtWS_eFacturaData_Xmldata = value;
         }

      }

      protected string gxTv_SdtWS_eFacturaData_Xmldata = "" ;
   }

}
