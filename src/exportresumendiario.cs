/*
 * Builds an .xlsx spreadsheet of summary detail rows for one company over a date range, and hands
 * back the file name or an error message. Each entry method copies its arguments into fields,
 * calls initialize to create the spreadsheet object and the row buffers, and then runs
 * executePrivate. That method writes two header rows and then walks four nested database cursors:
 * pending summaries in the range, their header rows, their detail rows, and, for each detail row,
 * the rows that share its send sequence and receipt type. It writes one spreadsheet row for each
 * innermost row. The helper class at the bottom defines the four queries and copies each fetched
 * row into one-element arrays that executePrivate reads. A shared routine checks the spreadsheet
 * object's error code after opening and after saving, and sets a flag that makes executePrivate
 * stop early.
 */
using System;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Data.ADO;
using GeneXus.Data.NTier;
using GeneXus.Office;
using GeneXus.Procedure;
using GeneXus.RestWrapper;
using GeneXus.Utils;
using System.Data.Common;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Xml.Serialization;
using System.ServiceModel;
using System.Threading;
using GeneXus.Storage;
using System.Security;
   
namespace GeneXus.Programs {
   /// <summary>
   /// Procedure object whose fields carry all state between the entry methods, executePrivate and
   /// S11301, so one instance serves one run at a time.
   /// </summary>
   public class exportresumendiario : GXProcedure
   {
      /// <summary>
      /// Used when the procedure runs on its own: it creates and owns its context and data stores.
      /// IsMain is set to true so that cleanup later closes the connections this context opened.
      /// </summary>
      public exportresumendiario( )
      {
         context = new GxContext( ) ;
         DataStoreUtil.LoadDataStores( context);
         dsCouldAPP = context.GetDataStore("CouldAPP");
         dsDefault = context.GetDataStore("Default");
         IsMain = true;
         context.SetDefaultTheme("Classic");
      }

      /// <summary>
      /// Used when called from another program: it reuses the caller's context. IsMain is false, so
      /// cleanup leaves the caller's connections open.
      /// </summary>
      public exportresumendiario( IGxContext context )
      {
         this.context = context;
         IsMain = false;
         dsCouldAPP = context.GetDataStore("CouldAPP");
         dsDefault = context.GetDataStore("Default");
      }

      public void release( )
      {
      }

      /// <summary>
      /// Synchronous entry point. The file name and the error message come back through the out
      /// parameters once the whole export has finished or stopped on an error.
      /// </summary>
      public void execute( ref long aP0_EmpresaID ,
                           ref DateTime aP1_ResumenPendienteFechaDesde ,
                           ref DateTime aP2_ResumenPendienteFechaHasta ,
                           out string aP3_Filename ,
                           out string aP4_ErrorMessage )
      {
         this.AV58EmpresaID = aP0_EmpresaID;
         this.AV70ResumenPendienteFechaDesde = aP1_ResumenPendienteFechaDesde;
         this.AV60ResumenPendienteFechaHasta = aP2_ResumenPendienteFechaHasta;
         // Outputs start empty. A run that stops on a spreadsheet error therefore returns an empty
         // file name plus the message set by S11301, while a successful run returns the generated
         // name and an empty message.
         this.AV12Filename = "" ;
         this.AV10ErrorMessage = "" ;
         // initialize must run before executePrivate, because it creates AV11ExcelDocument and the
         // buffer arrays that the cursors fill.
         initialize();
         executePrivate();
         // executePrivate never assigns the company or the two dates, so the ref parameters come
         // back exactly as they were passed in.
         aP0_EmpresaID=this.AV58EmpresaID;
         aP1_ResumenPendienteFechaDesde=this.AV70ResumenPendienteFechaDesde;
         aP2_ResumenPendienteFechaHasta=this.AV60ResumenPendienteFechaHasta;
         aP3_Filename=this.AV12Filename;
         aP4_ErrorMessage=this.AV10ErrorMessage;
      }

      /// <summary>
      /// Same run as execute, but the error message is also the return value. It is an empty string
      /// unless S11301 saw a nonzero ErrCode.
      /// </summary>
      public string executeUdp( ref long aP0_EmpresaID ,
                                ref DateTime aP1_ResumenPendienteFechaDesde ,
                                ref DateTime aP2_ResumenPendienteFechaHasta ,
                                out string aP3_Filename )
      {
         this.AV58EmpresaID = aP0_EmpresaID;
         this.AV70ResumenPendienteFechaDesde = aP1_ResumenPendienteFechaDesde;
         this.AV60ResumenPendienteFechaHasta = aP2_ResumenPendienteFechaHasta;
         this.AV12Filename = "" ;
         this.AV10ErrorMessage = "" ;
         initialize();
         executePrivate();
         aP0_EmpresaID=this.AV58EmpresaID;
         aP1_ResumenPendienteFechaDesde=this.AV70ResumenPendienteFechaDesde;
         aP2_ResumenPendienteFechaHasta=this.AV60ResumenPendienteFechaHasta;
         aP3_Filename=this.AV12Filename;
         aP4_ErrorMessage=this.AV10ErrorMessage;
         return AV10ErrorMessage ;
      }

      /// <summary>
      /// Background entry point: the export runs on a thread-pool thread and this method returns
      /// without waiting for it.
      /// </summary>
      public void executeSubmit( ref long aP0_EmpresaID ,
                                 ref DateTime aP1_ResumenPendienteFechaDesde ,
                                 ref DateTime aP2_ResumenPendienteFechaHasta ,
                                 out string aP3_Filename ,
                                 out string aP4_ErrorMessage )
      {
         exportresumendiario objexportresumendiario;
         // The parameterless constructor gives the worker its own context with IsMain true, so the
         // worker's cleanup closes that context's connections.
         objexportresumendiario = new exportresumendiario();
         objexportresumendiario.AV58EmpresaID = aP0_EmpresaID;
         objexportresumendiario.AV70ResumenPendienteFechaDesde = aP1_ResumenPendienteFechaDesde;
         objexportresumendiario.AV60ResumenPendienteFechaHasta = aP2_ResumenPendienteFechaHasta;
         objexportresumendiario.AV12Filename = "" ;
         objexportresumendiario.AV10ErrorMessage = "" ;
         // Copies submit settings from the caller's context into the worker's context before
         // initialize builds the data store provider on it.
         objexportresumendiario.context.SetSubmitInitialConfig(context);
         objexportresumendiario.initialize();
         // The queued callback receives the worker instance as its state and calls executePrivate
         // on it, not on this instance.
         System.Threading.ThreadPool.QueueUserWorkItem(executePrivateCatch,objexportresumendiario);
         // These values are read from this instance's fields right after queuing, not from the
         // worker, so they are not the worker's results.
         aP0_EmpresaID=this.AV58EmpresaID;
         aP1_ResumenPendienteFechaDesde=this.AV70ResumenPendienteFechaDesde;
         aP2_ResumenPendienteFechaHasta=this.AV60ResumenPendienteFechaHasta;
         aP3_Filename=this.AV12Filename;
         aP4_ErrorMessage=this.AV10ErrorMessage;
      }

      /// <summary>
      /// Thread-pool callback: it logs any exception from the run to the event log under "Design"
      /// and then rethrows it.
      /// </summary>
      private void executePrivateCatch( object stateInfo )
      {
         try
         {
            ((exportresumendiario)stateInfo).executePrivate();
         }
         catch ( Exception e )
         {
            GXUtil.SaveToEventLog("Design", e);
            throw e;
         }
      }

