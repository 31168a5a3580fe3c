/*
 * A query request with a summary date, an issuer id and a sequence number, each exposed as the XML
 * element named in its attribute.
 */
using System;
using System.Xml.Serialization;
using GeneXus.Application;
using GeneXus.Utils;
namespace GeneXus.Programs {
   /// <summary>
   /// Query of the daily reports sent for a date and sequence (issuer id 0: any issuer).
   /// </summary>
   public class SdtWS_eFactura_ConsultasConsultaEnviosReporte : GxUserType
   {
      public SdtWS_eFactura_ConsultasConsultaEnviosReporte( )
      {
      }

      public SdtWS_eFactura_ConsultasConsultaEnviosReporte( IGxContext context )
      {
         this.context = context;
      }

      /// <summary>
      /// DataType "date" makes XmlSerializer write only the date part, so any time of day in the
      /// value is left out.
      /// </summary>
      [XmlElement(ElementName = "FechaResumen", DataType = "date")]
      public DateTime gxTpr_Fecharesumen
      {
         get {
            return gxTv_SdtWS_eFactura_ConsultasConsultaEnviosReporte_Fecharesumen ;
         }

         set {
            gxTv_SdtWS_eFactura_ConsultasConsultaEnviosReporte_Fecharesumen = value;
         }

      }

      [XmlElement(ElementName = "IdEmisor")]
      public long gxTpr_Idemisor
      {
         get {
            return gxTv_SdtWS_eFactura_ConsultasConsultaEnviosReporte_Idemisor ;
         }

         set {
            gxTv_SdtWS_eFactura_ConsultasConsultaEnviosReporte_Idemisor = value;
         }

      }

      [XmlElement(ElementName = "Secuencia")]
      public short gxTpr_Secuencia
      {
         get {
            return gxTv_SdtWS_eFactura_ConsultasConsultaEnviosReporte_Secuencia ;
         }

         set {
            gxTv_SdtWS_eFactura_ConsultasConsultaEnviosReporte_Secuencia = value;
         }

      }

      /// <summary>
      /// The date stays DateTime.MinValue until it is set.
      /// </summary>
      protected DateTime gxTv_SdtWS_eFactura_ConsultasConsultaEnviosReporte_Fecharesumen = DateTime.MinValue ;
      /// <summary>
      /// The issuer id defaults to 0.
      /// </summary>
      protected long gxTv_SdtWS_eFactura_ConsultasConsultaEnviosReporte_Idemisor ;
      /// <summary>
      /// The sequence defaults to 0.
      /// </summary>
      protected short gxTv_SdtWS_eFactura_ConsultasConsultaEnviosReporte_Secuencia ;
   }

}
