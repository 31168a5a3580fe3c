/*
 * Holds the text of one rejection reason, exposed as the XML element "Glosa". It is the item type
 * of the MotivosRechazo collection in SdtACKRepDiario_Detalle.
 */
using System;
using System.Xml.Serialization;
using GeneXus.Application;
using GeneXus.Utils;
namespace GeneXus.Programs {
   /// <summary>
   /// One reason why a report was rejected.
   /// </summary>
   public class SdtACKMotivosRechazoCF : GxUserType
   {
      public SdtACKMotivosRechazoCF( )
      {
      }

      public SdtACKMotivosRechazoCF( IGxContext context )
      {
         this.context = context;
      }

      [XmlElement(ElementName = "Glosa")]
      public string gxTpr_Glosa
      {
         get {
            return gxTv_SdtACKMotivosRechazoCF_Glosa ;
         }

         set {
            gxTv_SdtACKMotivosRechazoCF_Glosa = value;
         }

      }

      /// <summary>
      /// The text starts as "", so an unset reason reads as empty rather than null.
      /// </summary>
      protected string gxTv_SdtACKMotivosRechazoCF_Glosa = "" ;
   }

}