      private void executePrivate( )
      {
         // Random number for the file name. For example, if Random returns 0.45678, the product is
         // 4567.8 and the int cast truncates it to 4567.
         AV15Random = (int)(NumberUtil.Random( )*10000);
         // Str formats the number into an 8-character field with 0 decimals, and Trim removes the
         // padding. With 4567 the name becomes ExportResumenDiario-4567.xlsx.
         AV12Filename = "ExportResumenDiario-" + StringUtil.Trim( StringUtil.Str( (decimal)(AV15Random), 8, 0)) + ".xlsx";
         // Open does not throw on failure here. A failure shows up in ErrCode, which S11301 checks
         // next.
         AV11ExcelDocument.Open(AV12Filename);
         /* Execute user subroutine: 'NEW-SHEET-ERROR' */
         S11301 ();
         // S11301 sets returnInSub when the open failed. Nothing is written then, and cleanup runs
         // before leaving.
         if (returnInSub)
         {
            cleanup();
            return;
         }
         // Empties whatever content the opened document already holds, so the sheet contains only
         // what this run writes.
         AV11ExcelDocument.Clear();
         // Row 1 carries the group headings and row 2 the column headings. Data rows start at row
         // 3, because AV8CellRow is incremented before each data row is written.
         AV8CellRow = 1;
         // Every column is an offset from this anchor. With 7, the offsets -6 to +15 cover columns
         // 1 to 22, so changing this value shifts the whole layout together.
         AV13FirstColumn = 7;
         // Group headings land in columns 4, 10, 17 and 19 (7-3, 7+3, 7+10 and 7+12), above the
         // column headings they group.
         AV11ExcelDocument.get_Cells(AV8CellRow, AV13FirstColumn-3, 1, 1).Bold = 1;
         AV11ExcelDocument.get_Cells(AV8CellRow, AV13FirstColumn-3, 1, 1).Text = "Datos Reporte";
         AV11ExcelDocument.get_Cells(AV8CellRow, AV13FirstColumn+3, 1, 1).Bold = 1;
         AV11ExcelDocument.get_Cells(AV8CellRow, AV13FirstColumn+3, 1, 1).Text = "Total Monto";
         AV11ExcelDocument.get_Cells(AV8CellRow, AV13FirstColumn+10, 1, 1).Bold = 1;
         AV11ExcelDocument.get_Cells(AV8CellRow, AV13FirstColumn+10, 1, 1).Text = "Montos";
         AV11ExcelDocument.get_Cells(AV8CellRow, AV13FirstColumn+12, 1, 1).Bold = 1;
         AV11ExcelDocument.get_Cells(AV8CellRow, AV13FirstColumn+12, 1, 1).Text = "Tasas";
         // Moves to row 2 for the per-column headings.
         AV8CellRow = (int)(AV8CellRow+1);
         // Column 1 holds the RUC of the issuer. Each heading below is one column to the right of
         // the previous one, up to "Retenido" in column 22.
         AV11ExcelDocument.get_Cells(AV8CellRow, AV13FirstColumn-6, 1, 1).Bold = 1;
         AV11ExcelDocument.get_Cells(AV8CellRow, AV13FirstColumn-6, 1, 1).Text = "RUC Emisor";
         AV11ExcelDocument.get_Cells(AV8CellRow, AV13FirstColumn-5, 1, 1).Bold = 1;
         AV11ExcelDocument.get_Cells(AV8CellRow, AV13FirstColumn-5, 1, 1).Text = "Fecha";
         AV11ExcelDocument.get_Cells(AV8CellRow, AV13FirstColumn-4, 1, 1).Bold = 1;
         AV11ExcelDocument.get_Cells(AV8CellRow, AV13FirstColumn-4, 1, 1).Text = "Id Emisor";
         AV11ExcelDocument.get_Cells(AV8CellRow, AV13FirstColumn-3, 1, 1).Bold = 1;
         AV11ExcelDocument.get_Cells(AV8CellRow, AV13FirstColumn-3, 1, 1).Text = "Cant. Comp.";
         AV11ExcelDocument.get_Cells(AV8CellRow, AV13FirstColumn-2, 1, 1).Bold = 1;
         AV11ExcelDocument.get_Cells(AV8CellRow, AV13FirstColumn-2, 1, 1).Text = "F.Firma";
         AV11ExcelDocument.get_Cells(AV8CellRow, AV13FirstColumn-1, 1, 1).Bold = 1;
         AV11ExcelDocument.get_Cells(AV8CellRow, AV13FirstColumn-1, 1, 1).Text = "Tipo CFE";
         // Columns 7 to 22 describe the innermost detail rows. Columns 1 to 6 repeat values taken
         // from the header and detail rows above them.
         AV11ExcelDocument.get_Cells(AV8CellRow, AV13FirstColumn, 1, 1).Bold = 1;
         AV11ExcelDocument.get_Cells(AV8CellRow, AV13FirstColumn, 1, 1).Text = "Fecha";
         AV11ExcelDocument.get_Cells(AV8CellRow, AV13FirstColumn+1, 1, 1).Bold = 1;
         AV11ExcelDocument.get_Cells(AV8CellRow, AV13FirstColumn+1, 1, 1).Text = "Suc";
         AV11ExcelDocument.get_Cells(AV8CellRow, AV13FirstColumn+2, 1, 1).Bold = 1;
         AV11ExcelDocument.get_Cells(AV8CellRow, AV13FirstColumn+2, 1, 1).Text = "No Grv";
         AV11ExcelDocument.get_Cells(AV8CellRow, AV13FirstColumn+3, 1, 1).Bold = 1;
         AV11ExcelDocument.get_Cells(AV8CellRow, AV13FirstColumn+3, 1, 1).Text = "Exp y Asim";
         AV11ExcelDocument.get_Cells(AV8CellRow, AV13FirstColumn+4, 1, 1).Bold = 1;
         AV11ExcelDocument.get_Cells(AV8CellRow, AV13FirstColumn+4, 1, 1).Text = "Imp. Per";
         AV11ExcelDocument.get_Cells(AV8CellRow, AV13FirstColumn+5, 1, 1).Bold = 1;
         AV11ExcelDocument.get_Cells(AV8CellRow, AV13FirstColumn+5, 1, 1).Text = "Iva Susp";
         AV11ExcelDocument.get_Cells(AV8CellRow, AV13FirstColumn+6, 1, 1).Bold = 1;
         AV11ExcelDocument.get_Cells(AV8CellRow, AV13FirstColumn+6, 1, 1).Text = "T.Min";
         AV11ExcelDocument.get_Cells(AV8CellRow, AV13FirstColumn+7, 1, 1).Bold = 1;
         AV11ExcelDocument.get_Cells(AV8CellRow, AV13FirstColumn+7, 1, 1).Text = "T.Bas";
         AV11ExcelDocument.get_Cells(AV8CellRow, AV13FirstColumn+8, 1, 1).Bold = 1;
         AV11ExcelDocument.get_Cells(AV8CellRow, AV13FirstColumn+8, 1, 1).Text = "T.Otra";
         AV11ExcelDocument.get_Cells(AV8CellRow, AV13FirstColumn+9, 1, 1).Bold = 1;
         AV11ExcelDocument.get_Cells(AV8CellRow, AV13FirstColumn+9, 1, 1).Text = "T.Min";
         AV11ExcelDocument.get_Cells(AV8CellRow, AV13FirstColumn+10, 1, 1).Bold = 1;
         AV11ExcelDocument.get_Cells(AV8CellRow, AV13FirstColumn+10, 1, 1).Text = "T.Bas";
         AV11ExcelDocument.get_Cells(AV8CellRow, AV13FirstColumn+11, 1, 1).Bold = 1;
         AV11ExcelDocument.get_Cells(AV8CellRow, AV13FirstColumn+11, 1, 1).Text = "T.Otra";
         AV11ExcelDocument.get_Cells(AV8CellRow, AV13FirstColumn+12, 1, 1).Bold = 1;
         AV11ExcelDocument.get_Cells(AV8CellRow, AV13FirstColumn+12, 1, 1).Text = "Min";
         AV11ExcelDocument.get_Cells(AV8CellRow, AV13FirstColumn+13, 1, 1).Bold = 1;
         AV11ExcelDocument.get_Cells(AV8CellRow, AV13FirstColumn+13, 1, 1).Text = "Bas";
         AV11ExcelDocument.get_Cells(AV8CellRow, AV13FirstColumn+14, 1, 1).Bold = 1;
         AV11ExcelDocument.get_Cells(AV8CellRow, AV13FirstColumn+14, 1, 1).Text = "Total";
         AV11ExcelDocument.get_Cells(AV8CellRow, AV13FirstColumn+15, 1, 1).Bold = 1;
         AV11ExcelDocument.get_Cells(AV8CellRow, AV13FirstColumn+15, 1, 1).Text = "Retenido";
         /* Using cursor P005E2 */
         pr_default.execute(0, new Object[] {AV58EmpresaID, AV70ResumenPendienteFechaDesde, AV60ResumenPendienteFechaHasta});
         // Cursor 0 is opened with the company and the inclusive date range. Each pass reads the
         // current row from the buffers, and readNext at the bottom of the loop moves on. The loop
         // ends when getStatus returns 101.
         while ( (pr_default.getStatus(0) != 101) )
         {
            // The P005E2 arrays have length 1 and hold only the current row, so each value has to
            // be copied out before readNext overwrites it.
            A1EmpresaId = P005E2_A1EmpresaId[0];
            A212ResumenPendienteFecha = P005E2_A212ResumenPendienteFecha[0];
            A214ResumenPendienteSecuencia = P005E2_A214ResumenPendienteSecuencia[0];
            // These copies are the parameters for cursor 1. The pending summary's sequence is
            // matched against RepSecEnvio of the header table.
            AV68ResumenPendienteFecha = A212ResumenPendienteFecha;
            AV67ResumenPendienteSecuencia = A214ResumenPendienteSecuencia;
            /* Using cursor P005E3 */
            pr_default.execute(1, new Object[] {AV58EmpresaID, AV68ResumenPendienteFecha, AV67ResumenPendienteSecuencia});
            // Cursor 1 fetches the header rows for this company, summary date and sequence. Each
            // header row drives its own detail cursor.
            while ( (pr_default.getStatus(1) != 101) )
            {
               A112RepFechaResumen = P005E3_A112RepFechaResumen[0];
               A111RepRUCEmisor = P005E3_A111RepRUCEmisor[0];
               A1EmpresaId = P005E3_A1EmpresaId[0];
               A113RepSecEnvio = P005E3_A113RepSecEnvio[0];
               A233RepIdEmisor = P005E3_A233RepIdEmisor[0];
               A235RepCantidadComprobantes = P005E3_A235RepCantidadComprobantes[0];
               A234RepFechaFirma = P005E3_A234RepFechaFirma[0];
               // Header values are copied once per header row and reused on every spreadsheet row
               // written beneath it.
               AV62RepRucEmisor = A111RepRUCEmisor;
               AV64RepFechaResumen = A112RepFechaResumen;
               AV63RepIdEmisor = A233RepIdEmisor;
               AV65RepCantidadComprobantes = A235RepCantidadComprobantes;
               AV66RepFechaFirma = A234RepFechaFirma;
               AV41RepTpoCmp = 0;
               /* Using cursor P005E4 */
               pr_default.execute(2, new Object[] {A1EmpresaId, A111RepRUCEmisor, A112RepFechaResumen, AV67ResumenPendienteSecuencia});
               // Cursor 2 fetches the detail rows for the current header's company, RUC and
               // summary date. The send sequence is still the pending summary's AV67, not the
               // header's A113.
               while ( (pr_default.getStatus(2) != 101) )
               {
                  A114RepTpoCmp = P005E4_A114RepTpoCmp[0];
                  // A113RepSecEnvio is overwritten here with the detail row's value, and cursor 3
                  // below uses that value.
                  A113RepSecEnvio = P005E4_A113RepSecEnvio[0];
                  // This per-detail document count is what the Cant. Comp. column shows, not the
                  // header's count read earlier.
                  A131RepCantDocsUtil = P005E4_A131RepCantDocsUtil[0];
                  // Maps the receipt type code to the label written in the Tipo CFE column. Each
                  // code in the 200s gets the label of its counterpart in the 100s, with "(cont)"
                  // appended. A code not listed gets an empty label.
                  AV18TipoCFE = "";
                  if ( A114RepTpoCmp == 101 )
                  {
                     AV18TipoCFE = "Ticket";
                  }
                  else if ( A114RepTpoCmp == 102 )
                  {
                     AV18TipoCFE = "NC Ticket";
                  }
                  else if ( A114RepTpoCmp == 103 )
                  {
                     AV18TipoCFE = "ND Ticket";
                  }
                  else if ( A114RepTpoCmp == 111 )
                  {
                     AV18TipoCFE = "Factura";
                  }
                  else if ( A114RepTpoCmp == 112 )
                  {
                     AV18TipoCFE = "NC Factura";
                  }
                  else if ( A114RepTpoCmp == 113 )
                  {
                     AV18TipoCFE = "ND Factura";
                  }
                  else if ( A114RepTpoCmp == 121 )
                  {
                     AV18TipoCFE = "Factura Exportación";
                  }
                  else if ( A114RepTpoCmp == 122 )
                  {
                     AV18TipoCFE = "NC Factura Exportación";
                  }
                  else if ( A114RepTpoCmp == 123 )
                  {
                     AV18TipoCFE = "ND Factura Exportación";
                  }
                  else if ( A114RepTpoCmp == 124 )
                  {
                     AV18TipoCFE = "Remito Exportación";
                  }
                  else if ( A114RepTpoCmp == 181 )
                  {
                     AV18TipoCFE = "Remito";
                  }
                  else if ( A114RepTpoCmp == 182 )
                  {
                     AV18TipoCFE = "Resguardo";
                  }
                  else if ( A114RepTpoCmp == 201 )
                  {
                     AV18TipoCFE = "Ticket (cont)";
                  }
                  else if ( A114RepTpoCmp == 202 )
                  {
                     AV18TipoCFE = "NC Ticket (cont)";
                  }
                  else if ( A114RepTpoCmp == 203 )
                  {
                     AV18TipoCFE = "ND Ticket (cont)";
                  }
                  else if ( A114RepTpoCmp == 211 )
                  {
                     AV18TipoCFE = "Factura (cont)";
                  }
                  else if ( A114RepTpoCmp == 212 )
                  {
                     AV18TipoCFE = "NC Factura (cont)";
                  }
                  else if ( A114RepTpoCmp == 213 )
                  {
                     AV18TipoCFE = "ND Factura (cont)";
                  }
                  else if ( A114RepTpoCmp == 221 )
                  {
                     AV18TipoCFE = "Factura Exportación (cont)";
                  }
                  else if ( A114RepTpoCmp == 222 )
                  {
                     AV18TipoCFE = "NC Factura Exportación (cont)";
                  }
                  else if ( A114RepTpoCmp == 223 )
                  {
                     AV18TipoCFE = "ND Factura Exportación (cont)";
                  }
                  else if ( A114RepTpoCmp == 224 )
                  {
                     AV18TipoCFE = "Remito Exportación (cont)";
                  }
                  else if ( A114RepTpoCmp == 281 )
                  {
                     AV18TipoCFE = "Remito (cont)";
                  }
                  else if ( A114RepTpoCmp == 282 )
                  {
                     AV18TipoCFE = "Resguardo (cont)";
                  }
                  /* Using cursor P005E5 */
                  pr_default.execute(3, new Object[] {A1EmpresaId, A111RepRUCEmisor, A112RepFechaResumen, A113RepSecEnvio, A114RepTpoCmp});
                  // Cursor 3 reads the same detail table again, narrowed further by the current
                  // detail row's send sequence and receipt type. Every row it returns becomes one
                  // spreadsheet row, so detail rows that share a type and sequence are each
                  // matched again for every detail row with that pair.
                  while ( (pr_default.getStatus(3) != 101) )
                  {
                     A115RepFecha = P005E5_A115RepFecha[0];
                     A116RepCodSuc = P005E5_A116RepCodSuc[0];
                     A117RepTotMntNoGrv = P005E5_A117RepTotMntNoGrv[0];
                     A118RepTotMntExpyAsim = P005E5_A118RepTotMntExpyAsim[0];
                     A119RepTotMntImpPerc = P005E5_A119RepTotMntImpPerc[0];
                     A120RepTotMntIVAenSusp = P005E5_A120RepTotMntIVAenSusp[0];
                     A121RepTotMntIVATasaMin = P005E5_A121RepTotMntIVATasaMin[0];
                     A122RepTotMntIVATasaBas = P005E5_A122RepTotMntIVATasaBas[0];
                     A123RepTotMntIVAOtra = P005E5_A123RepTotMntIVAOtra[0];
                     A124RepMntIVATasaMin = P005E5_A124RepMntIVATasaMin[0];
                     A125RepMntIVATasaBas = P005E5_A125RepMntIVATasaBas[0];
                     A126RepMntIVAOtra = P005E5_A126RepMntIVAOtra[0];
                     A128RepIVATasaBas = P005E5_A128RepIVATasaBas[0];
                     A127RepIVATasaMin = P005E5_A127RepIVATasaMin[0];
                     A129RepTotMntTotal = P005E5_A129RepTotMntTotal[0];
                     A130RepTotMntRetenido = P005E5_A130RepTotMntRetenido[0];
                     A551RepIndPagCta3ros = P005E5_A551RepIndPagCta3ros[0];
                     // The row advances before writing, so the first data row is 3 and no data row
                     // overwrites a header.
                     AV8CellRow = (int)(AV8CellRow+1);
                     // Amount and rate values are copied to AV fields, which the cell writes below
                     // read.
                     AV50RepFecha = A115RepFecha;
                     AV51RepCodSuc = A116RepCodSuc;
                     AV52RepTotMntNoGrv = A117RepTotMntNoGrv;
                     AV53RepTotMntExpyAsim = A118RepTotMntExpyAsim;
                     AV54RepTotMntImpPerc = A119RepTotMntImpPerc;
                     AV55RepTotMntIVAenSusp = A120RepTotMntIVAenSusp;
                     AV56RepTotMntIVATasaMin = A121RepTotMntIVATasaMin;
                     AV57RepTotMntIVATasaBas = A122RepTotMntIVATasaBas;
                     AV49RepTotMntIVAOtra = A123RepTotMntIVAOtra;
                     AV48RepMntIVATasaMin = A124RepMntIVATasaMin;
                     AV47RepMntIVATasaBas = A125RepMntIVATasaBas;
                     AV46RepMntIVAOtra = A126RepMntIVAOtra;
                     AV45RepIVATasaBas = A128RepIVATasaBas;
                     AV44RepIVATasaMin = A127RepIVATasaMin;
                     AV43RepTotMntTotal = A129RepTotMntTotal;
                     AV42RepTotMntRetenido = A130RepTotMntRetenido;
                     // Every data cell is written bold, just like the headings.
                     AV11ExcelDocument.get_Cells(AV8CellRow, AV13FirstColumn-6, 1, 1).Bold = 1;
                     AV11ExcelDocument.get_Cells(AV8CellRow, AV13FirstColumn-6, 1, 1).Number = AV62RepRucEmisor;
                     AV11ExcelDocument.get_Cells(AV8CellRow, AV13FirstColumn-5, 1, 1).Bold = 1;
                     // ResetTime drops the time of day so the Fecha cell holds only the date.
                     // GXt_dtime1 is a scratch value reused for the second Fecha column.
                     GXt_dtime1 = DateTimeUtil.ResetTime( AV64RepFechaResumen ) ;
                     // The date format is set again before each Date assignment, with the same
                     // arguments each time.
                     AV11ExcelDocument.SetDateFormat(context, 8, 5, 0, 3, "/", ":", " ");
                     AV11ExcelDocument.get_Cells(AV8CellRow, AV13FirstColumn-5, 1, 1).Date = GXt_dtime1;
                     AV11ExcelDocument.get_Cells(AV8CellRow, AV13FirstColumn-4, 1, 1).Bold = 1;
                     AV11ExcelDocument.get_Cells(AV8CellRow, AV13FirstColumn-4, 1, 1).Number = AV63RepIdEmisor;
                     AV11ExcelDocument.get_Cells(AV8CellRow, AV13FirstColumn-3, 1, 1).Bold = 1;
                     // Cant. Comp. takes the count from the detail row of cursor 2, so it is the
                     // same on every spreadsheet row produced for that detail row.
                     AV11ExcelDocument.get_Cells(AV8CellRow, AV13FirstColumn-3, 1, 1).Number = A131RepCantDocsUtil;
                     AV11ExcelDocument.get_Cells(AV8CellRow, AV13FirstColumn-2, 1, 1).Bold = 1;
                     AV11ExcelDocument.SetDateFormat(context, 8, 5, 0, 3, "/", ":", " ");
                     // F.Firma is written without ResetTime, so unlike the two Fecha columns it
                     // keeps its time of day.
                     AV11ExcelDocument.get_Cells(AV8CellRow, AV13FirstColumn-2, 1, 1).Date = AV66RepFechaFirma;
                     AV11ExcelDocument.get_Cells(AV8CellRow, AV13FirstColumn-1, 1, 1).Bold = 1;
                     // Label chosen by the receipt type mapping above. It stays empty for codes
                     // the mapping does not list.
                     AV11ExcelDocument.get_Cells(AV8CellRow, AV13FirstColumn-1, 1, 1).Text = AV18TipoCFE;
                     AV11ExcelDocument.get_Cells(AV8CellRow, AV13FirstColumn, 1, 1).Bold = 1;
                     GXt_dtime1 = DateTimeUtil.ResetTime( AV50RepFecha ) ;
                     AV11ExcelDocument.SetDateFormat(context, 8, 5, 0, 3, "/", ":", " ");
                     AV11ExcelDocument.get_Cells(AV8CellRow, AV13FirstColumn, 1, 1).Date = GXt_dtime1;
                     AV11ExcelDocument.get_Cells(AV8CellRow, AV13FirstColumn+1, 1, 1).Bold = 1;
                     AV11ExcelDocument.get_Cells(AV8CellRow, AV13FirstColumn+1, 1, 1).Number = AV51RepCodSuc;
                     AV11ExcelDocument.get_Cells(AV8CellRow, AV13FirstColumn+2, 1, 1).Bold = 1;
                     // Decimal amounts are converted to double because Number takes a double.
                     // Values with more significant digits than a double holds are rounded in the
                     // sheet.
                     AV11ExcelDocument.get_Cells(AV8CellRow, AV13FirstColumn+2, 1, 1).Number = (double)(AV52RepTotMntNoGrv);
                     AV11ExcelDocument.get_Cells(AV8CellRow, AV13FirstColumn+3, 1, 1).Bold = 1;
                     AV11ExcelDocument.get_Cells(AV8CellRow, AV13FirstColumn+3, 1, 1).Number = (double)(AV53RepTotMntExpyAsim);
                     AV11ExcelDocument.get_Cells(AV8CellRow, AV13FirstColumn+4, 1, 1).Bold = 1;
                     AV11ExcelDocument.get_Cells(AV8CellRow, AV13FirstColumn+4, 1, 1).Number = (double)(AV54RepTotMntImpPerc);
                     AV11ExcelDocument.get_Cells(AV8CellRow, AV13FirstColumn+5, 1, 1).Bold = 1;
                     AV11ExcelDocument.get_Cells(AV8CellRow, AV13FirstColumn+5, 1, 1).Number = (double)(AV55RepTotMntIVAenSusp);
                     AV11ExcelDocument.get_Cells(AV8CellRow, AV13FirstColumn+6, 1, 1).Bold = 1;
                     AV11ExcelDocument.get_Cells(AV8CellRow, AV13FirstColumn+6, 1, 1).Number = (double)(AV56RepTotMntIVATasaMin);
                     AV11ExcelDocument.get_Cells(AV8CellRow, AV13FirstColumn+7, 1, 1).Bold = 1;
                     AV11ExcelDocument.get_Cells(AV8CellRow, AV13FirstColumn+7, 1, 1).Number = (double)(AV57RepTotMntIVATasaBas);
                     AV11ExcelDocument.get_Cells(AV8CellRow, AV13FirstColumn+8, 1, 1).Bold = 1;
                     AV11ExcelDocument.get_Cells(AV8CellRow, AV13FirstColumn+8, 1, 1).Number = (double)(AV49RepTotMntIVAOtra);
                     AV11ExcelDocument.get_Cells(AV8CellRow, AV13FirstColumn+9, 1, 1).Bold = 1;
                     AV11ExcelDocument.get_Cells(AV8CellRow, AV13FirstColumn+9, 1, 1).Number = (double)(AV48RepMntIVATasaMin);
                     AV11ExcelDocument.get_Cells(AV8CellRow, AV13FirstColumn+10, 1, 1).Bold = 1;
                     AV11ExcelDocument.get_Cells(AV8CellRow, AV13FirstColumn+10, 1, 1).Number = (double)(AV47RepMntIVATasaBas);
                     AV11ExcelDocument.get_Cells(AV8CellRow, AV13FirstColumn+11, 1, 1).Bold = 1;
                     AV11ExcelDocument.get_Cells(AV8CellRow, AV13FirstColumn+11, 1, 1).Number = (double)(AV46RepMntIVAOtra);
                     AV11ExcelDocument.get_Cells(AV8CellRow, AV13FirstColumn+12, 1, 1).Bold = 1;
                     // Columns 19 and 20 ("Min" and "Bas") hold the rate fields A127 and A128,
                     // while columns 16 to 18 hold the IVA amounts for the same rates.
                     AV11ExcelDocument.get_Cells(AV8CellRow, AV13FirstColumn+12, 1, 1).Number = (double)(AV44RepIVATasaMin);
                     AV11ExcelDocument.get_Cells(AV8CellRow, AV13FirstColumn+13, 1, 1).Bold = 1;
                     AV11ExcelDocument.get_Cells(AV8CellRow, AV13FirstColumn+13, 1, 1).Number = (double)(AV45RepIVATasaBas);
                     AV11ExcelDocument.get_Cells(AV8CellRow, AV13FirstColumn+14, 1, 1).Bold = 1;
                     AV11ExcelDocument.get_Cells(AV8CellRow, AV13FirstColumn+14, 1, 1).Number = (double)(AV43RepTotMntTotal);
                     AV11ExcelDocument.get_Cells(AV8CellRow, AV13FirstColumn+15, 1, 1).Bold = 1;
                     AV11ExcelDocument.get_Cells(AV8CellRow, AV13FirstColumn+15, 1, 1).Number = (double)(AV42RepTotMntRetenido);
                     // Moves cursor 3 to its next row. The loop test then decides whether another
                     // spreadsheet row is written.
                     pr_default.readNext(3);
                  }
                  // Each inner cursor is closed before its outer cursor advances, so the next pass
                  // can run it again with new parameter values.
                  pr_default.close(3);
                  pr_default.readNext(2);
               }
               pr_default.close(2);
               pr_default.readNext(1);
            }
            pr_default.close(1);
            pr_default.readNext(0);
         }
         // Closes the outermost cursor once every pending summary in the range has been processed.
         pr_default.close(0);
         // Save also reports failure through ErrCode, which is why S11301 is called a second time
         // right after it.
         AV11ExcelDocument.Save();
         /* Execute user subroutine: 'NEW-SHEET-ERROR' */
         S11301 ();
         // On a save error, S11301 has already closed the document and cleared the file name, so
         // only cleanup remains.
         if (returnInSub)
         {
            cleanup();
            return;
         }
         // Close is reached only on the success path. On both error paths S11301 closes the
         // document itself.
         AV11ExcelDocument.Close();
         cleanup();
      }

