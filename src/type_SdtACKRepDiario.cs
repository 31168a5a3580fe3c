/*
 * Models the acknowledgement in two parts: SdtACKRepDiario_Caratula holds the issuer's RUC, and
 * SdtACKRepDiario_Detalle holds the state and a collection of SdtACKMotivosRechazoCF. Each
 * property maps to the XML element named in its attribute. Both parts are created together with
 * the parent, so a new object can be read through Caratula and Detalle without null checks.
 */
using System;
using System.Xml.Serialization;
using GeneXus.Application;
using GeneXus.Utils;
namespace GeneXus.Programs {
   /// <summary>
   /// Acknowledgement of a daily report: the issuer's RUC, and the state (AR accepted, BR
   /// rejected) with the reasons for a rejection.
   /// </summary>
   public class SdtACKRepDiario : GxUserType
   {
      public SdtACKRepDiario( )
      {
      }

      public SdtACKRepDiario( IGxContext context )
      {
         this.context = context;
      }

      [XmlElement(ElementName = "Caratula")]
      public SdtACKRepDiario_Caratula gxTpr_Caratula
      {
         get {
            return gxTv_SdtACKRepDiario_Caratula ;
         }

         set {
            gxTv_SdtACKRepDiario_Caratula = value;
         }

      }

      [XmlElement(ElementName = "Detalle")]
      public SdtACKRepDiario_Detalle gxTpr_Detalle
      {
         get {
            return gxTv_SdtACKRepDiario_Detalle ;
         }

         set {
            gxTv_SdtACKRepDiario_Detalle = value;
         }

      }

      /// <summary>
      /// The field initializers create both parts, so a fresh acknowledgement already has an empty
      /// Caratula and an empty Detalle.
      /// </summary>
      protected SdtACKRepDiario_Caratula gxTv_SdtACKRepDiario_Caratula = new SdtACKRepDiario_Caratula() ;
      protected SdtACKRepDiario_Detalle gxTv_SdtACKRepDiario_Detalle = new SdtACKRepDiario_Detalle() ;
   }

   public class SdtACKRepDiario_Caratula : GxUserType
   {
      [XmlElement(ElementName = "RUCEmisor")]
      public long gxTpr_Rucemisor
      {
         get {
            return gxTv_SdtACKRepDiario_Caratula_Rucemisor ;
         }

         set {
            gxTv_SdtACKRepDiario_Caratula_Rucemisor = value;
         }

      }

      /// <summary>
      /// The RUC is 0 until it is set.
      /// </summary>
      protected long gxTv_SdtACKRepDiario_Caratula_Rucemisor ;
   }

   public class SdtACKRepDiario_Detalle : GxUserType
   {
      [XmlElement(ElementName = "Estado")]
      public string gxTpr_Estado
      {
         get {
            return gxTv_SdtACKRepDiario_Detalle_Estado ;
         }

         set {
            gxTv_SdtACKRepDiario_Detalle_Estado = value;
         }

      }

      [XmlElement(ElementName = "MotivosRechazo")]
      public GXBaseCollection<SdtACKMotivosRechazoCF> gxTpr_Motivosrechazo
      {
         get {
            return gxTv_SdtACKRepDiario_Detalle_Motivosrechazo ;
         }

         set {
            gxTv_SdtACKRepDiario_Detalle_Motivosrechazo = value;
         }

      }

      /// <summary>
      /// The state starts as "", so an acknowledgement with no state reads as neither AR nor BR.
      /// </summary>
      protected string gxTv_SdtACKRepDiario_Detalle_Estado = "" ;
      /// <summary>
      /// The collection starts empty, so an acknowledgement with no reasons shows zero items rather
      /// than null.
      /// </summary>
      protected GXBaseCollection<SdtACKMotivosRechazoCF> gxTv_SdtACKRepDiario_Detalle_Motivosrechazo = new GXBaseCollection<SdtACKMotivosRechazoCF>() ;
   }

}
