/*
 * Loads one invoice through the facturaelectronica_bc business component and reports whether that
 * worked. getTransaction creates the component once, binds it to this object and caches it in trn,
 * and both Load and Success use it. The properties hold the invoice fields, with the defaults
 * given by their field initializers.
 */
using System;
using GeneXus.Application;
using GeneXus.Utils;
namespace GeneXus.Programs {
   /// <summary>
   /// An invoice (FECab) as the FacturaElectronica business component loads it.
   /// </summary>
   public class SdtFacturaElectronica : GxUserType
   {
      public SdtFacturaElectronica( IGxContext context )
      {
         this.context = context;
      }

      public void Load( long AV1EmpresaId ,
                        DateTime AV2FEFechaAlta ,
                        long AV3FECabId )
      {
         IGxSilentTrn obj;
         obj = getTransaction();
         // The key is passed in the order EmpresaId, FEFechaAlta, FECabId, and the casts fix each
         // part's type.
         obj.LoadKey(new Object[] {(long)AV1EmpresaId, (DateTime)AV2FEFechaAlta, (long)AV3FECabId});
      }

      public bool Success( )
      {
         // Success negates the component's Errors. Calling it before Load still creates the
         // component.
         return ! getTransaction().Errors() ;
      }

      private IGxSilentTrn getTransaction( )
      {
         // The component is created once per object, and later calls return the same trn.
         if ( trn == null )
         {
            facturaelectronica_bc bc = new facturaelectronica_bc(context);
            // SetSDT binds this object to the new component before the component is cached.
            bc.SetSDT(this, 1);
            trn = bc;
         }
         return trn ;
      }

      public short gxTpr_Feiddoctipocfe
      {
         get {
            return gxTv_SdtFacturaElectronica_Feiddoctipocfe ;
         }

         set {
            gxTv_SdtFacturaElectronica_Feiddoctipocfe = value;
         }

      }

      public string gxTpr_Feiddocserie
      {
         get {
            return gxTv_SdtFacturaElectronica_Feiddocserie ;
         }

         set {
            gxTv_SdtFacturaElectronica_Feiddocserie = value;
         }

      }

      public int gxTpr_Feiddocnro
      {
         get {
            return gxTv_SdtFacturaElectronica_Feiddocnro ;
         }

         set {
            gxTv_SdtFacturaElectronica_Feiddocnro = value;
         }

      }

      public DateTime gxTpr_Feiddocfchemis
      {
         get {
            return gxTv_SdtFacturaElectronica_Feiddocfchemis ;
         }

         set {
            gxTv_SdtFacturaElectronica_Feiddocfchemis = value;
         }

      }

      public string gxTpr_Feemirznsoc
      {
         get {
            return gxTv_SdtFacturaElectronica_Feemirznsoc ;
         }

         set {
            gxTv_SdtFacturaElectronica_Feemirznsoc = value;
         }

      }

      public decimal gxTpr_Fetotmnttotal
      {
         get {
            return gxTv_SdtFacturaElectronica_Fetotmnttotal ;
         }

         set {
            gxTv_SdtFacturaElectronica_Fetotmnttotal = value;
         }

      }

      public string gxTpr_Fecabestadofactura
      {
         get {
            return gxTv_SdtFacturaElectronica_Fecabestadofactura ;
         }

         set {
            gxTv_SdtFacturaElectronica_Fecabestadofactura = value;
         }

      }

      private IGxSilentTrn trn ;
      protected short gxTv_SdtFacturaElectronica_Feiddoctipocfe ;
      protected string gxTv_SdtFacturaElectronica_Feiddocserie = "" ;
      protected int gxTv_SdtFacturaElectronica_Feiddocnro ;
      /// <summary>
      /// The issue date stays DateTime.MinValue until it is set.
      /// </summary>
      protected DateTime gxTv_SdtFacturaElectronica_Feiddocfchemis = DateTime.MinValue ;
      protected string gxTv_SdtFacturaElectronica_Feemirznsoc = "" ;
      protected decimal gxTv_SdtFacturaElectronica_Fetotmnttotal ;
      protected string gxTv_SdtFacturaElectronica_Fecabestadofactura = "" ;
   }

}