      /// <summary>
      /// Spreadsheet error check shared by the open and save steps. It does nothing when ErrCode is
      /// 0.
      /// </summary>
      protected void S11301( )
      {
         /* 'NEW-SHEET-ERROR' Routine */
         if ( AV11ExcelDocument.ErrCode != 0 )
         {
            // An empty file name tells callers that no usable file was produced. The spreadsheet
            // object's description becomes the returned message.
            AV12Filename = "";
            AV10ErrorMessage = AV11ExcelDocument.ErrDescription;
            // Also adds the message to the context's message list, so a caller that shows messages
            // sees it.
            GX_msglist.addItem(AV10ErrorMessage);
            AV11ExcelDocument.Close();
            // executePrivate reads this flag right after each call. Nothing in this class sets it
            // back to false.
            returnInSub = true;
            if (true) return;
         }
      }

      /// <summary>
      /// Final step of every path through executePrivate. CloseOpenCursors is empty, because the
      /// loops close each cursor explicitly.
      /// </summary>
      public void cleanup( )
      {
         CloseOpenCursors();
         // Only an instance that owns its context (the parameterless constructor) closes the
         // connections, so a caller's shared context stays usable.
         if ( IsMain )
         {
            context.CloseConnections();
         }
         exitApplication();
      }

      protected void CloseOpenCursors( )
      {
      }

