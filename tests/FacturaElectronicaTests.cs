/*
 * Checks that the invoice business object loads a row of FECab by its three-part key of company,
 * creation timestamp and id, copying the columns into its properties. It also checks that a key
 * matching no row leaves Success false.
 */
using System;
using GeneXus.Application;
using GeneXus.Data.NTier;
using GeneXus.Programs;
using Xunit;

public class FacturaElectronicaTests
{
   [Fact]
   public void Load_ReadsTheInvoiceOfTheKeyOrReportsNotFound( )
   {
      db.Create(@"INSERT INTO FECab (EmpresaId,FEFechaAlta,FECabId,FEIDDocTipoCFE,FEIDDocSerie,FEIDDocNro,FEIDDocFchEmis,FEEMIRznSoc,FETOTMntTotal,FECabEstadoFactura) VALUES
         (1,'2026-12-01 10:30:00',1,111,'A',100,'2026-12-01','Mi Empresa SA',1220.5,'Firmada'),
         (1,'2026-12-02 00:00:00',2,101,'B',7,'2026-12-02','Mi Empresa SA',99,'Pendiente');");
      GxContext context = new GxContext();
      DataStoreUtil.LoadDataStores(context);

      SdtFacturaElectronica factura = new SdtFacturaElectronica(context);
      // Row 2's full key; its creation timestamp has no time part, so a date alone matches it.
      factura.Load(1, new DateTime(2026, 12, 2), 2);
      Assert.True(factura.Success());
      Assert.Equal(101, factura.gxTpr_Feiddoctipocfe);
      Assert.Equal("B", factura.gxTpr_Feiddocserie);
      Assert.Equal(7, factura.gxTpr_Feiddocnro);
      Assert.Equal(new DateTime(2026, 12, 2), factura.gxTpr_Feiddocfchemis);
      Assert.Equal("Mi Empresa SA", factura.gxTpr_Feemirznsoc);
      Assert.Equal(99m, factura.gxTpr_Fetotmnttotal);
      Assert.Equal("Pendiente", factura.gxTpr_Fecabestadofactura);

      SdtFacturaElectronica missing = new SdtFacturaElectronica(context);
      // Each part of this key exists in some row, but no single row has this timestamp together
      // with id 2.
      missing.Load(1, new DateTime(2026, 12, 1, 10, 30, 0), 2);
      Assert.False(missing.Success());
      context.CloseConnections();
   }
}
