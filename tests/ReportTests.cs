/*
 * Runs two spreadsheet exports against a freshly created database and reads each written workbook
 * back with EPPlus to check headings, cell values and where the data rows stop. One export lists a
 * company's daily summary detail lines within a date range. The other lists documents received
 * from external issuers in blocks by their inter-company state, multiplying foreign amounts by the
 * exchange rate and negating credit notes. A third test shows how the second export reports a path
 * it cannot write.
 */
using System;
using System.IO;
using GeneXus.Programs;
using OfficeOpenXml;
using Xunit;

public class ReportTests
{
   /// <summary>
   /// Opens the workbook at the given path and returns the worksheet at index 1 of its collection.
   /// </summary>
   static ExcelWorksheet Sheet( string file )
   {
      return new ExcelPackage(new FileInfo(file)).Workbook.Worksheets[1];
   }

   [Fact]
   public void ExportResumenDiario_WritesARowPerDetailLineWithEachRateUnderItsHeading( )
   {
      // Only company 1's detail lines dated inside the range should appear: the three of the first
      // day, then the one of the second day, while the line of the following year and company 2's
      // line are left out.
      db.Create(@"
         INSERT INTO ResumenPendiente VALUES (1,'2026-12-01',1), (1,'2026-12-02',1), (1,'2027-01-05',1), (2,'2026-12-01',1);
         INSERT INTO RepRESUMENCAB VALUES (1,210000000012,'2026-12-01',1,7,5,'2026-12-01'), (1,210000000012,'2026-12-02',1,7,2,'2026-12-02'),
            (1,210000000012,'2027-01-05',1,7,1,'2027-01-05'), (2,210000000034,'2026-12-01',1,8,1,'2026-12-01');
         INSERT INTO RepRESUMENDET (EmpresaId,RepRUCEmisor,RepFechaResumen,RepSecEnvio,RepTpoCmp,RepCantDocsUtil,RepFecha,RepCodSuc,RepIVATasaMin,RepIVATasaBas,RepTotMntTotal,RepIndPagCta3ros) VALUES
            (1,210000000012,'2026-12-01',1,101,3,'2026-12-01',2,10,22,1000.25,1), (1,210000000012,'2026-12-01',1,111,2,'2026-12-01',2,10,22,500,0), (1,210000000012,'2026-12-01',1,151,1,'2026-12-01',2,10,22,40,0),
            (1,210000000012,'2026-12-02',1,212,2,'2026-12-02',2,10,22,-50,0), (1,210000000012,'2027-01-05',1,101,1,'2027-01-05',2,10,22,9,0),
            (2,210000000034,'2026-12-01',1,101,1,'2026-12-01',2,10,22,7,0);");
      long empresa = 1;
      DateTime desde = new DateTime(2026, 12, 1), hasta = new DateTime(2026, 12, 31);
      string file, error;
      new exportresumendiario().execute(ref empresa, ref desde, ref hasta, out file, out error);

      Assert.Equal("", error);
      ExcelWorksheet ws = Sheet(file);
      Assert.Equal("Tipo CFE", ws.Cells[2, 6].Text);
      Assert.Equal("Min", ws.Cells[2, 19].Text);
      Assert.Equal("Bas", ws.Cells[2, 20].Text);
      Assert.Equal(210000000012d, ws.Cells[3, 1].Value);
      // Column 4 holds the detail's RepCantDocsUtil, which is 3 for the first line.
      Assert.Equal(3d, ws.Cells[3, 4].Value);
      Assert.Equal("Ticket", ws.Cells[3, 6].Text);
      Assert.Equal(10d, ws.Cells[3, 19].Value);
      Assert.Equal(22d, ws.Cells[3, 20].Value);
      Assert.Equal(1000.25d, ws.Cells[3, 21].Value);
      Assert.Equal("Factura", ws.Cells[4, 6].Text);
      // A type without a label of its own does not take the previous row's.
      Assert.Equal("", ws.Cells[5, 6].Text);
      Assert.Equal("NC Factura (cont)", ws.Cells[6, 6].Text);
      // Four detail lines fill rows 3 to 6, so row 7 stays empty.
      Assert.Null(ws.Cells[7, 1].Value);
   }

   [Fact]
   public void LiquidacionImpuestosExternas_WritesTheThreeBlocksConvertedAndSigned( )
   {
      // Rows 5 and 6 must be left out: one is issued after the period ends and the other is not
      // marked as external.
      db.Create(@"
         INSERT INTO TipoCFE VALUES (111,'e-Factura');
         INSERT INTO FECab (EmpresaId,FEFechaAlta,FECabId,FEIDDocTipoCFE,FEIDDocSerie,FEIDDocNro,FEIDDocFchEmis,FEEMIRUCEmisor,FEEMIRznSoc,FETOTTpoMoneda,FETOTTpoCambio,FETOTMntIVATasaBasica,FETOTMntTotal,FEEstadoEntreEmpresas,FEFacturaEsExterna) VALUES
            (1,'2026-12-01 10:00:00',1,111,'A',100,'2026-12-01',210000000099,'Proveedor SA','UYU',0,220,1220,'Aceptado',1),
            (1,'2026-12-01 11:00:00',2,112,'A',101,'2026-12-02',210000000099,'Proveedor SA','USD',39.5,10.25,250,'Aceptado',1),
            (1,'2026-12-01 12:00:00',3,101,'B',5,'2026-12-03',210000000098,'Otro SRL','UYU',0,0,100.25,'Rechazado',1),
            (1,'2026-12-01 13:00:00',4,181,'C',6,'2026-12-31',210000000098,'Otro SRL','UYU',0,0,70,'Pendiente',1),
            (1,'2026-12-01 14:00:00',5,111,'A',102,'2027-01-01',210000000099,'Proveedor SA','UYU',0,0,5,'Aceptado',1),
            (1,'2026-12-01 15:00:00',6,111,'A',103,'2026-12-05',210000000099,'Proveedor SA','UYU',0,0,5,'Aceptado',0);");
      long empresa = 1;
      DateTime fecIni = new DateTime(2026, 12, 1), fecFin = new DateTime(2026, 12, 31);
      string file = Path.GetFullPath("liquidacion.xlsx"), error;
      new liquidacionimpuestos_externas().execute(ref empresa, ref fecIni, ref fecFin, ref file, out error);

      Assert.Equal("", error);
      ExcelWorksheet ws = Sheet(file);
      Assert.Equal("DOCUMENTOS RECIBIDIDOS POR EMISORES ELECTRONICOS", ws.Cells[1, 7].Text);
      Assert.Equal("Monto Total", ws.Cells[2, 21].Text);
      Assert.Equal("01/12/2026", ws.Cells[3, 1].Text);
      Assert.Equal("(111) e-Factura", ws.Cells[3, 2].Text);
      Assert.Equal(220d, ws.Cells[3, 18].Value);
      Assert.Equal(1220d, ws.Cells[3, 21].Value);
      Assert.Equal("(112) NC Factura", ws.Cells[4, 2].Text);
      // Multiplied by the exchange rate and negated for type 112: 10.25 × 39.5 = 404.875, shown as
      // -404.88, and 250 × 39.5 = 9875.
      Assert.Equal(-404.88d, ws.Cells[4, 18].Value);
      Assert.Equal(-9875d, ws.Cells[4, 21].Value);
      Assert.Null(ws.Cells[5, 1].Value);
      // The rejected document starts a block of its own at row 7, after the accepted block ends at
      // row 4 and row 5 is left empty; the pending one follows at row 10.
      Assert.Equal("(101) Ticket", ws.Cells[7, 2].Text);
      Assert.Equal(100.25d, ws.Cells[7, 21].Value);
      Assert.Equal("RECHAZADO", ws.Cells[7, 26].Text);
      Assert.Equal("(181) Remito", ws.Cells[10, 2].Text);
      Assert.Equal(0d, ws.Cells[10, 21].Value);
      Assert.Equal("", ws.Cells[10, 26].Text);
      Assert.Null(ws.Cells[11, 1].Value);
   }

   [Fact]
   public void LiquidacionImpuestosExternas_InAMissingFolderGivesNoFileAndTheSpreadsheetError( )
   {
      // The schema alone is enough, since the test checks only how the unwritable path is
      // reported.
      db.Create("");
      long empresa = 1;
      DateTime fecIni = new DateTime(2026, 12, 1), fecFin = new DateTime(2026, 12, 31);
      string file = Path.GetFullPath("no-such-folder/liquidacion.xlsx"), error;
      new liquidacionimpuestos_externas().execute(ref empresa, ref fecIni, ref fecFin, ref file, out error);

      // On failure the output path comes back emptied and the error names the folder that does not
      // exist.
      Assert.Equal("", file);
      Assert.Contains("no-such-folder", error);
   }
}