      /// <summary>
      /// Must run before executePrivate. It creates the spreadsheet object, gives every field a
      /// defined starting value, and wires the cursor buffers to the data store provider.
      /// </summary>
      public override void initialize( )
      {
         AV11ExcelDocument = new ExcelDocumentI();
         scmdbuf = "";
         // One-element arrays: getResults writes each fetched column into index 0, and
         // executePrivate reads index 0 after every fetch.
         P005E2_A1EmpresaId = new long[1] ;
         P005E2_A212ResumenPendienteFecha = new DateTime[] {DateTime.MinValue} ;
         P005E2_A214ResumenPendienteSecuencia = new short[1] ;
         A212ResumenPendienteFecha = DateTime.MinValue;
         AV68ResumenPendienteFecha = DateTime.MinValue;
         P005E3_A112RepFechaResumen = new DateTime[] {DateTime.MinValue} ;
         P005E3_A111RepRUCEmisor = new long[1] ;
         P005E3_A1EmpresaId = new long[1] ;
         P005E3_A113RepSecEnvio = new short[1] ;
         P005E3_A233RepIdEmisor = new long[1] ;
         P005E3_A235RepCantidadComprobantes = new long[1] ;
         P005E3_A234RepFechaFirma = new DateTime[] {DateTime.MinValue} ;
         A112RepFechaResumen = DateTime.MinValue;
         A234RepFechaFirma = DateTime.MinValue;
         AV64RepFechaResumen = DateTime.MinValue;
         AV66RepFechaFirma = DateTime.MinValue;
         P005E4_A1EmpresaId = new long[1] ;
         P005E4_A111RepRUCEmisor = new long[1] ;
         P005E4_A112RepFechaResumen = new DateTime[] {DateTime.MinValue} ;
         P005E4_A114RepTpoCmp = new short[1] ;
         P005E4_A113RepSecEnvio = new short[1] ;
         P005E4_A131RepCantDocsUtil = new long[1] ;
         AV18TipoCFE = "";
         P005E5_A1EmpresaId = new long[1] ;
         P005E5_A111RepRUCEmisor = new long[1] ;
         P005E5_A112RepFechaResumen = new DateTime[] {DateTime.MinValue} ;
         P005E5_A113RepSecEnvio = new short[1] ;
         P005E5_A114RepTpoCmp = new short[1] ;
         P005E5_A115RepFecha = new DateTime[] {DateTime.MinValue} ;
         P005E5_A116RepCodSuc = new short[1] ;
         P005E5_A117RepTotMntNoGrv = new decimal[1] ;
         P005E5_A118RepTotMntExpyAsim = new decimal[1] ;
         P005E5_A119RepTotMntImpPerc = new decimal[1] ;
         P005E5_A120RepTotMntIVAenSusp = new decimal[1] ;
         P005E5_A121RepTotMntIVATasaMin = new decimal[1] ;
         P005E5_A122RepTotMntIVATasaBas = new decimal[1] ;
         P005E5_A123RepTotMntIVAOtra = new decimal[1] ;
         P005E5_A124RepMntIVATasaMin = new decimal[1] ;
         P005E5_A125RepMntIVATasaBas = new decimal[1] ;
         P005E5_A126RepMntIVAOtra = new decimal[1] ;
         P005E5_A128RepIVATasaBas = new decimal[1] ;
         P005E5_A127RepIVATasaMin = new decimal[1] ;
         P005E5_A129RepTotMntTotal = new decimal[1] ;
         P005E5_A130RepTotMntRetenido = new decimal[1] ;
         P005E5_A551RepIndPagCta3ros = new short[1] ;
         A115RepFecha = DateTime.MinValue;
         AV50RepFecha = DateTime.MinValue;
         GXt_dtime1 = DateTime.MinValue;
         // The provider binds cursor i to the i-th Object[] group. The arrays in each group must
         // appear in the order getResults indexes buf for that cursor, or values land in the wrong
         // fields.
         pr_default = new DataStoreProvider(context, new exportresumendiario__default(),
            new Object[][]
            {
                new Object[] {
               P005E2_A1EmpresaId, P005E2_A212ResumenPendienteFecha, P005E2_A214ResumenPendienteSecuencia
               }
               , new Object[] {
               P005E3_A112RepFechaResumen, P005E3_A111RepRUCEmisor, P005E3_A1EmpresaId, P005E3_A113RepSecEnvio, P005E3_A233RepIdEmisor, P005E3_A235RepCantidadComprobantes, P005E3_A234RepFechaFirma
               }
               , new Object[] {
               P005E4_A1EmpresaId, P005E4_A111RepRUCEmisor, P005E4_A112RepFechaResumen, P005E4_A114RepTpoCmp, P005E4_A113RepSecEnvio, P005E4_A131RepCantDocsUtil
               }
               , new Object[] {
               P005E5_A1EmpresaId, P005E5_A111RepRUCEmisor, P005E5_A112RepFechaResumen, P005E5_A113RepSecEnvio, P005E5_A114RepTpoCmp, P005E5_A115RepFecha, P005E5_A116RepCodSuc, P005E5_A117RepTotMntNoGrv, P005E5_A118RepTotMntExpyAsim, P005E5_A119RepTotMntImpPerc,
               P005E5_A120RepTotMntIVAenSusp, P005E5_A121RepTotMntIVATasaMin, P005E5_A122RepTotMntIVATasaBas, P005E5_A123RepTotMntIVAOtra, P005E5_A124RepMntIVATasaMin, P005E5_A125RepMntIVATasaBas, P005E5_A126RepMntIVAOtra, P005E5_A128RepIVATasaBas, P005E5_A127RepIVATasaMin, P005E5_A129RepTotMntTotal,
               P005E5_A130RepTotMntRetenido, P005E5_A551RepIndPagCta3ros
               }
            }
         );
         // Clears the context's error code before the run starts.
         context.Gx_err = 0;
      }

