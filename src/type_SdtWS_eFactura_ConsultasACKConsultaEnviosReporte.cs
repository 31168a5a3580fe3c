/*
 * Holds the list of DatosReporte items in the query's answer, each one a
 * SdtWS_eFactura_ConsultasDatosReporte with its state.
 */
using System;
using System.Xml.Serialization;
using GeneXus.Application;
using GeneXus.Utils;
namespace GeneXus.Programs {
   /// <summary>
   /// Answer to ConsultaEnviosReporte: one DatosReporte per report received.
   /// </summary>
   public class SdtWS_eFactura_ConsultasACKConsultaEnviosReporte : GxUserType
   {
      public SdtWS_eFactura_ConsultasACKConsultaEnviosReporte( )
      {
      }

      public SdtWS_eFactura_ConsultasACKConsultaEnviosReporte( IGxContext context )
      {
         this.context = context;
      }

      /// <summary>
      /// The property is exposed as the XML element "DatosReporte", not under its property name.
      /// </summary>
      [XmlElement(ElementName = "DatosReporte")]
      public GXBaseCollection<SdtWS_eFactura_ConsultasDatosReporte> gxTpr_Colecciondatosreporte
      {
         get {
            return gxTv_SdtWS_eFactura_ConsultasACKConsultaEnviosReporte_Colecciondatosreporte ;
         }

         set {
            gxTv_SdtWS_eFactura_ConsultasACKConsultaEnviosReporte_Colecciondatosreporte = value;
         }

      }

      /// <summary>
      /// The list starts empty, so an answer with no reports reads as zero items rather than null.
      /// </summary>
      protected GXBaseCollection<SdtWS_eFactura_ConsultasDatosReporte> gxTv_SdtWS_eFactura_ConsultasACKConsultaEnviosReporte_Colecciondatosreporte = new GXBaseCollection<SdtWS_eFactura_ConsultasDatosReporte>() ;
   }

}