      /// <summary>
      /// Fields named A… hold the current row of a cursor. Fields named AV… hold inputs, outputs,
      /// working values or copies of row values made before the next fetch.
      /// </summary>
      private short A214ResumenPendienteSecuencia ;
      private short AV67ResumenPendienteSecuencia ;
      private short A113RepSecEnvio ;
      private short AV41RepTpoCmp ;
      private short A114RepTpoCmp ;
      private short A116RepCodSuc ;
      private short A551RepIndPagCta3ros ;
      private short AV51RepCodSuc ;
      private int AV15Random ;
      /// <summary>
      /// Current spreadsheet row: 1 and 2 are headings, and each innermost cursor row adds one
      /// more.
      /// </summary>
      private int AV8CellRow ;
      /// <summary>
      /// Anchor column from which every heading and data column is offset.
      /// </summary>
      private int AV13FirstColumn ;
      private long AV58EmpresaID ;
      private long A1EmpresaId ;
      private long A111RepRUCEmisor ;
      private long A233RepIdEmisor ;
      private long A235RepCantidadComprobantes ;
      private long AV62RepRucEmisor ;
      private long AV63RepIdEmisor ;
      private long AV65RepCantidadComprobantes ;
      private long A131RepCantDocsUtil ;
      private decimal A117RepTotMntNoGrv ;
      private decimal A118RepTotMntExpyAsim ;
      private decimal A119RepTotMntImpPerc ;
      private decimal A120RepTotMntIVAenSusp ;
      private decimal A121RepTotMntIVATasaMin ;
      private decimal A122RepTotMntIVATasaBas ;
      private decimal A123RepTotMntIVAOtra ;
      private decimal A124RepMntIVATasaMin ;
      private decimal A125RepMntIVATasaBas ;
      private decimal A126RepMntIVAOtra ;
      private decimal A128RepIVATasaBas ;
      private decimal A127RepIVATasaMin ;
      private decimal A129RepTotMntTotal ;
      private decimal A130RepTotMntRetenido ;
      private decimal AV52RepTotMntNoGrv ;
      private decimal AV53RepTotMntExpyAsim ;
      private decimal AV54RepTotMntImpPerc ;
      private decimal AV55RepTotMntIVAenSusp ;
      private decimal AV56RepTotMntIVATasaMin ;
      private decimal AV57RepTotMntIVATasaBas ;
      private decimal AV49RepTotMntIVAOtra ;
      private decimal AV48RepMntIVATasaMin ;
      private decimal AV47RepMntIVATasaBas ;
      private decimal AV46RepMntIVAOtra ;
      private decimal AV45RepIVATasaBas ;
      private decimal AV44RepIVATasaMin ;
      private decimal AV43RepTotMntTotal ;
      private decimal AV42RepTotMntRetenido ;
      private string scmdbuf ;
      private DateTime A234RepFechaFirma ;
      private DateTime AV66RepFechaFirma ;
      /// <summary>
      /// Scratch date used to pass a time-stripped value into a Date cell.
      /// </summary>
      private DateTime GXt_dtime1 ;
      private DateTime AV70ResumenPendienteFechaDesde ;
      private DateTime AV60ResumenPendienteFechaHasta ;
      private DateTime A212ResumenPendienteFecha ;
      private DateTime AV68ResumenPendienteFecha ;
      private DateTime A112RepFechaResumen ;
      private DateTime AV64RepFechaResumen ;
      private DateTime A115RepFecha ;
      private DateTime AV50RepFecha ;
      /// <summary>
      /// Set by S11301 when the spreadsheet object reports an error. executePrivate stops when it
      /// sees it.
      /// </summary>
      private bool returnInSub ;
      private string AV10ErrorMessage ;
      private string AV12Filename ;
      private string AV18TipoCFE ;
      private IGxDataStore dsCouldAPP ;
      private IGxDataStore dsDefault ;
      private long aP0_EmpresaID ;
      private DateTime aP1_ResumenPendienteFechaDesde ;
      private DateTime aP2_ResumenPendienteFechaHasta ;
      /// <summary>
      /// Runs the four cursors by index 0 to 3, matching the order of the definitions in
      /// exportresumendiario__default.
      /// </summary>
      private IDataStoreProvider pr_default ;
      /// <summary>
      /// Row buffers, grouped by cursor (P005E2 to P005E5). getResults fills them on each fetch.
      /// </summary>
      private long[] P005E2_A1EmpresaId ;
      private DateTime[] P005E2_A212ResumenPendienteFecha ;
      private short[] P005E2_A214ResumenPendienteSecuencia ;
      private DateTime[] P005E3_A112RepFechaResumen ;
      private long[] P005E3_A111RepRUCEmisor ;
      private long[] P005E3_A1EmpresaId ;
      private short[] P005E3_A113RepSecEnvio ;
      private long[] P005E3_A233RepIdEmisor ;
      private long[] P005E3_A235RepCantidadComprobantes ;
      private DateTime[] P005E3_A234RepFechaFirma ;
      private long[] P005E4_A1EmpresaId ;
      private long[] P005E4_A111RepRUCEmisor ;
      private DateTime[] P005E4_A112RepFechaResumen ;
      private short[] P005E4_A114RepTpoCmp ;
      private short[] P005E4_A113RepSecEnvio ;
      private long[] P005E4_A131RepCantDocsUtil ;
      private long[] P005E5_A1EmpresaId ;
      private long[] P005E5_A111RepRUCEmisor ;
      private DateTime[] P005E5_A112RepFechaResumen ;
      private short[] P005E5_A113RepSecEnvio ;
      private short[] P005E5_A114RepTpoCmp ;
      private DateTime[] P005E5_A115RepFecha ;
      private short[] P005E5_A116RepCodSuc ;
      private decimal[] P005E5_A117RepTotMntNoGrv ;
      private decimal[] P005E5_A118RepTotMntExpyAsim ;
      private decimal[] P005E5_A119RepTotMntImpPerc ;
      private decimal[] P005E5_A120RepTotMntIVAenSusp ;
      private decimal[] P005E5_A121RepTotMntIVATasaMin ;
      private decimal[] P005E5_A122RepTotMntIVATasaBas ;
      private decimal[] P005E5_A123RepTotMntIVAOtra ;
      private decimal[] P005E5_A124RepMntIVATasaMin ;
      private decimal[] P005E5_A125RepMntIVATasaBas ;
      private decimal[] P005E5_A126RepMntIVAOtra ;
      private decimal[] P005E5_A128RepIVATasaBas ;
      private decimal[] P005E5_A127RepIVATasaMin ;
      private decimal[] P005E5_A129RepTotMntTotal ;
      private decimal[] P005E5_A130RepTotMntRetenido ;
      private short[] P005E5_A551RepIndPagCta3ros ;
      private string aP3_Filename ;
      private string aP4_ErrorMessage ;
      /// <summary>
      /// The spreadsheet being written. It is created anew by each initialize call.
      /// </summary>
      private ExcelDocumentI AV11ExcelDocument ;
   }

   /// <summary>
   /// Describes the four queries that executePrivate runs through pr_default and copies each result
   /// row into that cursor's buffers.
   /// </summary>
   public class exportresumendiario__default : DataStoreHelperBase, IDataStoreHelper
   {
      /// <summary>
      /// Returns one cursor per definition, in definition order, so index 0 to 3 here is the index
      /// executePrivate passes to execute, readNext and close.
      /// </summary>
      public ICursor[] getCursors( )
      {
         cursorDefinitions();
         return new Cursor[] {
          new ForEachCursor(def[0])
         ,new ForEachCursor(def[1])
         ,new ForEachCursor(def[2])
         ,new ForEachCursor(def[3])
       };
    }

    /// <summary>
    /// Static, so the definitions are built once and shared by every instance of this helper.
    /// </summary>
    private static CursorDef[] def;

    private void cursorDefinitions( )
    {
       // Built only on first use. Later calls reuse the same array.
       if ( def == null )
       {
          Object[] prmP005E2;
          // Parameter order must match the placeholder order in the SQL text of the matching
          // definition.
          prmP005E2 = new Object[] {
          new ParDef("AV58EmpresaID",GXType.Int64,10,0) ,
          new ParDef("AV70ResumenPendienteFechaDesde",GXType.Date,8,0) ,
          new ParDef("AV60ResumenPendienteFechaHasta",GXType.Date,8,0)
          } ;
          Object[] prmP005E3;
          prmP005E3 = new Object[] {
          new ParDef("AV58EmpresaID",GXType.Int64,10,0) ,
          new ParDef("AV68ResumenPendienteFecha",GXType.Date,8,0) ,
          new ParDef("AV67ResumenPendienteSecuencia",GXType.Int16,1,0)
          } ;
          Object[] prmP005E4;
          prmP005E4 = new Object[] {
          new ParDef("EmpresaId",GXType.Int64,10,0) ,
          new ParDef("RepRUCEmisor",GXType.Int64,12,0) ,
          new ParDef("RepFechaResumen",GXType.Date,8,0) ,
          new ParDef("AV67ResumenPendienteSecuencia",GXType.Int16,1,0)
          } ;
          Object[] prmP005E5;
          prmP005E5 = new Object[] {
          new ParDef("EmpresaId",GXType.Int64,10,0) ,
          new ParDef("RepRUCEmisor",GXType.Int64,12,0) ,
          new ParDef("RepFechaResumen",GXType.Date,8,0) ,
          new ParDef("RepSecEnvio",GXType.Int16,1,0) ,
          new ParDef("RepTpoCmp",GXType.Int16,3,0)
          } ;
          // Cursor 0 selects pending summaries by company and an inclusive date range. Cursor 1
          // selects header rows by company, date and sequence. Cursors 2 and 3 select from the
          // same detail table, and cursor 3 adds the send sequence and receipt type filters.
          def= new CursorDef[] {
              new CursorDef("P005E2", "SELECT EmpresaId, ResumenPendienteFecha, ResumenPendienteSecuencia FROM EGEmpresaMon.ResumenPendiente WHERE (EmpresaId = :AV58EmpresaID) AND (ResumenPendienteFecha >= :AV70ResumenPendienteFechaDesde and ResumenPendienteFecha <= :AV60ResumenPendienteFechaHasta) ORDER BY EmpresaId, ResumenPendienteFecha, ResumenPendienteSecuencia ",true, GxErrorMask.GX_NOMASK, false, this,prmP005E2,0,GxCacheFrequency.OFF,true,false )
             ,new CursorDef("P005E3", "SELECT RepFechaResumen, RepRUCEmisor, EmpresaId, RepSecEnvio, RepIdEmisor, RepCantidadComprobantes, RepFechaFirma FROM EGEmpresaMon.RepRESUMENCAB WHERE (EmpresaId = :AV58EmpresaID) AND (RepFechaResumen = :AV68ResumenPendienteFecha) AND (RepSecEnvio = :AV67ResumenPendienteSecuencia) ORDER BY EmpresaId, RepRUCEmisor, RepFechaResumen, RepSecEnvio ",true, GxErrorMask.GX_NOMASK, false, this,prmP005E3,0,GxCacheFrequency.OFF,true,false )
             ,new CursorDef("P005E4", "SELECT EmpresaId, RepRUCEmisor, RepFechaResumen, RepTpoCmp, RepSecEnvio, RepCantDocsUtil FROM EGEmpresaMon.RepRESUMENDET WHERE (EmpresaId = :EmpresaId) AND (RepRUCEmisor = :RepRUCEmisor) AND (RepFechaResumen = :RepFechaResumen) AND (RepSecEnvio = :AV67ResumenPendienteSecuencia) ORDER BY EmpresaId, RepRUCEmisor, RepFechaResumen, RepSecEnvio ",true, GxErrorMask.GX_NOMASK, false, this,prmP005E4,0,GxCacheFrequency.OFF,true,false )
             ,new CursorDef("P005E5", "SELECT EmpresaId, RepRUCEmisor, RepFechaResumen, RepSecEnvio, RepTpoCmp, RepFecha, RepCodSuc, RepTotMntNoGrv, RepTotMntExpyAsim, RepTotMntImpPerc, RepTotMntIVAenSusp, RepTotMntIVATasaMin, RepTotMntIVATasaBas, RepTotMntIVAOtra, RepMntIVATasaMin, RepMntIVATasaBas, RepMntIVAOtra, RepIVATasaBas, RepIVATasaMin, RepTotMntTotal, RepTotMntRetenido, RepIndPagCta3ros FROM EGEmpresaMon.RepRESUMENDET WHERE (EmpresaId = :EmpresaId) AND (RepRUCEmisor = :RepRUCEmisor) AND (RepFechaResumen = :RepFechaResumen) AND (RepSecEnvio = :RepSecEnvio) AND (RepTpoCmp = :RepTpoCmp) ORDER BY EmpresaId, RepRUCEmisor, RepFechaResumen, RepSecEnvio ",true, GxErrorMask.GX_NOMASK, false, this,prmP005E5,0,GxCacheFrequency.OFF,true,false )
          };
       }
    }

    /// <summary>
    /// Copies the current row into the buffers of the cursor given by index. The column positions
    /// (starting at 1) must follow the SELECT column order, and the buf positions the group order
    /// used in initialize.
    /// </summary>
    public void getResults( int cursor ,
                            IFieldGetter rslt ,
                            Object[] buf )
    {
       switch ( cursor )
       {
             // Pending summary row: company, date and sequence, in SELECT order.
             case 0 :
                ((long[]) buf[0])[0] = rslt.getLong(1);
                ((DateTime[]) buf[1])[0] = rslt.getGXDate(2);
                ((short[]) buf[2])[0] = rslt.getShort(3);
                return;
             // Header row: the summary date comes first because it is the first column of the
             // P005E3 SELECT.
             case 1 :
                ((DateTime[]) buf[0])[0] = rslt.getGXDate(1);
                ((long[]) buf[1])[0] = rslt.getLong(2);
                ((long[]) buf[2])[0] = rslt.getLong(3);
                ((short[]) buf[3])[0] = rslt.getShort(4);
                ((long[]) buf[4])[0] = rslt.getLong(5);
                ((long[]) buf[5])[0] = rslt.getLong(6);
                ((DateTime[]) buf[6])[0] = rslt.getGXDate(7);
                return;
             // Detail row for cursor 2. Column 4 is the receipt type and column 5 the send
             // sequence.
             case 2 :
                ((long[]) buf[0])[0] = rslt.getLong(1);
                ((long[]) buf[1])[0] = rslt.getLong(2);
                ((DateTime[]) buf[2])[0] = rslt.getGXDate(3);
                ((short[]) buf[3])[0] = rslt.getShort(4);
                ((short[]) buf[4])[0] = rslt.getShort(5);
                ((long[]) buf[5])[0] = rslt.getLong(6);
                return;
             // Innermost detail row, 22 columns. The IVA rate columns come back base before
             // minimum (columns 18 and 19), matching the P005E5 SELECT and the buffer order in
             // initialize.
             case 3 :
                ((long[]) buf[0])[0] = rslt.getLong(1);
                ((long[]) buf[1])[0] = rslt.getLong(2);
                ((DateTime[]) buf[2])[0] = rslt.getGXDate(3);
                ((short[]) buf[3])[0] = rslt.getShort(4);
                ((short[]) buf[4])[0] = rslt.getShort(5);
                ((DateTime[]) buf[5])[0] = rslt.getGXDate(6);
                ((short[]) buf[6])[0] = rslt.getShort(7);
                ((decimal[]) buf[7])[0] = rslt.getDecimal(8);
                ((decimal[]) buf[8])[0] = rslt.getDecimal(9);
                ((decimal[]) buf[9])[0] = rslt.getDecimal(10);
                ((decimal[]) buf[10])[0] = rslt.getDecimal(11);
                ((decimal[]) buf[11])[0] = rslt.getDecimal(12);
                ((decimal[]) buf[12])[0] = rslt.getDecimal(13);
                ((decimal[]) buf[13])[0] = rslt.getDecimal(14);
                ((decimal[]) buf[14])[0] = rslt.getDecimal(15);
                ((decimal[]) buf[15])[0] = rslt.getDecimal(16);
                ((decimal[]) buf[16])[0] = rslt.getDecimal(17);
                ((decimal[]) buf[17])[0] = rslt.getDecimal(18);
                ((decimal[]) buf[18])[0] = rslt.getDecimal(19);
                ((decimal[]) buf[19])[0] = rslt.getDecimal(20);
                ((decimal[]) buf[20])[0] = rslt.getDecimal(21);
                ((short[]) buf[21])[0] = rslt.getShort(22);
                return;
       }
    }

 }

}
