/*
 * Builds a spreadsheet of externally issued electronic documents (FEFacturaEsExterna = 1) for one
 * company and date range, writing one section per status: accepted, then rejected, then pending.
 * The public execute methods copy their parameters into fields, call initialize to create the
 * Excel object and the cursor buffers, then run executePrivate. That method opens the workbook,
 * writes the headings, walks three cursors defined by the nested helper class and saves. Each row
 * is scaled by a currency-and-sign factor and added to running totals, and BUSCACFE supplies the
 * type label. Excel errors stop the run through CAPTURAERROR, which returns an empty filename and
 * a message.
 */
using System;
using System.Threading;
using GeneXus.Utils;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Data.NTier.ADO;

namespace GeneXus.Programs {
   /// <summary>
   /// Procedure class whose fields hold four things: the call parameters, per-row values copied out
   /// of the cursor buffers, running totals and the Excel object. One instance serves one run.
   /// initialize must be called before executePrivate, because it creates AV35XLS and pr_default,
   /// and both are used in the first lines of executePrivate. A run ends in cleanup, which closes
   /// connections only when this instance created its own context.
   /// </summary>
   public class liquidacionimpuestos_externas : GeneXus.Procedure.GXProcedure {
      /// <summary>
      /// Standalone entry point. It creates its own context and loads the data stores, so IsMain is
      /// true and cleanup later closes the connections opened under that context.
      /// </summary>
      public liquidacionimpuestos_externas( )
      {
         context = new GeneXus.Application.GxContext();
         GeneXus.Data.NTier.DataStoreUtil.LoadDataStores(context);
         // Both data store handles are looked up by name from the context. Only pr_default, built
         // in initialize, is used for the queries in this class.
         dsCouldAPP = context.GetDataStore("CouldAPP");
         dsDefault = context.GetDataStore("Default");
         IsMain = true;
         // The theme is set only in this constructor. The context-sharing constructor leaves the
         // caller's context settings untouched.
         context.SetDefaultTheme("Classic");
      }

      /// <summary>
      /// Constructor for nested calls. It reuses the caller's context and connections, and IsMain
      /// false makes cleanup leave those connections open for the caller to close.
      /// </summary>
      public liquidacionimpuestos_externas( GeneXus.Application.IGxContext context )
      {
         this.context = context;
         IsMain = false;
         dsCouldAPP = context.GetDataStore("CouldAPP");
         dsDefault = context.GetDataStore("Default");
      }

      /// <summary>
      /// Has no body. Resources are released by cleanup at the end of executePrivate, on the normal
      /// path and on every early exit.
      /// </summary>
      public void release( )
      {
      }

      /// <summary>
      /// Synchronous run. Filename is both input and output: it names the workbook to open, and it
      /// comes back unchanged on success or empty when CAPTURAERROR saw an Excel error. In that
      /// case aP4_ErrorMessage carries the error description; otherwise it is empty.
      /// </summary>
      public void execute( ref long aP0_EmpresaId ,
                           ref DateTime aP1_FecIni ,
                           ref DateTime aP2_FecFin ,
                           ref string aP3_Filename ,
                           out string aP4_ErrorMessage )
      {
         this.AV37EmpresaId = aP0_EmpresaId;
         this.AV12FecIni = aP1_FecIni;
         this.AV10FecFin = aP2_FecFin;
         this.AV31Filename = aP3_Filename;
         // Reset on every call, so a message left by an earlier run on the same instance cannot
         // reach this caller.
         this.AV8ErrorMessage = "" ;
         // initialize must run before executePrivate: it creates the Excel object, the one-element
         // cursor buffers and the data store provider that the loops read from.
         initialize();
         executePrivate();
         // The ref parameters are written back after the run. This is how a filename cleared by
         // CAPTURAERROR reaches the caller.
         aP0_EmpresaId=this.AV37EmpresaId;
         aP1_FecIni=this.AV12FecIni;
         aP2_FecFin=this.AV10FecFin;
         aP3_Filename=this.AV31Filename;
         aP4_ErrorMessage=this.AV8ErrorMessage;
      }

      /// <summary>
      /// Same run as execute, but the error message is the return value instead of an out
      /// parameter. An empty string means no Excel error was recorded during open or save.
      /// </summary>
      public string executeUdp( ref long aP0_EmpresaId ,
                                ref DateTime aP1_FecIni ,
                                ref DateTime aP2_FecFin ,
                                ref string aP3_Filename )
      {
         this.AV37EmpresaId = aP0_EmpresaId;
         this.AV12FecIni = aP1_FecIni;
         this.AV10FecFin = aP2_FecFin;
         this.AV31Filename = aP3_Filename;
         this.AV8ErrorMessage = "" ;
         initialize();
         executePrivate();
         aP0_EmpresaId=this.AV37EmpresaId;
         aP1_FecIni=this.AV12FecIni;
         aP2_FecFin=this.AV10FecFin;
         aP3_Filename=this.AV31Filename;
         // This method has no out parameter, so this assignment lands in the private
         // aP4_ErrorMessage field and does not reach the caller. The caller gets the message
         // through the return value below.
         aP4_ErrorMessage=this.AV8ErrorMessage;
         return AV8ErrorMessage ;
      }

      /// <summary>
      /// Asynchronous run. A fresh instance gets the parameters and has its context configured from
      /// this one by SetSubmitInitialConfig. It is initialized here, then executed on a thread-pool
      /// thread while this call returns at once.
      /// </summary>
      public void executeSubmit( ref long aP0_EmpresaId ,
                                 ref DateTime aP1_FecIni ,
                                 ref DateTime aP2_FecFin ,
                                 ref string aP3_Filename ,
                                 out string aP4_ErrorMessage )
      {
         liquidacionimpuestos_externas objliquidacionimpuestos_externas;
         objliquidacionimpuestos_externas = new liquidacionimpuestos_externas();
         objliquidacionimpuestos_externas.AV37EmpresaId = aP0_EmpresaId;
         objliquidacionimpuestos_externas.AV12FecIni = aP1_FecIni;
         objliquidacionimpuestos_externas.AV10FecFin = aP2_FecFin;
         objliquidacionimpuestos_externas.AV31Filename = aP3_Filename;
         objliquidacionimpuestos_externas.AV8ErrorMessage = "" ;
         // Must come before initialize, which builds the new instance's data store provider
         // against that instance's context.
         objliquidacionimpuestos_externas.context.SetSubmitInitialConfig(context);
         objliquidacionimpuestos_externas.initialize();
         // executePrivateCatch is an instance method of this object, but it runs executePrivate on
         // the instance passed as state, so all work and results belong to the queued object.
         ThreadPool.QueueUserWorkItem( new WaitCallback(executePrivateCatch),objliquidacionimpuestos_externas);
         // These write-backs read this object's own fields, not the queued instance's. They hand
         // back what this object already held, not the background run's filename or error message.
         aP0_EmpresaId=this.AV37EmpresaId;
         aP1_FecIni=this.AV12FecIni;
         aP2_FecFin=this.AV10FecFin;
         aP3_Filename=this.AV31Filename;
         aP4_ErrorMessage=this.AV8ErrorMessage;
      }

      /// <summary>
      /// Thread-pool callback. It casts the state back to this class and runs its executePrivate.
      /// Any exception is written to the event log under the "Design" category and then thrown
      /// again on the worker thread, where no caller of executeSubmit can catch it.
      /// </summary>
      private void executePrivateCatch( Object stateInfo )
      {
         try
         {
            ((liquidacionimpuestos_externas)stateInfo).executePrivate();
         }
         catch ( Exception e )
         {
            GeneXus.Utils.GXUtil.SaveToEventLog("Design", e);
            throw e;
         }
      }

      /// <summary>
      /// Main body, in a fixed order: open the workbook, check for an error, clear it and write the
      /// headings, run the accepted, rejected and pending cursor loops, then save, check again and
      /// close. The row counter AV30fila and the running totals carry across all three loops. Each
      /// exit path, early or normal, ends in cleanup.
      /// </summary>
      void executePrivate( )
      {
         // Totals start at zero for this run. Nothing resets them between the three loops, so each
         // ends up as the sum over accepted, rejected and pending documents together.
         AV18FETOTMntIVATasaMin = 0;
         AV17FETOTMntIVATasaBasica = 0;
         AV22FETOTMntNoGrv = 0;
         AV13FETOTMntExpoyAsim = 0;
         AV14FETOTMntImpuestoPerc = 0;
         AV15FETOTMntIVaenSusp = 0;
         AV21FETOTMntNetoIvaTasaMin = 0;
         AV20FETOTMntNetoIVATasaBasica = 0;
         AV19FETOTMntNetoIVAOtra = 0;
         AV16FETOTMntIVAOtra = 0;
         AV24FETOTMntTotal = 0;
         AV26FETOTMntTotRetenido = 0;
         AV27FETOTMontoNF = 0;
         AV23FETOTMntPagar = 0;
         // Row 1 holds the title and the period, and row 2 the column headings. Data rows start at
         // 3 because the counter is incremented before each row is written.
         AV30fila = 2;
         // Opens the workbook named by the caller. The result of the open is read from
         // AV35XLS.ErrCode by the CAPTURAERROR routine called next.
         AV35XLS.Open(AV31Filename);
         /* Execute user subroutine: 'CAPTURAERROR' */
         S11261 ();
         // returnInSub is set by CAPTURAERROR only after it has closed the workbook, so only
         // cleanup is left to do before returning.
         if ( returnInSub )
         {
            cleanup();
            if (true) return;
         }
         // Clears the workbook's content before the report is written, so the new rows start from
         // an empty sheet.
         AV35XLS.Clear();
         // get_Cells takes row, column, then a height and width of 1, which addresses a single
         // cell. The title goes in row 1, column 7, and the period in columns 8 to 10 of the same
         // row.
         AV35XLS.get_Cells(1, 7, 1, 1).Text = "DOCUMENTOS RECIBIDIDOS POR EMISORES ELECTRONICOS";
         AV35XLS.get_Cells(1, 8, 1, 1).Text = "Periodo: ";
         // Each period bound is written as a date with its time part reset. GXt_dtime1 is a
         // scratch value reused for both cells.
         GXt_dtime1 = DateTimeUtil.ResetTime( AV12FecIni ) ;
         // The date format is applied just before each date cell is assigned. The format arguments
         // are passed through as they stand.
         AV35XLS.SetDateFormat(context, 8, 5, 0,3,"/",":"," ");
         AV35XLS.get_Cells(1, 9, 1, 1).Date = GXt_dtime1;
         GXt_dtime1 = DateTimeUtil.ResetTime( AV10FecFin ) ;
         AV35XLS.SetDateFormat(context, 8, 5, 0,3,"/",":"," ");
         AV35XLS.get_Cells(1, 10, 1, 1).Date = GXt_dtime1;
         // Headings in row 2. Column 8 gets no heading and no data row writes to it, so an empty
         // column separates the company name from the amount columns.
         AV35XLS.get_Cells(AV30fila, 1, 1, 1).Text = "Fecha";
         AV35XLS.get_Cells(AV30fila, 2, 1, 1).Text = "CFE";
         AV35XLS.get_Cells(AV30fila, 3, 1, 1).Text = "Serie";
         AV35XLS.get_Cells(AV30fila, 4, 1, 1).Text = "Numero";
         AV35XLS.get_Cells(AV30fila, 5, 1, 1).Text = "Tipo Doc Receptor";
         AV35XLS.get_Cells(AV30fila, 6, 1, 1).Text = "Nro.Doc.Receptor";
         AV35XLS.get_Cells(AV30fila, 7, 1, 1).Text = "Razon Social";
         // Amount headings run from column 9 to column 23. Each data row writes the matching
         // product of amount and factor into the same column.
         AV35XLS.get_Cells(AV30fila, 9, 1, 1).Text = "Exportaciones y Asimiladas";
         AV35XLS.get_Cells(AV30fila, 10, 1, 1).Text = "Iva en Suspenso";
         AV35XLS.get_Cells(AV30fila, 11, 1, 1).Text = "Retencion";
         AV35XLS.get_Cells(AV30fila, 12, 1, 1).Text = "Percepcion";
         AV35XLS.get_Cells(AV30fila, 13, 1, 1).Text = "Creditos Fiscales";
         AV35XLS.get_Cells(AV30fila, 14, 1, 1).Text = "Neto tasa Basica";
         AV35XLS.get_Cells(AV30fila, 15, 1, 1).Text = "Neto tasa Minima";
         AV35XLS.get_Cells(AV30fila, 16, 1, 1).Text = "Neto Otra Tasa";
         AV35XLS.get_Cells(AV30fila, 17, 1, 1).Text = "Monto no Gravado";
         AV35XLS.get_Cells(AV30fila, 18, 1, 1).Text = "Iva tasa Basica";
         AV35XLS.get_Cells(AV30fila, 19, 1, 1).Text = "Iva tasa Minima";
         AV35XLS.get_Cells(AV30fila, 20, 1, 1).Text = "Iva otra tasa";
         AV35XLS.get_Cells(AV30fila, 21, 1, 1).Text = "Monto Total";
         AV35XLS.get_Cells(AV30fila, 22, 1, 1).Text = "Monto No Facturable";
         AV35XLS.get_Cells(AV30fila, 23, 1, 1).Text = "Total a Pagar";
         // Date-only copies of the bounds, rebuilt from year, month and day, so any time of day on
         // the inputs is dropped before they are bound as Date parameters. With the SQL's >= and
         // <=, both end days are included: a range of 1 to 31 March covers every document dated in
         // March.
         AV29fi = context.localUtil.YMDToD( DateTimeUtil.Year( AV12FecIni), DateTimeUtil.Month( AV12FecIni), DateTimeUtil.Day( AV12FecIni));
         AV28Ff = context.localUtil.YMDToD( DateTimeUtil.Year( AV10FecFin), DateTimeUtil.Month( AV10FecFin), DateTimeUtil.Day( AV10FecFin));
         // Passes the program name and both bounds, formatted with '/' separators, to prcdebugfile
         // before any query runs.
         new prcdebugfile(context ).execute(  AV40Pgmname, context.localUtil.DToC( AV29fi, 2, "/")+" "+context.localUtil.DToC( AV28Ff, 2, "/"));
         /* Using cursor P009F2 */
         pr_default.execute(0, new Object[] {AV37EmpresaId, AV29fi, AV28Ff});
         // getStatus returns 101 once no further row is available. If the query finds nothing, the
         // loop is skipped and this section writes no rows, but the counter still advances by 2
         // afterwards.
         while ( (pr_default.getStatus(0) != 101) )
         {
            // Each column is copied from its one-element cursor buffer, filled by the helper
            // class's getResults, into a per-row field. The n-prefixed fields receive the matching
            // null flags.
            A1EmpresaId = P009F2_A1EmpresaId[0];
            A310FEFacturaEsExterna = P009F2_A310FEFacturaEsExterna[0];
            n310FEFacturaEsExterna = P009F2_n310FEFacturaEsExterna[0];
            A232FEEstadoEntreEmpresas = P009F2_A232FEEstadoEntreEmpresas[0];
            n232FEEstadoEntreEmpresas = P009F2_n232FEEstadoEntreEmpresas[0];
            A7FEIDDocFchEmis = P009F2_A7FEIDDocFchEmis[0];
            n7FEIDDocFchEmis = P009F2_n7FEIDDocFchEmis[0];
            A34FETOTTpoMoneda = P009F2_A34FETOTTpoMoneda[0];
            n34FETOTTpoMoneda = P009F2_n34FETOTTpoMoneda[0];
            A35FETOTTpoCambio = P009F2_A35FETOTTpoCambio[0];
            n35FETOTTpoCambio = P009F2_n35FETOTTpoCambio[0];
            A4FEIDDocTipoCFE = P009F2_A4FEIDDocTipoCFE[0];
            n4FEIDDocTipoCFE = P009F2_n4FEIDDocTipoCFE[0];
            A45FETOTMntIVATasaMin = P009F2_A45FETOTMntIVATasaMin[0];
            n45FETOTMntIVATasaMin = P009F2_n45FETOTMntIVATasaMin[0];
            A46FETOTMntIVATasaBasica = P009F2_A46FETOTMntIVATasaBasica[0];
            n46FETOTMntIVATasaBasica = P009F2_n46FETOTMntIVATasaBasica[0];
            A36FETOTMntNoGrv = P009F2_A36FETOTMntNoGrv[0];
            n36FETOTMntNoGrv = P009F2_n36FETOTMntNoGrv[0];
            A37FETOTMntExpoyAsim = P009F2_A37FETOTMntExpoyAsim[0];
            n37FETOTMntExpoyAsim = P009F2_n37FETOTMntExpoyAsim[0];
            A38FETOTMntImpuestoPerc = P009F2_A38FETOTMntImpuestoPerc[0];
            n38FETOTMntImpuestoPerc = P009F2_n38FETOTMntImpuestoPerc[0];
            A39FETOTMntIVaenSusp = P009F2_A39FETOTMntIVaenSusp[0];
            n39FETOTMntIVaenSusp = P009F2_n39FETOTMntIVaenSusp[0];
            A40FETOTMntNetoIvaTasaMin = P009F2_A40FETOTMntNetoIvaTasaMin[0];
            n40FETOTMntNetoIvaTasaMin = P009F2_n40FETOTMntNetoIvaTasaMin[0];
            A41FETOTMntNetoIVATasaBasica = P009F2_A41FETOTMntNetoIVATasaBasica[0];
            n41FETOTMntNetoIVATasaBasica = P009F2_n41FETOTMntNetoIVATasaBasica[0];
            A42FETOTMntNetoIVAOtra = P009F2_A42FETOTMntNetoIVAOtra[0];
            n42FETOTMntNetoIVAOtra = P009F2_n42FETOTMntNetoIVAOtra[0];
            A47FETOTMntIVAOtra = P009F2_A47FETOTMntIVAOtra[0];
            n47FETOTMntIVAOtra = P009F2_n47FETOTMntIVAOtra[0];
            A48FETOTMntTotal = P009F2_A48FETOTMntTotal[0];
            n48FETOTMntTotal = P009F2_n48FETOTMntTotal[0];
            A49FETOTMntTotRetenido = P009F2_A49FETOTMntTotRetenido[0];
            n49FETOTMntTotRetenido = P009F2_n49FETOTMntTotRetenido[0];
            A433FETOTMntTotCredFisc = P009F2_A433FETOTMntTotCredFisc[0];
            n433FETOTMntTotCredFisc = P009F2_n433FETOTMntTotCredFisc[0];
            A54FETOTMontoNF = P009F2_A54FETOTMontoNF[0];
            n54FETOTMontoNF = P009F2_n54FETOTMontoNF[0];
            A55FETOTMntPagar = P009F2_A55FETOTMntPagar[0];
            n55FETOTMntPagar = P009F2_n55FETOTMntPagar[0];
            A5FEIDDocSerie = P009F2_A5FEIDDocSerie[0];
            n5FEIDDocSerie = P009F2_n5FEIDDocSerie[0];
            A6FEIDDocNro = P009F2_A6FEIDDocNro[0];
            n6FEIDDocNro = P009F2_n6FEIDDocNro[0];
            A14FEEMIRUCEmisor = P009F2_A14FEEMIRUCEmisor[0];
            n14FEEMIRUCEmisor = P009F2_n14FEEMIRUCEmisor[0];
            A15FEEMIRznSoc = P009F2_A15FEEMIRznSoc[0];
            n15FEEMIRznSoc = P009F2_n15FEEMIRznSoc[0];
            A2FEFechaAlta = P009F2_A2FEFechaAlta[0];
            A3FECabId = P009F2_A3FECabId[0];
            // Writes each document's issue date through prcdebugfile, one call per fetched row.
            new prcdebugfile(context ).execute(  AV40Pgmname, context.localUtil.DToC( A7FEIDDocFchEmis, 2, "/"));
            AV11fecha = A7FEIDDocFchEmis;
            // Currency factor: amounts in "UYU" keep factor 1, and any other currency code uses
            // the row's exchange rate. For example, a document of 100 in another currency at rate
            // 39.5 is counted as 3950.
            if ( StringUtil.StrCmp(A34FETOTTpoMoneda, "UYU") == 0 )
            {
               AV9factor = 1;
            }
            else
            {
               AV9factor = A35FETOTTpoCambio;
            }
            // Sign rule by document type. Types in this first list keep the factor. Types 102,
            // 112, 122, 202, 212 and 222 negate it. Any other type, such as 124 or 181, gets
            // factor 0, so its row is still written but every amount and total contribution is 0.
            // For example, type 112 at rate 40 gives factor -40.
            if ( ( A4FEIDDocTipoCFE == 101 ) || ( A4FEIDDocTipoCFE == 111 ) || ( A4FEIDDocTipoCFE == 103 ) || ( A4FEIDDocTipoCFE == 113 ) || ( A4FEIDDocTipoCFE == 201 ) || ( A4FEIDDocTipoCFE == 211 ) || ( A4FEIDDocTipoCFE == 203 ) || ( A4FEIDDocTipoCFE == 213 ) || ( A4FEIDDocTipoCFE == 121 ) || ( A4FEIDDocTipoCFE == 221 ) || ( A4FEIDDocTipoCFE == 123 ) || ( A4FEIDDocTipoCFE == 223 ) || ( A4FEIDDocTipoCFE == 182 ) || ( A4FEIDDocTipoCFE == 282 ) )
            {
            }
            else if ( ( A4FEIDDocTipoCFE == 102 ) || ( A4FEIDDocTipoCFE == 112 ) || ( A4FEIDDocTipoCFE == 202 ) || ( A4FEIDDocTipoCFE == 212 ) || ( A4FEIDDocTipoCFE == 122 ) || ( A4FEIDDocTipoCFE == 222 ) )
            {
               AV9factor = (decimal)(AV9factor*(-1));
            }
            else
            {
               AV9factor = 0;
            }
            // Cleared before BUSCACFE, so a code with no fixed label and no TipoCFE row gets an
            // empty label instead of the previous row's name.
            AV32NomCFE = "";
            // BUSCACFE takes its input from AV36FEIDDocTipoCFE and writes its result into
            // AV32NomCFE, so both must be set in this order before the call.
            AV36FEIDDocTipoCFE = A4FEIDDocTipoCFE;
            /* Execute user subroutine: 'BUSCACFE' */
            S12271 ();
            // On an early exit the open cursor 0 is closed before cleanup runs.
            if ( returnInSub )
            {
               pr_default.close(0);
               cleanup();
               returnInSub = true;
               if (true) return;
            }
            // Every row in the three sections is labelled RUT in column 5. Column 6 carries the
            // issuer number read from FEEMIRUCEmisor.
            AV34tipoDoc = "RUT";
            // Each total adds the amount times the factor, unrounded. For example, a credit-note
            // type of 50 at rate 40 has factor -40 and subtracts 2000 from the total, and a type
            // with factor 0 adds nothing.
            AV18FETOTMntIVATasaMin = (decimal)(AV18FETOTMntIVATasaMin+(A45FETOTMntIVATasaMin*AV9factor));
            AV17FETOTMntIVATasaBasica = (decimal)(AV17FETOTMntIVATasaBasica+(A46FETOTMntIVATasaBasica*AV9factor));
            AV22FETOTMntNoGrv = (decimal)(AV22FETOTMntNoGrv+(A36FETOTMntNoGrv*AV9factor));
            AV13FETOTMntExpoyAsim = (decimal)(AV13FETOTMntExpoyAsim+(A37FETOTMntExpoyAsim*AV9factor));
            AV14FETOTMntImpuestoPerc = (decimal)(AV14FETOTMntImpuestoPerc+(A38FETOTMntImpuestoPerc*AV9factor));
            AV15FETOTMntIVaenSusp = (decimal)(AV15FETOTMntIVaenSusp+(A39FETOTMntIVaenSusp*AV9factor));
            AV21FETOTMntNetoIvaTasaMin = (decimal)(AV21FETOTMntNetoIvaTasaMin+(A40FETOTMntNetoIvaTasaMin*AV9factor));
            AV20FETOTMntNetoIVATasaBasica = (decimal)(AV20FETOTMntNetoIVATasaBasica+(A41FETOTMntNetoIVATasaBasica*AV9factor));
            AV19FETOTMntNetoIVAOtra = (decimal)(AV19FETOTMntNetoIVAOtra+(A42FETOTMntNetoIVAOtra*AV9factor));
            AV16FETOTMntIVAOtra = (decimal)(AV16FETOTMntIVAOtra+(A47FETOTMntIVAOtra*AV9factor));
            AV24FETOTMntTotal = (decimal)(AV24FETOTMntTotal+(A48FETOTMntTotal*AV9factor));
            AV26FETOTMntTotRetenido = (decimal)(AV26FETOTMntTotRetenido+(A49FETOTMntTotRetenido*AV9factor));
            AV25FETOTMntTotCredFisc = (decimal)(AV25FETOTMntTotCredFisc+(A433FETOTMntTotCredFisc*AV9factor));
            AV27FETOTMontoNF = (decimal)(AV27FETOTMontoNF+(A54FETOTMontoNF*AV9factor));
            AV23FETOTMntPagar = (decimal)(AV23FETOTMntPagar+(A55FETOTMntPagar*AV9factor));
            // Advance before writing. Row 2 is therefore not overwritten, and the first row of
            // each section lands just below the gap added between sections.
            AV30fila = (int)(AV30fila+1);
            // Issue date written as text with '/' separators, rather than as a date cell like the
            // period bounds in row 1.
            AV35XLS.get_Cells(AV30fila, 1, 1, 1).Text = context.localUtil.DToC( A7FEIDDocFchEmis, 2, "/");
            // The type cell combines the trimmed code and the label: code 111 with label Factura
            // gives "(111) Factura", and an unmatched code 999 gives "(999) ".
            AV35XLS.get_Cells(AV30fila, 2, 1, 1).Text = "("+StringUtil.Trim( StringUtil.Str( (decimal)(A4FEIDDocTipoCFE), 3, 0))+") "+AV32NomCFE;
            AV35XLS.get_Cells(AV30fila, 3, 1, 1).Text = A5FEIDDocSerie;
            // The document number is written as a numeric cell, while the series beside it is
            // written as text.
            AV35XLS.get_Cells(AV30fila, 4, 1, 1).Number = (double)(A6FEIDDocNro);
            AV35XLS.get_Cells(AV30fila, 5, 1, 1).Text = StringUtil.Trim( AV34tipoDoc);
            // The issuer number is formatted to a fixed width of 12 with no decimals and is not
            // trimmed, unlike the type code in column 2.
            AV35XLS.get_Cells(AV30fila, 6, 1, 1).Text = StringUtil.Str( (decimal)(A14FEEMIRUCEmisor), 12, 0);
            AV35XLS.get_Cells(AV30fila, 7, 1, 1).Text = A15FEEMIRznSoc;
            // Each amount cell holds the amount times the factor, rounded to 2 decimals for
            // display only; the totals keep the unrounded value. For example, 12.3456 at rate 38.5
            // is 475.3056, shown as 475.31, or as -475.31 for a negated type.
            AV35XLS.get_Cells(AV30fila, 9, 1, 1).Number = (double)(NumberUtil.Round( (decimal)(A37FETOTMntExpoyAsim*AV9factor), 2));
            AV35XLS.get_Cells(AV30fila, 10, 1, 1).Number = (double)(NumberUtil.Round( (decimal)(A39FETOTMntIVaenSusp*AV9factor), 2));
            // Column 11 shows the retained total under the Retencion heading, and column 13 shows
            // the fiscal credit total.
            AV35XLS.get_Cells(AV30fila, 11, 1, 1).Number = (double)(NumberUtil.Round( (decimal)(A49FETOTMntTotRetenido*AV9factor), 2));
            AV35XLS.get_Cells(AV30fila, 12, 1, 1).Number = (double)(NumberUtil.Round( (decimal)(A38FETOTMntImpuestoPerc*AV9factor), 2));
            AV35XLS.get_Cells(AV30fila, 13, 1, 1).Number = (double)(NumberUtil.Round( (decimal)(A433FETOTMntTotCredFisc*AV9factor), 2));
            AV35XLS.get_Cells(AV30fila, 14, 1, 1).Number = (double)(NumberUtil.Round( (decimal)(A41FETOTMntNetoIVATasaBasica*AV9factor), 2));
            AV35XLS.get_Cells(AV30fila, 15, 1, 1).Number = (double)(NumberUtil.Round( (decimal)(A40FETOTMntNetoIvaTasaMin*AV9factor), 2));
            AV35XLS.get_Cells(AV30fila, 16, 1, 1).Number = (double)(NumberUtil.Round( (decimal)(A42FETOTMntNetoIVAOtra*AV9factor), 2));
            // Column 17 holds the non-taxed amount. Columns 18 to 20 hold the VAT amounts at
            // basic, minimum and other rates, matching the headings written in row 2.
            AV35XLS.get_Cells(AV30fila, 17, 1, 1).Number = (double)(NumberUtil.Round( (decimal)(A36FETOTMntNoGrv*AV9factor), 2));
            AV35XLS.get_Cells(AV30fila, 18, 1, 1).Number = (double)(NumberUtil.Round( (decimal)(A46FETOTMntIVATasaBasica*AV9factor), 2));
            AV35XLS.get_Cells(AV30fila, 19, 1, 1).Number = (double)(NumberUtil.Round( (decimal)(A45FETOTMntIVATasaMin*AV9factor), 2));
            AV35XLS.get_Cells(AV30fila, 20, 1, 1).Number = (double)(NumberUtil.Round( (decimal)(A47FETOTMntIVAOtra*AV9factor), 2));
            AV35XLS.get_Cells(AV30fila, 21, 1, 1).Number = (double)(NumberUtil.Round( (decimal)(A48FETOTMntTotal*AV9factor), 2));
            AV35XLS.get_Cells(AV30fila, 22, 1, 1).Number = (double)(NumberUtil.Round( (decimal)(A54FETOTMontoNF*AV9factor), 2));
            AV35XLS.get_Cells(AV30fila, 23, 1, 1).Number = (double)(NumberUtil.Round( (decimal)(A55FETOTMntPagar*AV9factor), 2));
            // Fetches the next row into the buffers. The loop condition then checks getStatus(0)
            // for 101.
            pr_default.readNext(0);
         }
         // Cursor 0 is closed before cursor 1 is opened.
         pr_default.close(0);
         // Adds 2 before the next section. With the in-loop increment this leaves two empty rows:
         // if the last accepted row was 10, the first rejected row is 13. With no accepted rows,
         // the first rejected row is 5.
         AV30fila = (int)(AV30fila+2);
         /* Using cursor P009F3 */
         pr_default.execute(1, new Object[] {AV37EmpresaId, AV29fi, AV28Ff});
         // Cursor 1 runs the same query as cursor 0, limited to status 'Rechazado', with the same
         // three parameters. Everything up to the status cell repeats the accepted loop.
         while ( (pr_default.getStatus(1) != 101) )
         {
            // Values come from the cursor 1 buffers, which are separate arrays from those of
            // cursor 0 but hold the same columns.
            A1EmpresaId = P009F3_A1EmpresaId[0];
            A310FEFacturaEsExterna = P009F3_A310FEFacturaEsExterna[0];
            n310FEFacturaEsExterna = P009F3_n310FEFacturaEsExterna[0];
            A232FEEstadoEntreEmpresas = P009F3_A232FEEstadoEntreEmpresas[0];
            n232FEEstadoEntreEmpresas = P009F3_n232FEEstadoEntreEmpresas[0];
            A7FEIDDocFchEmis = P009F3_A7FEIDDocFchEmis[0];
            n7FEIDDocFchEmis = P009F3_n7FEIDDocFchEmis[0];
            A34FETOTTpoMoneda = P009F3_A34FETOTTpoMoneda[0];
            n34FETOTTpoMoneda = P009F3_n34FETOTTpoMoneda[0];
            A35FETOTTpoCambio = P009F3_A35FETOTTpoCambio[0];
            n35FETOTTpoCambio = P009F3_n35FETOTTpoCambio[0];
            A4FEIDDocTipoCFE = P009F3_A4FEIDDocTipoCFE[0];
            n4FEIDDocTipoCFE = P009F3_n4FEIDDocTipoCFE[0];
            A45FETOTMntIVATasaMin = P009F3_A45FETOTMntIVATasaMin[0];
            n45FETOTMntIVATasaMin = P009F3_n45FETOTMntIVATasaMin[0];
            A46FETOTMntIVATasaBasica = P009F3_A46FETOTMntIVATasaBasica[0];
            n46FETOTMntIVATasaBasica = P009F3_n46FETOTMntIVATasaBasica[0];
            A36FETOTMntNoGrv = P009F3_A36FETOTMntNoGrv[0];
            n36FETOTMntNoGrv = P009F3_n36FETOTMntNoGrv[0];
            A37FETOTMntExpoyAsim = P009F3_A37FETOTMntExpoyAsim[0];
            n37FETOTMntExpoyAsim = P009F3_n37FETOTMntExpoyAsim[0];
            A38FETOTMntImpuestoPerc = P009F3_A38FETOTMntImpuestoPerc[0];
            n38FETOTMntImpuestoPerc = P009F3_n38FETOTMntImpuestoPerc[0];
            A39FETOTMntIVaenSusp = P009F3_A39FETOTMntIVaenSusp[0];
            n39FETOTMntIVaenSusp = P009F3_n39FETOTMntIVaenSusp[0];
            A40FETOTMntNetoIvaTasaMin = P009F3_A40FETOTMntNetoIvaTasaMin[0];
            n40FETOTMntNetoIvaTasaMin = P009F3_n40FETOTMntNetoIvaTasaMin[0];
            A41FETOTMntNetoIVATasaBasica = P009F3_A41FETOTMntNetoIVATasaBasica[0];
            n41FETOTMntNetoIVATasaBasica = P009F3_n41FETOTMntNetoIVATasaBasica[0];
            A42FETOTMntNetoIVAOtra = P009F3_A42FETOTMntNetoIVAOtra[0];
            n42FETOTMntNetoIVAOtra = P009F3_n42FETOTMntNetoIVAOtra[0];
            A47FETOTMntIVAOtra = P009F3_A47FETOTMntIVAOtra[0];
            n47FETOTMntIVAOtra = P009F3_n47FETOTMntIVAOtra[0];
            A48FETOTMntTotal = P009F3_A48FETOTMntTotal[0];
            n48FETOTMntTotal = P009F3_n48FETOTMntTotal[0];
            A49FETOTMntTotRetenido = P009F3_A49FETOTMntTotRetenido[0];
            n49FETOTMntTotRetenido = P009F3_n49FETOTMntTotRetenido[0];
            A433FETOTMntTotCredFisc = P009F3_A433FETOTMntTotCredFisc[0];
            n433FETOTMntTotCredFisc = P009F3_n433FETOTMntTotCredFisc[0];
            A54FETOTMontoNF = P009F3_A54FETOTMontoNF[0];
            n54FETOTMontoNF = P009F3_n54FETOTMontoNF[0];
            A55FETOTMntPagar = P009F3_A55FETOTMntPagar[0];
            n55FETOTMntPagar = P009F3_n55FETOTMntPagar[0];
            A5FEIDDocSerie = P009F3_A5FEIDDocSerie[0];
            n5FEIDDocSerie = P009F3_n5FEIDDocSerie[0];
            A6FEIDDocNro = P009F3_A6FEIDDocNro[0];
            n6FEIDDocNro = P009F3_n6FEIDDocNro[0];
            A14FEEMIRUCEmisor = P009F3_A14FEEMIRUCEmisor[0];
            n14FEEMIRUCEmisor = P009F3_n14FEEMIRUCEmisor[0];
            A15FEEMIRznSoc = P009F3_A15FEEMIRznSoc[0];
            n15FEEMIRznSoc = P009F3_n15FEEMIRznSoc[0];
            A2FEFechaAlta = P009F3_A2FEFechaAlta[0];
            A3FECabId = P009F3_A3FECabId[0];
            new prcdebugfile(context ).execute(  AV40Pgmname, context.localUtil.DToC( A7FEIDDocFchEmis, 2, "/"));
            AV11fecha = A7FEIDDocFchEmis;
            // Same currency factor and sign rule as in the accepted section.
            if ( StringUtil.StrCmp(A34FETOTTpoMoneda, "UYU") == 0 )
            {
               AV9factor = 1;
            }
            else
            {
               AV9factor = A35FETOTTpoCambio;
            }
            if ( ( A4FEIDDocTipoCFE == 101 ) || ( A4FEIDDocTipoCFE == 111 ) || ( A4FEIDDocTipoCFE == 103 ) || ( A4FEIDDocTipoCFE == 113 ) || ( A4FEIDDocTipoCFE == 201 ) || ( A4FEIDDocTipoCFE == 211 ) || ( A4FEIDDocTipoCFE == 203 ) || ( A4FEIDDocTipoCFE == 213 ) || ( A4FEIDDocTipoCFE == 121 ) || ( A4FEIDDocTipoCFE == 221 ) || ( A4FEIDDocTipoCFE == 123 ) || ( A4FEIDDocTipoCFE == 223 ) || ( A4FEIDDocTipoCFE == 182 ) || ( A4FEIDDocTipoCFE == 282 ) )
            {
            }
            else if ( ( A4FEIDDocTipoCFE == 102 ) || ( A4FEIDDocTipoCFE == 112 ) || ( A4FEIDDocTipoCFE == 202 ) || ( A4FEIDDocTipoCFE == 212 ) || ( A4FEIDDocTipoCFE == 122 ) || ( A4FEIDDocTipoCFE == 222 ) )
            {
               AV9factor = (decimal)(AV9factor*(-1));
            }
            else
            {
               AV9factor = 0;
            }
            AV32NomCFE = "";
            AV36FEIDDocTipoCFE = A4FEIDDocTipoCFE;
            /* Execute user subroutine: 'BUSCACFE' */
            S12271 ();
            // Closes cursor 1, the cursor open at this point, before cleanup.
            if ( returnInSub )
            {
               pr_default.close(1);
               cleanup();
               returnInSub = true;
               if (true) return;
            }
            AV34tipoDoc = "RUT";
            // Rejected documents are added into the same running totals as accepted ones, with the
            // same factor.
            AV18FETOTMntIVATasaMin = (decimal)(AV18FETOTMntIVATasaMin+(A45FETOTMntIVATasaMin*AV9factor));
            AV17FETOTMntIVATasaBasica = (decimal)(AV17FETOTMntIVATasaBasica+(A46FETOTMntIVATasaBasica*AV9factor));
            AV22FETOTMntNoGrv = (decimal)(AV22FETOTMntNoGrv+(A36FETOTMntNoGrv*AV9factor));
            AV13FETOTMntExpoyAsim = (decimal)(AV13FETOTMntExpoyAsim+(A37FETOTMntExpoyAsim*AV9factor));
            AV14FETOTMntImpuestoPerc = (decimal)(AV14FETOTMntImpuestoPerc+(A38FETOTMntImpuestoPerc*AV9factor));
            AV15FETOTMntIVaenSusp = (decimal)(AV15FETOTMntIVaenSusp+(A39FETOTMntIVaenSusp*AV9factor));
            AV21FETOTMntNetoIvaTasaMin = (decimal)(AV21FETOTMntNetoIvaTasaMin+(A40FETOTMntNetoIvaTasaMin*AV9factor));
            AV20FETOTMntNetoIVATasaBasica = (decimal)(AV20FETOTMntNetoIVATasaBasica+(A41FETOTMntNetoIVATasaBasica*AV9factor));
            AV19FETOTMntNetoIVAOtra = (decimal)(AV19FETOTMntNetoIVAOtra+(A42FETOTMntNetoIVAOtra*AV9factor));
            AV16FETOTMntIVAOtra = (decimal)(AV16FETOTMntIVAOtra+(A47FETOTMntIVAOtra*AV9factor));
            AV24FETOTMntTotal = (decimal)(AV24FETOTMntTotal+(A48FETOTMntTotal*AV9factor));
            AV26FETOTMntTotRetenido = (decimal)(AV26FETOTMntTotRetenido+(A49FETOTMntTotRetenido*AV9factor));
            AV25FETOTMntTotCredFisc = (decimal)(AV25FETOTMntTotCredFisc+(A433FETOTMntTotCredFisc*AV9factor));
            AV27FETOTMontoNF = (decimal)(AV27FETOTMontoNF+(A54FETOTMontoNF*AV9factor));
            AV23FETOTMntPagar = (decimal)(AV23FETOTMntPagar+(A55FETOTMntPagar*AV9factor));
            // Keeps counting from where the accepted section plus the gap left off.
            AV30fila = (int)(AV30fila+1);
            AV35XLS.get_Cells(AV30fila, 1, 1, 1).Text = context.localUtil.DToC( A7FEIDDocFchEmis, 2, "/");
            AV35XLS.get_Cells(AV30fila, 2, 1, 1).Text = "("+StringUtil.Trim( StringUtil.Str( (decimal)(A4FEIDDocTipoCFE), 3, 0))+") "+AV32NomCFE;
            AV35XLS.get_Cells(AV30fila, 3, 1, 1).Text = A5FEIDDocSerie;
            AV35XLS.get_Cells(AV30fila, 4, 1, 1).Number = (double)(A6FEIDDocNro);
            AV35XLS.get_Cells(AV30fila, 5, 1, 1).Text = StringUtil.Trim( AV34tipoDoc);
            AV35XLS.get_Cells(AV30fila, 6, 1, 1).Text = StringUtil.Str( (decimal)(A14FEEMIRUCEmisor), 12, 0);
            AV35XLS.get_Cells(AV30fila, 7, 1, 1).Text = A15FEEMIRznSoc;
            AV35XLS.get_Cells(AV30fila, 9, 1, 1).Number = (double)(NumberUtil.Round( (decimal)(A37FETOTMntExpoyAsim*AV9factor), 2));
            AV35XLS.get_Cells(AV30fila, 10, 1, 1).Number = (double)(NumberUtil.Round( (decimal)(A39FETOTMntIVaenSusp*AV9factor), 2));
            AV35XLS.get_Cells(AV30fila, 11, 1, 1).Number = (double)(NumberUtil.Round( (decimal)(A49FETOTMntTotRetenido*AV9factor), 2));
            AV35XLS.get_Cells(AV30fila, 12, 1, 1).Number = (double)(NumberUtil.Round( (decimal)(A38FETOTMntImpuestoPerc*AV9factor), 2));
            AV35XLS.get_Cells(AV30fila, 13, 1, 1).Number = (double)(NumberUtil.Round( (decimal)(A433FETOTMntTotCredFisc*AV9factor), 2));
            AV35XLS.get_Cells(AV30fila, 14, 1, 1).Number = (double)(NumberUtil.Round( (decimal)(A41FETOTMntNetoIVATasaBasica*AV9factor), 2));
            AV35XLS.get_Cells(AV30fila, 15, 1, 1).Number = (double)(NumberUtil.Round( (decimal)(A40FETOTMntNetoIvaTasaMin*AV9factor), 2));
            AV35XLS.get_Cells(AV30fila, 16, 1, 1).Number = (double)(NumberUtil.Round( (decimal)(A42FETOTMntNetoIVAOtra*AV9factor), 2));
            AV35XLS.get_Cells(AV30fila, 17, 1, 1).Number = (double)(NumberUtil.Round( (decimal)(A36FETOTMntNoGrv*AV9factor), 2));
            AV35XLS.get_Cells(AV30fila, 18, 1, 1).Number = (double)(NumberUtil.Round( (decimal)(A46FETOTMntIVATasaBasica*AV9factor), 2));
            AV35XLS.get_Cells(AV30fila, 19, 1, 1).Number = (double)(NumberUtil.Round( (decimal)(A45FETOTMntIVATasaMin*AV9factor), 2));
            AV35XLS.get_Cells(AV30fila, 20, 1, 1).Number = (double)(NumberUtil.Round( (decimal)(A47FETOTMntIVAOtra*AV9factor), 2));
            AV35XLS.get_Cells(AV30fila, 21, 1, 1).Number = (double)(NumberUtil.Round( (decimal)(A48FETOTMntTotal*AV9factor), 2));
            AV35XLS.get_Cells(AV30fila, 22, 1, 1).Number = (double)(NumberUtil.Round( (decimal)(A54FETOTMontoNF*AV9factor), 2));
            AV35XLS.get_Cells(AV30fila, 23, 1, 1).Number = (double)(NumberUtil.Round( (decimal)(A55FETOTMntPagar*AV9factor), 2));
            // Only this section marks its rows, writing RECHAZADO in column 26. Column 26 has no
            // heading in row 2.
            AV35XLS.get_Cells(AV30fila, 26, 1, 1).Text = "RECHAZADO";
            pr_default.readNext(1);
         }
         // Cursor 1 is closed before cursor 2 is opened.
         pr_default.close(1);
         // Same two-row gap before the pending section.
         AV30fila = (int)(AV30fila+2);
         /* Using cursor P009F4 */
         pr_default.execute(2, new Object[] {AV37EmpresaId, AV29fi, AV28Ff});
         // Cursor 2 selects status 'Pendiente' with the same filters. The loop body mirrors the
         // two loops above.
         while ( (pr_default.getStatus(2) != 101) )
         {
            // Values come from the cursor 2 buffers.
            A1EmpresaId = P009F4_A1EmpresaId[0];
            A310FEFacturaEsExterna = P009F4_A310FEFacturaEsExterna[0];
            n310FEFacturaEsExterna = P009F4_n310FEFacturaEsExterna[0];
            A232FEEstadoEntreEmpresas = P009F4_A232FEEstadoEntreEmpresas[0];
            n232FEEstadoEntreEmpresas = P009F4_n232FEEstadoEntreEmpresas[0];
            A7FEIDDocFchEmis = P009F4_A7FEIDDocFchEmis[0];
            n7FEIDDocFchEmis = P009F4_n7FEIDDocFchEmis[0];
            A34FETOTTpoMoneda = P009F4_A34FETOTTpoMoneda[0];
            n34FETOTTpoMoneda = P009F4_n34FETOTTpoMoneda[0];
            A35FETOTTpoCambio = P009F4_A35FETOTTpoCambio[0];
            n35FETOTTpoCambio = P009F4_n35FETOTTpoCambio[0];
            A4FEIDDocTipoCFE = P009F4_A4FEIDDocTipoCFE[0];
            n4FEIDDocTipoCFE = P009F4_n4FEIDDocTipoCFE[0];
            A45FETOTMntIVATasaMin = P009F4_A45FETOTMntIVATasaMin[0];
            n45FETOTMntIVATasaMin = P009F4_n45FETOTMntIVATasaMin[0];
            A46FETOTMntIVATasaBasica = P009F4_A46FETOTMntIVATasaBasica[0];
            n46FETOTMntIVATasaBasica = P009F4_n46FETOTMntIVATasaBasica[0];
            A36FETOTMntNoGrv = P009F4_A36FETOTMntNoGrv[0];
            n36FETOTMntNoGrv = P009F4_n36FETOTMntNoGrv[0];
            A37FETOTMntExpoyAsim = P009F4_A37FETOTMntExpoyAsim[0];
            n37FETOTMntExpoyAsim = P009F4_n37FETOTMntExpoyAsim[0];
            A38FETOTMntImpuestoPerc = P009F4_A38FETOTMntImpuestoPerc[0];
            n38FETOTMntImpuestoPerc = P009F4_n38FETOTMntImpuestoPerc[0];
            A39FETOTMntIVaenSusp = P009F4_A39FETOTMntIVaenSusp[0];
            n39FETOTMntIVaenSusp = P009F4_n39FETOTMntIVaenSusp[0];
            A40FETOTMntNetoIvaTasaMin = P009F4_A40FETOTMntNetoIvaTasaMin[0];
            n40FETOTMntNetoIvaTasaMin = P009F4_n40FETOTMntNetoIvaTasaMin[0];
            A41FETOTMntNetoIVATasaBasica = P009F4_A41FETOTMntNetoIVATasaBasica[0];
            n41FETOTMntNetoIVATasaBasica = P009F4_n41FETOTMntNetoIVATasaBasica[0];
            A42FETOTMntNetoIVAOtra = P009F4_A42FETOTMntNetoIVAOtra[0];
            n42FETOTMntNetoIVAOtra = P009F4_n42FETOTMntNetoIVAOtra[0];
            A47FETOTMntIVAOtra = P009F4_A47FETOTMntIVAOtra[0];
            n47FETOTMntIVAOtra = P009F4_n47FETOTMntIVAOtra[0];
            A48FETOTMntTotal = P009F4_A48FETOTMntTotal[0];
            n48FETOTMntTotal = P009F4_n48FETOTMntTotal[0];
            A49FETOTMntTotRetenido = P009F4_A49FETOTMntTotRetenido[0];
            n49FETOTMntTotRetenido = P009F4_n49FETOTMntTotRetenido[0];
            A433FETOTMntTotCredFisc = P009F4_A433FETOTMntTotCredFisc[0];
            n433FETOTMntTotCredFisc = P009F4_n433FETOTMntTotCredFisc[0];
            A54FETOTMontoNF = P009F4_A54FETOTMontoNF[0];
            n54FETOTMontoNF = P009F4_n54FETOTMontoNF[0];
            A55FETOTMntPagar = P009F4_A55FETOTMntPagar[0];
            n55FETOTMntPagar = P009F4_n55FETOTMntPagar[0];
            A5FEIDDocSerie = P009F4_A5FEIDDocSerie[0];
            n5FEIDDocSerie = P009F4_n5FEIDDocSerie[0];
            A6FEIDDocNro = P009F4_A6FEIDDocNro[0];
            n6FEIDDocNro = P009F4_n6FEIDDocNro[0];
            A14FEEMIRUCEmisor = P009F4_A14FEEMIRUCEmisor[0];
            n14FEEMIRUCEmisor = P009F4_n14FEEMIRUCEmisor[0];
            A15FEEMIRznSoc = P009F4_A15FEEMIRznSoc[0];
            n15FEEMIRznSoc = P009F4_n15FEEMIRznSoc[0];
            A2FEFechaAlta = P009F4_A2FEFechaAlta[0];
            A3FECabId = P009F4_A3FECabId[0];
            new prcdebugfile(context ).execute(  AV40Pgmname, context.localUtil.DToC( A7FEIDDocFchEmis, 2, "/"));
            AV11fecha = A7FEIDDocFchEmis;
            // Same currency factor and sign rule as the other two sections.
            if ( StringUtil.StrCmp(A34FETOTTpoMoneda, "UYU") == 0 )
            {
               AV9factor = 1;
            }
            else
            {
               AV9factor = A35FETOTTpoCambio;
            }
            if ( ( A4FEIDDocTipoCFE == 101 ) || ( A4FEIDDocTipoCFE == 111 ) || ( A4FEIDDocTipoCFE == 103 ) || ( A4FEIDDocTipoCFE == 113 ) || ( A4FEIDDocTipoCFE == 201 ) || ( A4FEIDDocTipoCFE == 211 ) || ( A4FEIDDocTipoCFE == 203 ) || ( A4FEIDDocTipoCFE == 213 ) || ( A4FEIDDocTipoCFE == 121 ) || ( A4FEIDDocTipoCFE == 221 ) || ( A4FEIDDocTipoCFE == 123 ) || ( A4FEIDDocTipoCFE == 223 ) || ( A4FEIDDocTipoCFE == 182 ) || ( A4FEIDDocTipoCFE == 282 ) )
            {
            }
            else if ( ( A4FEIDDocTipoCFE == 102 ) || ( A4FEIDDocTipoCFE == 112 ) || ( A4FEIDDocTipoCFE == 202 ) || ( A4FEIDDocTipoCFE == 212 ) || ( A4FEIDDocTipoCFE == 122 ) || ( A4FEIDDocTipoCFE == 222 ) )
            {
               AV9factor = (decimal)(AV9factor*(-1));
            }
            else
            {
               AV9factor = 0;
            }
            AV32NomCFE = "";
            AV36FEIDDocTipoCFE = A4FEIDDocTipoCFE;
            /* Execute user subroutine: 'BUSCACFE' */
            S12271 ();
            // Closes cursor 2, the cursor open at this point, before cleanup.
            if ( returnInSub )
            {
               pr_default.close(2);
               cleanup();
               returnInSub = true;
               if (true) return;
            }
            AV34tipoDoc = "RUT";
            // Pending documents feed the same totals as the other two sections.
            AV18FETOTMntIVATasaMin = (decimal)(AV18FETOTMntIVATasaMin+(A45FETOTMntIVATasaMin*AV9factor));
            AV17FETOTMntIVATasaBasica = (decimal)(AV17FETOTMntIVATasaBasica+(A46FETOTMntIVATasaBasica*AV9factor));
            AV22FETOTMntNoGrv = (decimal)(AV22FETOTMntNoGrv+(A36FETOTMntNoGrv*AV9factor));
            AV13FETOTMntExpoyAsim = (decimal)(AV13FETOTMntExpoyAsim+(A37FETOTMntExpoyAsim*AV9factor));
            AV14FETOTMntImpuestoPerc = (decimal)(AV14FETOTMntImpuestoPerc+(A38FETOTMntImpuestoPerc*AV9factor));
            AV15FETOTMntIVaenSusp = (decimal)(AV15FETOTMntIVaenSusp+(A39FETOTMntIVaenSusp*AV9factor));
            AV21FETOTMntNetoIvaTasaMin = (decimal)(AV21FETOTMntNetoIvaTasaMin+(A40FETOTMntNetoIvaTasaMin*AV9factor));
            AV20FETOTMntNetoIVATasaBasica = (decimal)(AV20FETOTMntNetoIVATasaBasica+(A41FETOTMntNetoIVATasaBasica*AV9factor));
            AV19FETOTMntNetoIVAOtra = (decimal)(AV19FETOTMntNetoIVAOtra+(A42FETOTMntNetoIVAOtra*AV9factor));
            AV16FETOTMntIVAOtra = (decimal)(AV16FETOTMntIVAOtra+(A47FETOTMntIVAOtra*AV9factor));
            AV24FETOTMntTotal = (decimal)(AV24FETOTMntTotal+(A48FETOTMntTotal*AV9factor));
            AV26FETOTMntTotRetenido = (decimal)(AV26FETOTMntTotRetenido+(A49FETOTMntTotRetenido*AV9factor));
            AV25FETOTMntTotCredFisc = (decimal)(AV25FETOTMntTotCredFisc+(A433FETOTMntTotCredFisc*AV9factor));
            AV27FETOTMontoNF = (decimal)(AV27FETOTMontoNF+(A54FETOTMontoNF*AV9factor));
            AV23FETOTMntPagar = (decimal)(AV23FETOTMntPagar+(A55FETOTMntPagar*AV9factor));
            AV30fila = (int)(AV30fila+1);
            AV35XLS.get_Cells(AV30fila, 1, 1, 1).Text = context.localUtil.DToC( A7FEIDDocFchEmis, 2, "/");
            AV35XLS.get_Cells(AV30fila, 2, 1, 1).Text = "("+StringUtil.Trim( StringUtil.Str( (decimal)(A4FEIDDocTipoCFE), 3, 0))+") "+AV32NomCFE;
            AV35XLS.get_Cells(AV30fila, 3, 1, 1).Text = A5FEIDDocSerie;
            AV35XLS.get_Cells(AV30fila, 4, 1, 1).Number = (double)(A6FEIDDocNro);
            AV35XLS.get_Cells(AV30fila, 5, 1, 1).Text = StringUtil.Trim( AV34tipoDoc);
            AV35XLS.get_Cells(AV30fila, 6, 1, 1).Text = StringUtil.Str( (decimal)(A14FEEMIRUCEmisor), 12, 0);
            AV35XLS.get_Cells(AV30fila, 7, 1, 1).Text = A15FEEMIRznSoc;
            AV35XLS.get_Cells(AV30fila, 9, 1, 1).Number = (double)(NumberUtil.Round( (decimal)(A37FETOTMntExpoyAsim*AV9factor), 2));
            AV35XLS.get_Cells(AV30fila, 10, 1, 1).Number = (double)(NumberUtil.Round( (decimal)(A39FETOTMntIVaenSusp*AV9factor), 2));
            AV35XLS.get_Cells(AV30fila, 11, 1, 1).Number = (double)(NumberUtil.Round( (decimal)(A49FETOTMntTotRetenido*AV9factor), 2));
            AV35XLS.get_Cells(AV30fila, 12, 1, 1).Number = (double)(NumberUtil.Round( (decimal)(A38FETOTMntImpuestoPerc*AV9factor), 2));
            AV35XLS.get_Cells(AV30fila, 13, 1, 1).Number = (double)(NumberUtil.Round( (decimal)(A433FETOTMntTotCredFisc*AV9factor), 2));
            AV35XLS.get_Cells(AV30fila, 14, 1, 1).Number = (double)(NumberUtil.Round( (decimal)(A41FETOTMntNetoIVATasaBasica*AV9factor), 2));
            AV35XLS.get_Cells(AV30fila, 15, 1, 1).Number = (double)(NumberUtil.Round( (decimal)(A40FETOTMntNetoIvaTasaMin*AV9factor), 2));
            AV35XLS.get_Cells(AV30fila, 16, 1, 1).Number = (double)(NumberUtil.Round( (decimal)(A42FETOTMntNetoIVAOtra*AV9factor), 2));
            AV35XLS.get_Cells(AV30fila, 17, 1, 1).Number = (double)(NumberUtil.Round( (decimal)(A36FETOTMntNoGrv*AV9factor), 2));
            AV35XLS.get_Cells(AV30fila, 18, 1, 1).Number = (double)(NumberUtil.Round( (decimal)(A46FETOTMntIVATasaBasica*AV9factor), 2));
            AV35XLS.get_Cells(AV30fila, 19, 1, 1).Number = (double)(NumberUtil.Round( (decimal)(A45FETOTMntIVATasaMin*AV9factor), 2));
            AV35XLS.get_Cells(AV30fila, 20, 1, 1).Number = (double)(NumberUtil.Round( (decimal)(A47FETOTMntIVAOtra*AV9factor), 2));
            AV35XLS.get_Cells(AV30fila, 21, 1, 1).Number = (double)(NumberUtil.Round( (decimal)(A48FETOTMntTotal*AV9factor), 2));
            AV35XLS.get_Cells(AV30fila, 22, 1, 1).Number = (double)(NumberUtil.Round( (decimal)(A54FETOTMontoNF*AV9factor), 2));
            AV35XLS.get_Cells(AV30fila, 23, 1, 1).Number = (double)(NumberUtil.Round( (decimal)(A55FETOTMntPagar*AV9factor), 2));
            // Pending rows write an empty string to column 26, so only rejected rows carry a
            // status text.
            AV35XLS.get_Cells(AV30fila, 26, 1, 1).Text = "";
            pr_default.readNext(2);
         }
         // Closes the last report cursor before the workbook is saved.
         pr_default.close(2);
         // Saves the workbook. A save failure is caught by the CAPTURAERROR call that follows,
         // which closes the file and clears the filename.
         AV35XLS.Save();
         /* Execute user subroutine: 'CAPTURAERROR' */
         S11261 ();
         // On error the workbook was already closed inside CAPTURAERROR, so the Close below is
         // skipped.
         if ( returnInSub )
         {
            cleanup();
            if (true) return;
         }
         // Normal path: close the workbook, then cleanup, which closes connections when IsMain is
         // true and ends the procedure.
         AV35XLS.Close();
         cleanup();
      }

      /// <summary>
      /// CAPTURAERROR. When the Excel object reports a nonzero ErrCode, this routine clears the
      /// caller's filename, copies the error description, closes the workbook and sets returnInSub
      /// so the caller stops. With ErrCode 0 it changes nothing. It is called after Open and after
      /// Save.
      /// </summary>
      protected void S11261( )
      {
         /* 'CAPTURAERROR' Routine */
         if ( AV35XLS.ErrCode != 0 )
         {
            // An empty filename is how the caller can tell that no usable workbook was produced.
            AV31Filename = "";
            AV8ErrorMessage = AV35XLS.ErrDescription;
            AV35XLS.Close();
            // returnInSub stays set for the rest of the run. No code in this class sets it back to
            // false.
            returnInSub = true;
            if (true) return;
         }
      }

      /// <summary>
      /// BUSCACFE. Maps AV36FEIDDocTipoCFE to a label in AV32NomCFE in two steps: a fixed chain of
      /// codes first, then the TipoCFE table, whose name replaces the fixed one when a row exists.
      /// A code found in neither place leaves the label empty.
      /// </summary>
      protected void S12271( )
      {
         /* 'BUSCACFE' Routine */
         if ( AV36FEIDDocTipoCFE == 101 )
         {
            // The chain covers 101 to 103, 111 to 113, 121 to 124, 131 to 133, 141 to 143, 151 to
            // 153, 181 and 182. Each has a 2xx counterpart whose label adds "(cont)" or "(Cont)".
            AV32NomCFE = "Ticket";
         }
         else if ( AV36FEIDDocTipoCFE == 102 )
         {
            AV32NomCFE = "NC Ticket";
         }
         else if ( AV36FEIDDocTipoCFE == 103 )
         {
            AV32NomCFE = "ND Ticket";
         }
         else if ( AV36FEIDDocTipoCFE == 111 )
         {
            AV32NomCFE = "Factura";
         }
         else if ( AV36FEIDDocTipoCFE == 112 )
         {
            AV32NomCFE = "NC Factura";
         }
         else if ( AV36FEIDDocTipoCFE == 113 )
         {
            AV32NomCFE = "ND Factura";
         }
         else if ( AV36FEIDDocTipoCFE == 121 )
         {
            AV32NomCFE = "Factura Expo";
         }
         else if ( AV36FEIDDocTipoCFE == 122 )
         {
            AV32NomCFE = "NC Factura Expo";
         }
         else if ( AV36FEIDDocTipoCFE == 123 )
         {
            AV32NomCFE = "ND Factura Expo";
         }
         else if ( AV36FEIDDocTipoCFE == 124 )
         {
            AV32NomCFE = "Remito Expo";
         }
         else if ( AV36FEIDDocTipoCFE == 181 )
         {
            AV32NomCFE = "Remito";
         }
         else if ( AV36FEIDDocTipoCFE == 182 )
         {
            AV32NomCFE = "Resguardo";
         }
         else if ( AV36FEIDDocTipoCFE == 201 )
         {
            // Codes 201 to 282 repeat the 1xx labels with the "(cont)" suffix. For example, 111 is
            // Factura and 211 is Factura (cont).
            AV32NomCFE = "Ticket (cont)";
         }
         else if ( AV36FEIDDocTipoCFE == 202 )
         {
            AV32NomCFE = "NC Ticket (cont)";
         }
         else if ( AV36FEIDDocTipoCFE == 203 )
         {
            AV32NomCFE = "ND Ticket (cont)";
         }
         else if ( AV36FEIDDocTipoCFE == 211 )
         {
            AV32NomCFE = "Factura (cont)";
         }
         else if ( AV36FEIDDocTipoCFE == 212 )
         {
            AV32NomCFE = "NC Factura (cont)";
         }
         else if ( AV36FEIDDocTipoCFE == 213 )
         {
            AV32NomCFE = "ND Factura (cont)";
         }
         else if ( AV36FEIDDocTipoCFE == 221 )
         {
            AV32NomCFE = "Factura Expo (Cont)";
         }
         else if ( AV36FEIDDocTipoCFE == 222 )
         {
            AV32NomCFE = "NC Factura Expo (Cont)";
         }
         else if ( AV36FEIDDocTipoCFE == 223 )
         {
            AV32NomCFE = "ND Factura Expo (Cont)";
         }
         else if ( AV36FEIDDocTipoCFE == 224 )
         {
            AV32NomCFE = "Remito Expo (Cont)";
         }
         else if ( AV36FEIDDocTipoCFE == 281 )
         {
            AV32NomCFE = "Remito (cont)";
         }
         else if ( AV36FEIDDocTipoCFE == 282 )
         {
            AV32NomCFE = "Resguardo (cont)";
         }
         else if ( AV36FEIDDocTipoCFE == 131 )
         {
            // The 131 to 153 group and its 231 to 253 counterparts have labels here but are absent
            // from both sign lists in executePrivate, so their rows get factor 0.
            AV32NomCFE = "E-Ticket Cta.Ajena";
         }
         else if ( AV36FEIDDocTipoCFE == 132 )
         {
            AV32NomCFE = "N.Credito E-Ticket Cta.Ajena";
         }
         else if ( AV36FEIDDocTipoCFE == 133 )
         {
            AV32NomCFE = "N.Debito E-Ticket Cta.Ajena";
         }
         else if ( AV36FEIDDocTipoCFE == 141 )
         {
            AV32NomCFE = "E-Factura Cta.Ajena";
         }
         else if ( AV36FEIDDocTipoCFE == 142 )
         {
            AV32NomCFE = "N.Credito E-Factura Cta.Ajena";
         }
         else if ( AV36FEIDDocTipoCFE == 143 )
         {
            AV32NomCFE = "N.Debito E-Factura Cta.Ajena";
         }
         else if ( AV36FEIDDocTipoCFE == 151 )
         {
            AV32NomCFE = "E-Boleta Entrada";
         }
         else if ( AV36FEIDDocTipoCFE == 152 )
         {
            AV32NomCFE = "N.Credito E-Boleta Entrada";
         }
         else if ( AV36FEIDDocTipoCFE == 153 )
         {
            AV32NomCFE = "N.Debito E-Boleta Entrada";
         }
         else if ( AV36FEIDDocTipoCFE == 231 )
         {
            AV32NomCFE = "E-Ticket Cta.Ajena (Cont)";
         }
         else if ( AV36FEIDDocTipoCFE == 232 )
         {
            AV32NomCFE = "N.Credito E-Ticket Cta.Ajena (Cont)";
         }
         else if ( AV36FEIDDocTipoCFE == 233 )
         {
            AV32NomCFE = "N.Debito E-Ticket Cta.Ajena (Cont)";
         }
         else if ( AV36FEIDDocTipoCFE == 241 )
         {
            AV32NomCFE = "E-Factura Cta.Ajena (Cont)";
         }
         else if ( AV36FEIDDocTipoCFE == 242 )
         {
            AV32NomCFE = "N.Credito E-Factura Cta.Ajena (Cont)";
         }
         else if ( AV36FEIDDocTipoCFE == 243 )
         {
            AV32NomCFE = "N.Debito E-Factura Cta.Ajena (Cont)";
         }
         else if ( AV36FEIDDocTipoCFE == 251 )
         {
            AV32NomCFE = "E-Boleta Entrada (Cont)";
         }
         else if ( AV36FEIDDocTipoCFE == 252 )
         {
            AV32NomCFE = "N.Credito E-Boleta Entrada (Cont)";
         }
         else if ( AV36FEIDDocTipoCFE == 253 )
         {
            AV32NomCFE = "N.Debito E-Boleta Entrada (Cont)";
         }
         /* Using cursor P009F5 */
         pr_default.execute(3, new Object[] {AV36FEIDDocTipoCFE});
         // Works as a for-first: at most one row is read, then the loop breaks. With no matching
         // row the body does not run and the label from the chain above stays.
         while ( (pr_default.getStatus(3) != 101) )
         {
            A429TipoCFE = P009F5_A429TipoCFE[0];
            A430TipoCFENombre = P009F5_A430TipoCFENombre[0];
            // The database name takes priority over the fixed label, including when the stored
            // name is an empty string.
            AV32NomCFE = A430TipoCFENombre;
            /* Exiting from a For First loop. */
            if (true) break;
         }
         // Cursor 3 is closed on every call, because BUSCACFE runs once for each document row in
         // all three sections.
         pr_default.close(3);
      }

      /// <summary>
      /// Ends the run. CloseOpenCursors has no body, connections are closed only when this instance
      /// created its own context, and exitApplication is called last.
      /// </summary>
      public void cleanup( )
      {
         CloseOpenCursors();
         if ( IsMain )
         {
            context.CloseConnections();
         }
         exitApplication();
      }

      /// <summary>
      /// Has no body. Each cursor is closed explicitly by executePrivate or BUSCACFE.
      /// </summary>
      protected void CloseOpenCursors( )
      {
      }

      /// <summary>
      /// Prepares a fresh Excel object, zeroed scratch values and one-element buffers for every
      /// cursor column, then builds pr_default over those buffers. The order of each buffer list
      /// must match the buf indices used by the helper's getResults. For example, index 9 is the
      /// exchange rate read from SQL column 6.
      /// </summary>
      public override void initialize( )
      {
         AV35XLS = new GeneXus.Office.ExcelDocumentI();
         GXt_dtime1 = (DateTime)(DateTime.MinValue);
         AV29fi = DateTime.MinValue;
         AV28Ff = DateTime.MinValue;
         AV40Pgmname = "";
         scmdbuf = "";
         // Value and null-flag buffers for cursor 0. getResults overwrites element 0 of each on
         // every fetch, and the loop copies them into the A- and n-prefixed fields.
         P009F2_A1EmpresaId = new long[1] ;
         P009F2_A310FEFacturaEsExterna = new short[1] ;
         P009F2_n310FEFacturaEsExterna = new bool[] {false} ;
         P009F2_A232FEEstadoEntreEmpresas = new string[] {""} ;
         P009F2_n232FEEstadoEntreEmpresas = new bool[] {false} ;
         P009F2_A7FEIDDocFchEmis = new DateTime[] {DateTime.MinValue} ;
         P009F2_n7FEIDDocFchEmis = new bool[] {false} ;
         P009F2_A34FETOTTpoMoneda = new string[] {""} ;
         P009F2_n34FETOTTpoMoneda = new bool[] {false} ;
         P009F2_A35FETOTTpoCambio = new decimal[1] ;
         P009F2_n35FETOTTpoCambio = new bool[] {false} ;
         P009F2_A4FEIDDocTipoCFE = new short[1] ;
         P009F2_n4FEIDDocTipoCFE = new bool[] {false} ;
         P009F2_A45FETOTMntIVATasaMin = new decimal[1] ;
         P009F2_n45FETOTMntIVATasaMin = new bool[] {false} ;
         P009F2_A46FETOTMntIVATasaBasica = new decimal[1] ;
         P009F2_n46FETOTMntIVATasaBasica = new bool[] {false} ;
         P009F2_A36FETOTMntNoGrv = new decimal[1] ;
         P009F2_n36FETOTMntNoGrv = new bool[] {false} ;
         P009F2_A37FETOTMntExpoyAsim = new decimal[1] ;
         P009F2_n37FETOTMntExpoyAsim = new bool[] {false} ;
         P009F2_A38FETOTMntImpuestoPerc = new decimal[1] ;
         P009F2_n38FETOTMntImpuestoPerc = new bool[] {false} ;
         P009F2_A39FETOTMntIVaenSusp = new decimal[1] ;
         P009F2_n39FETOTMntIVaenSusp = new bool[] {false} ;
         P009F2_A40FETOTMntNetoIvaTasaMin = new decimal[1] ;
         P009F2_n40FETOTMntNetoIvaTasaMin = new bool[] {false} ;
         P009F2_A41FETOTMntNetoIVATasaBasica = new decimal[1] ;
         P009F2_n41FETOTMntNetoIVATasaBasica = new bool[] {false} ;
         P009F2_A42FETOTMntNetoIVAOtra = new decimal[1] ;
         P009F2_n42FETOTMntNetoIVAOtra = new bool[] {false} ;
         P009F2_A47FETOTMntIVAOtra = new decimal[1] ;
         P009F2_n47FETOTMntIVAOtra = new bool[] {false} ;
         P009F2_A48FETOTMntTotal = new decimal[1] ;
         P009F2_n48FETOTMntTotal = new bool[] {false} ;
         P009F2_A49FETOTMntTotRetenido = new decimal[1] ;
         P009F2_n49FETOTMntTotRetenido = new bool[] {false} ;
         P009F2_A433FETOTMntTotCredFisc = new decimal[1] ;
         P009F2_n433FETOTMntTotCredFisc = new bool[] {false} ;
         P009F2_A54FETOTMontoNF = new decimal[1] ;
         P009F2_n54FETOTMontoNF = new bool[] {false} ;
         P009F2_A55FETOTMntPagar = new decimal[1] ;
         P009F2_n55FETOTMntPagar = new bool[] {false} ;
         P009F2_A5FEIDDocSerie = new string[] {""} ;
         P009F2_n5FEIDDocSerie = new bool[] {false} ;
         P009F2_A6FEIDDocNro = new int[1] ;
         P009F2_n6FEIDDocNro = new bool[] {false} ;
         P009F2_A14FEEMIRUCEmisor = new long[1] ;
         P009F2_n14FEEMIRUCEmisor = new bool[] {false} ;
         P009F2_A15FEEMIRznSoc = new string[] {""} ;
         P009F2_n15FEEMIRznSoc = new bool[] {false} ;
         P009F2_A2FEFechaAlta = new DateTime[] {DateTime.MinValue} ;
         P009F2_A3FECabId = new long[1] ;
         A232FEEstadoEntreEmpresas = "";
         A7FEIDDocFchEmis = DateTime.MinValue;
         A34FETOTTpoMoneda = "";
         A5FEIDDocSerie = "";
         A15FEEMIRznSoc = "";
         A2FEFechaAlta = DateTime.MinValue;
         AV11fecha = DateTime.MinValue;
         AV32NomCFE = "";
         AV34tipoDoc = "";
         // Same layout for cursor 1, the rejected documents.
         P009F3_A1EmpresaId = new long[1] ;
         P009F3_A310FEFacturaEsExterna = new short[1] ;
         P009F3_n310FEFacturaEsExterna = new bool[] {false} ;
         P009F3_A232FEEstadoEntreEmpresas = new string[] {""} ;
         P009F3_n232FEEstadoEntreEmpresas = new bool[] {false} ;
         P009F3_A7FEIDDocFchEmis = new DateTime[] {DateTime.MinValue} ;
         P009F3_n7FEIDDocFchEmis = new bool[] {false} ;
         P009F3_A34FETOTTpoMoneda = new string[] {""} ;
         P009F3_n34FETOTTpoMoneda = new bool[] {false} ;
         P009F3_A35FETOTTpoCambio = new decimal[1] ;
         P009F3_n35FETOTTpoCambio = new bool[] {false} ;
         P009F3_A4FEIDDocTipoCFE = new short[1] ;
         P009F3_n4FEIDDocTipoCFE = new bool[] {false} ;
         P009F3_A45FETOTMntIVATasaMin = new decimal[1] ;
         P009F3_n45FETOTMntIVATasaMin = new bool[] {false} ;
         P009F3_A46FETOTMntIVATasaBasica = new decimal[1] ;
         P009F3_n46FETOTMntIVATasaBasica = new bool[] {false} ;
         P009F3_A36FETOTMntNoGrv = new decimal[1] ;
         P009F3_n36FETOTMntNoGrv = new bool[] {false} ;
         P009F3_A37FETOTMntExpoyAsim = new decimal[1] ;
         P009F3_n37FETOTMntExpoyAsim = new bool[] {false} ;
         P009F3_A38FETOTMntImpuestoPerc = new decimal[1] ;
         P009F3_n38FETOTMntImpuestoPerc = new bool[] {false} ;
         P009F3_A39FETOTMntIVaenSusp = new decimal[1] ;
         P009F3_n39FETOTMntIVaenSusp = new bool[] {false} ;
         P009F3_A40FETOTMntNetoIvaTasaMin = new decimal[1] ;
         P009F3_n40FETOTMntNetoIvaTasaMin = new bool[] {false} ;
         P009F3_A41FETOTMntNetoIVATasaBasica = new decimal[1] ;
         P009F3_n41FETOTMntNetoIVATasaBasica = new bool[] {false} ;
         P009F3_A42FETOTMntNetoIVAOtra = new decimal[1] ;
         P009F3_n42FETOTMntNetoIVAOtra = new bool[] {false} ;
         P009F3_A47FETOTMntIVAOtra = new decimal[1] ;
         P009F3_n47FETOTMntIVAOtra = new bool[] {false} ;
         P009F3_A48FETOTMntTotal = new decimal[1] ;
         P009F3_n48FETOTMntTotal = new bool[] {false} ;
         P009F3_A49FETOTMntTotRetenido = new decimal[1] ;
         P009F3_n49FETOTMntTotRetenido = new bool[] {false} ;
         P009F3_A433FETOTMntTotCredFisc = new decimal[1] ;
         P009F3_n433FETOTMntTotCredFisc = new bool[] {false} ;
         P009F3_A54FETOTMontoNF = new decimal[1] ;
         P009F3_n54FETOTMontoNF = new bool[] {false} ;
         P009F3_A55FETOTMntPagar = new decimal[1] ;
         P009F3_n55FETOTMntPagar = new bool[] {false} ;
         P009F3_A5FEIDDocSerie = new string[] {""} ;
         P009F3_n5FEIDDocSerie = new bool[] {false} ;
         P009F3_A6FEIDDocNro = new int[1] ;
         P009F3_n6FEIDDocNro = new bool[] {false} ;
         P009F3_A14FEEMIRUCEmisor = new long[1] ;
         P009F3_n14FEEMIRUCEmisor = new bool[] {false} ;
         P009F3_A15FEEMIRznSoc = new string[] {""} ;
         P009F3_n15FEEMIRznSoc = new bool[] {false} ;
         P009F3_A2FEFechaAlta = new DateTime[] {DateTime.MinValue} ;
         P009F3_A3FECabId = new long[1] ;
         // Same layout for cursor 2, the pending documents.
         P009F4_A1EmpresaId = new long[1] ;
         P009F4_A310FEFacturaEsExterna = new short[1] ;
         P009F4_n310FEFacturaEsExterna = new bool[] {false} ;
         P009F4_A232FEEstadoEntreEmpresas = new string[] {""} ;
         P009F4_n232FEEstadoEntreEmpresas = new bool[] {false} ;
         P009F4_A7FEIDDocFchEmis = new DateTime[] {DateTime.MinValue} ;
         P009F4_n7FEIDDocFchEmis = new bool[] {false} ;
         P009F4_A34FETOTTpoMoneda = new string[] {""} ;
         P009F4_n34FETOTTpoMoneda = new bool[] {false} ;
         P009F4_A35FETOTTpoCambio = new decimal[1] ;
         P009F4_n35FETOTTpoCambio = new bool[] {false} ;
         P009F4_A4FEIDDocTipoCFE = new short[1] ;
         P009F4_n4FEIDDocTipoCFE = new bool[] {false} ;
         P009F4_A45FETOTMntIVATasaMin = new decimal[1] ;
         P009F4_n45FETOTMntIVATasaMin = new bool[] {false} ;
         P009F4_A46FETOTMntIVATasaBasica = new decimal[1] ;
         P009F4_n46FETOTMntIVATasaBasica = new bool[] {false} ;
         P009F4_A36FETOTMntNoGrv = new decimal[1] ;
         P009F4_n36FETOTMntNoGrv = new bool[] {false} ;
         P009F4_A37FETOTMntExpoyAsim = new decimal[1] ;
         P009F4_n37FETOTMntExpoyAsim = new bool[] {false} ;
         P009F4_A38FETOTMntImpuestoPerc = new decimal[1] ;
         P009F4_n38FETOTMntImpuestoPerc = new bool[] {false} ;
         P009F4_A39FETOTMntIVaenSusp = new decimal[1] ;
         P009F4_n39FETOTMntIVaenSusp = new bool[] {false} ;
         P009F4_A40FETOTMntNetoIvaTasaMin = new decimal[1] ;
         P009F4_n40FETOTMntNetoIvaTasaMin = new bool[] {false} ;
         P009F4_A41FETOTMntNetoIVATasaBasica = new decimal[1] ;
         P009F4_n41FETOTMntNetoIVATasaBasica = new bool[] {false} ;
         P009F4_A42FETOTMntNetoIVAOtra = new decimal[1] ;
         P009F4_n42FETOTMntNetoIVAOtra = new bool[] {false} ;
         P009F4_A47FETOTMntIVAOtra = new decimal[1] ;
         P009F4_n47FETOTMntIVAOtra = new bool[] {false} ;
         P009F4_A48FETOTMntTotal = new decimal[1] ;
         P009F4_n48FETOTMntTotal = new bool[] {false} ;
         P009F4_A49FETOTMntTotRetenido = new decimal[1] ;
         P009F4_n49FETOTMntTotRetenido = new bool[] {false} ;
         P009F4_A433FETOTMntTotCredFisc = new decimal[1] ;
         P009F4_n433FETOTMntTotCredFisc = new bool[] {false} ;
         P009F4_A54FETOTMontoNF = new decimal[1] ;
         P009F4_n54FETOTMontoNF = new bool[] {false} ;
         P009F4_A55FETOTMntPagar = new decimal[1] ;
         P009F4_n55FETOTMntPagar = new bool[] {false} ;
         P009F4_A5FEIDDocSerie = new string[] {""} ;
         P009F4_n5FEIDDocSerie = new bool[] {false} ;
         P009F4_A6FEIDDocNro = new int[1] ;
         P009F4_n6FEIDDocNro = new bool[] {false} ;
         P009F4_A14FEEMIRUCEmisor = new long[1] ;
         P009F4_n14FEEMIRUCEmisor = new bool[] {false} ;
         P009F4_A15FEEMIRznSoc = new string[] {""} ;
         P009F4_n15FEEMIRznSoc = new bool[] {false} ;
         P009F4_A2FEFechaAlta = new DateTime[] {DateTime.MinValue} ;
         P009F4_A3FECabId = new long[1] ;
         // Cursor 3 has only two buffers, the code and the name, and no null flags.
         P009F5_A429TipoCFE = new short[1] ;
         P009F5_A430TipoCFENombre = new string[] {""} ;
         A430TipoCFENombre = "";
         // The helper instance supplies the cursor definitions and the row mapping. The array of
         // arrays gives one buffer list per cursor, in cursor number order 0 to 3, which is the
         // number passed to execute, getStatus and readNext.
         pr_default = new GeneXus.Data.NTier.DataStoreProvider(context, new liquidacionimpuestos_externas__default(),
            new Object[][] {
                new Object[] {
               P009F2_A1EmpresaId, P009F2_A310FEFacturaEsExterna, P009F2_n310FEFacturaEsExterna, P009F2_A232FEEstadoEntreEmpresas, P009F2_n232FEEstadoEntreEmpresas, P009F2_A7FEIDDocFchEmis, P009F2_n7FEIDDocFchEmis, P009F2_A34FETOTTpoMoneda, P009F2_n34FETOTTpoMoneda, P009F2_A35FETOTTpoCambio,
               P009F2_n35FETOTTpoCambio, P009F2_A4FEIDDocTipoCFE, P009F2_n4FEIDDocTipoCFE, P009F2_A45FETOTMntIVATasaMin, P009F2_n45FETOTMntIVATasaMin, P009F2_A46FETOTMntIVATasaBasica, P009F2_n46FETOTMntIVATasaBasica, P009F2_A36FETOTMntNoGrv, P009F2_n36FETOTMntNoGrv, P009F2_A37FETOTMntExpoyAsim,
               P009F2_n37FETOTMntExpoyAsim, P009F2_A38FETOTMntImpuestoPerc, P009F2_n38FETOTMntImpuestoPerc, P009F2_A39FETOTMntIVaenSusp, P009F2_n39FETOTMntIVaenSusp, P009F2_A40FETOTMntNetoIvaTasaMin, P009F2_n40FETOTMntNetoIvaTasaMin, P009F2_A41FETOTMntNetoIVATasaBasica, P009F2_n41FETOTMntNetoIVATasaBasica, P009F2_A42FETOTMntNetoIVAOtra,
               P009F2_n42FETOTMntNetoIVAOtra, P009F2_A47FETOTMntIVAOtra, P009F2_n47FETOTMntIVAOtra, P009F2_A48FETOTMntTotal, P009F2_n48FETOTMntTotal, P009F2_A49FETOTMntTotRetenido, P009F2_n49FETOTMntTotRetenido, P009F2_A433FETOTMntTotCredFisc, P009F2_n433FETOTMntTotCredFisc, P009F2_A54FETOTMontoNF,
               P009F2_n54FETOTMontoNF, P009F2_A55FETOTMntPagar, P009F2_n55FETOTMntPagar, P009F2_A5FEIDDocSerie, P009F2_n5FEIDDocSerie, P009F2_A6FEIDDocNro, P009F2_n6FEIDDocNro, P009F2_A14FEEMIRUCEmisor, P009F2_n14FEEMIRUCEmisor, P009F2_A15FEEMIRznSoc,
               P009F2_n15FEEMIRznSoc, P009F2_A2FEFechaAlta, P009F2_A3FECabId
               }
               , new Object[] {
               P009F3_A1EmpresaId, P009F3_A310FEFacturaEsExterna, P009F3_n310FEFacturaEsExterna, P009F3_A232FEEstadoEntreEmpresas, P009F3_n232FEEstadoEntreEmpresas, P009F3_A7FEIDDocFchEmis, P009F3_n7FEIDDocFchEmis, P009F3_A34FETOTTpoMoneda, P009F3_n34FETOTTpoMoneda, P009F3_A35FETOTTpoCambio,
               P009F3_n35FETOTTpoCambio, P009F3_A4FEIDDocTipoCFE, P009F3_n4FEIDDocTipoCFE, P009F3_A45FETOTMntIVATasaMin, P009F3_n45FETOTMntIVATasaMin, P009F3_A46FETOTMntIVATasaBasica, P009F3_n46FETOTMntIVATasaBasica, P009F3_A36FETOTMntNoGrv, P009F3_n36FETOTMntNoGrv, P009F3_A37FETOTMntExpoyAsim,
               P009F3_n37FETOTMntExpoyAsim, P009F3_A38FETOTMntImpuestoPerc, P009F3_n38FETOTMntImpuestoPerc, P009F3_A39FETOTMntIVaenSusp, P009F3_n39FETOTMntIVaenSusp, P009F3_A40FETOTMntNetoIvaTasaMin, P009F3_n40FETOTMntNetoIvaTasaMin, P009F3_A41FETOTMntNetoIVATasaBasica, P009F3_n41FETOTMntNetoIVATasaBasica, P009F3_A42FETOTMntNetoIVAOtra,
               P009F3_n42FETOTMntNetoIVAOtra, P009F3_A47FETOTMntIVAOtra, P009F3_n47FETOTMntIVAOtra, P009F3_A48FETOTMntTotal, P009F3_n48FETOTMntTotal, P009F3_A49FETOTMntTotRetenido, P009F3_n49FETOTMntTotRetenido, P009F3_A433FETOTMntTotCredFisc, P009F3_n433FETOTMntTotCredFisc, P009F3_A54FETOTMontoNF,
               P009F3_n54FETOTMontoNF, P009F3_A55FETOTMntPagar, P009F3_n55FETOTMntPagar, P009F3_A5FEIDDocSerie, P009F3_n5FEIDDocSerie, P009F3_A6FEIDDocNro, P009F3_n6FEIDDocNro, P009F3_A14FEEMIRUCEmisor, P009F3_n14FEEMIRUCEmisor, P009F3_A15FEEMIRznSoc,
               P009F3_n15FEEMIRznSoc, P009F3_A2FEFechaAlta, P009F3_A3FECabId
               }
               , new Object[] {
               P009F4_A1EmpresaId, P009F4_A310FEFacturaEsExterna, P009F4_n310FEFacturaEsExterna, P009F4_A232FEEstadoEntreEmpresas, P009F4_n232FEEstadoEntreEmpresas, P009F4_A7FEIDDocFchEmis, P009F4_n7FEIDDocFchEmis, P009F4_A34FETOTTpoMoneda, P009F4_n34FETOTTpoMoneda, P009F4_A35FETOTTpoCambio,
               P009F4_n35FETOTTpoCambio, P009F4_A4FEIDDocTipoCFE, P009F4_n4FEIDDocTipoCFE, P009F4_A45FETOTMntIVATasaMin, P009F4_n45FETOTMntIVATasaMin, P009F4_A46FETOTMntIVATasaBasica, P009F4_n46FETOTMntIVATasaBasica, P009F4_A36FETOTMntNoGrv, P009F4_n36FETOTMntNoGrv, P009F4_A37FETOTMntExpoyAsim,
               P009F4_n37FETOTMntExpoyAsim, P009F4_A38FETOTMntImpuestoPerc, P009F4_n38FETOTMntImpuestoPerc, P009F4_A39FETOTMntIVaenSusp, P009F4_n39FETOTMntIVaenSusp, P009F4_A40FETOTMntNetoIvaTasaMin, P009F4_n40FETOTMntNetoIvaTasaMin, P009F4_A41FETOTMntNetoIVATasaBasica, P009F4_n41FETOTMntNetoIVATasaBasica, P009F4_A42FETOTMntNetoIVAOtra,
               P009F4_n42FETOTMntNetoIVAOtra, P009F4_A47FETOTMntIVAOtra, P009F4_n47FETOTMntIVAOtra, P009F4_A48FETOTMntTotal, P009F4_n48FETOTMntTotal, P009F4_A49FETOTMntTotRetenido, P009F4_n49FETOTMntTotRetenido, P009F4_A433FETOTMntTotCredFisc, P009F4_n433FETOTMntTotCredFisc, P009F4_A54FETOTMontoNF,
               P009F4_n54FETOTMontoNF, P009F4_A55FETOTMntPagar, P009F4_n55FETOTMntPagar, P009F4_A5FEIDDocSerie, P009F4_n5FEIDDocSerie, P009F4_A6FEIDDocNro, P009F4_n6FEIDDocNro, P009F4_A14FEEMIRUCEmisor, P009F4_n14FEEMIRUCEmisor, P009F4_A15FEEMIRznSoc,
               P009F4_n15FEEMIRznSoc, P009F4_A2FEFechaAlta, P009F4_A3FECabId
               }
               , new Object[] {
               P009F5_A429TipoCFE, P009F5_A430TipoCFENombre
               }
            }
         );
         // The program name passed to prcdebugfile on every call. It is assigned twice with the
         // same value.
         AV40Pgmname = "LiquidacionImpuestos_Externas";
         /* GeneXus formulas. */
         AV40Pgmname = "LiquidacionImpuestos_Externas";
         // Clears the context's error code before the run starts.
         context.Gx_err = 0;
      }

      private short A310FEFacturaEsExterna ;
      private short A4FEIDDocTipoCFE ;
      /// <summary>
      /// Input to BUSCACFE, copied from the current row's type code just before the call.
      /// </summary>
      private short AV36FEIDDocTipoCFE ;
      private short A429TipoCFE ;
      /// <summary>
      /// Current spreadsheet row. It starts at 2 for the heading row, grows by 1 for each document
      /// and by 2 between sections.
      /// </summary>
      private int AV30fila ;
      private int A6FEIDDocNro ;
      /// <summary>
      /// Company filter, bound as the first parameter of cursors 0 to 2.
      /// </summary>
      private long AV37EmpresaId ;
      private long A1EmpresaId ;
      private long A14FEEMIRUCEmisor ;
      private long A3FECabId ;
      /// <summary>
      /// Running totals. Each is the sum of amount times factor over the rows of all three
      /// sections.
      /// </summary>
      private decimal AV18FETOTMntIVATasaMin ;
      private decimal AV17FETOTMntIVATasaBasica ;
      private decimal AV22FETOTMntNoGrv ;
      private decimal AV13FETOTMntExpoyAsim ;
      private decimal AV14FETOTMntImpuestoPerc ;
      private decimal AV15FETOTMntIVaenSusp ;
      private decimal AV21FETOTMntNetoIvaTasaMin ;
      private decimal AV20FETOTMntNetoIVATasaBasica ;
      private decimal AV19FETOTMntNetoIVAOtra ;
      private decimal AV16FETOTMntIVAOtra ;
      private decimal AV24FETOTMntTotal ;
      private decimal AV26FETOTMntTotRetenido ;
      private decimal AV27FETOTMontoNF ;
      private decimal AV23FETOTMntPagar ;
      /// <summary>
      /// Row values copied from the cursor buffers and replaced on each fetch.
      /// </summary>
      private decimal A35FETOTTpoCambio ;
      private decimal A45FETOTMntIVATasaMin ;
      private decimal A46FETOTMntIVATasaBasica ;
      private decimal A36FETOTMntNoGrv ;
      private decimal A37FETOTMntExpoyAsim ;
      private decimal A38FETOTMntImpuestoPerc ;
      private decimal A39FETOTMntIVaenSusp ;
      private decimal A40FETOTMntNetoIvaTasaMin ;
      private decimal A41FETOTMntNetoIVATasaBasica ;
      private decimal A42FETOTMntNetoIVAOtra ;
      private decimal A47FETOTMntIVAOtra ;
      private decimal A48FETOTMntTotal ;
      private decimal A49FETOTMntTotRetenido ;
      private decimal A433FETOTMntTotCredFisc ;
      private decimal A54FETOTMontoNF ;
      private decimal A55FETOTMntPagar ;
      /// <summary>
      /// Per-row multiplier: 1 or the exchange rate, which the document type then keeps, negates or
      /// sets to 0.
      /// </summary>
      private decimal AV9factor ;
      private decimal AV25FETOTMntTotCredFisc ;
      /// <summary>
      /// Workbook path. It is cleared on an Excel error and returned to the caller.
      /// </summary>
      private string AV31Filename ;
      /// <summary>
      /// Excel error description returned to the caller. It is empty when no error was recorded.
      /// </summary>
      private string AV8ErrorMessage ;
      private string AV40Pgmname ;
      private string scmdbuf ;
      private string A232FEEstadoEntreEmpresas ;
      private string AV32NomCFE ;
      private string AV34tipoDoc ;
      /// <summary>
      /// Scratch date used to pass each period bound to its header cell.
      /// </summary>
      private DateTime GXt_dtime1 ;
      private DateTime AV12FecIni ;
      private DateTime AV10FecFin ;
      /// <summary>
      /// Date-only period bounds, bound as the second and third parameters of cursors 0 to 2.
      /// </summary>
      private DateTime AV29fi ;
      private DateTime AV28Ff ;
      private DateTime A7FEIDDocFchEmis ;
      private DateTime A2FEFechaAlta ;
      private DateTime AV11fecha ;
      /// <summary>
      /// Early-exit flag. It is set by CAPTURAERROR and tested after each routine call.
      /// </summary>
      private bool returnInSub ;
      /// <summary>
      /// Null flags paired with the A-prefixed fields, copied from the cursor buffers on each
      /// fetch.
      /// </summary>
      private bool n310FEFacturaEsExterna ;
      private bool n232FEEstadoEntreEmpresas ;
      private bool n7FEIDDocFchEmis ;
      private bool n34FETOTTpoMoneda ;
      private bool n35FETOTTpoCambio ;
      private bool n4FEIDDocTipoCFE ;
      private bool n45FETOTMntIVATasaMin ;
      private bool n46FETOTMntIVATasaBasica ;
      private bool n36FETOTMntNoGrv ;
      private bool n37FETOTMntExpoyAsim ;
      private bool n38FETOTMntImpuestoPerc ;
      private bool n39FETOTMntIVaenSusp ;
      private bool n40FETOTMntNetoIvaTasaMin ;
      private bool n41FETOTMntNetoIVATasaBasica ;
      private bool n42FETOTMntNetoIVAOtra ;
      private bool n47FETOTMntIVAOtra ;
      private bool n48FETOTMntTotal ;
      private bool n49FETOTMntTotRetenido ;
      private bool n433FETOTMntTotCredFisc ;
      private bool n54FETOTMontoNF ;
      private bool n55FETOTMntPagar ;
      private bool n5FEIDDocSerie ;
      private bool n6FEIDDocNro ;
      private bool n14FEEMIRUCEmisor ;
      private bool n15FEEMIRznSoc ;
      private string A34FETOTTpoMoneda ;
      private string A5FEIDDocSerie ;
      private string A15FEEMIRznSoc ;
      private string A430TipoCFENombre ;
      /// <summary>
      /// Data store handles obtained from the context by name in both constructors.
      /// </summary>
      private GeneXus.Data.IGxDataStore dsCouldAPP ;
      private GeneXus.Data.IGxDataStore dsDefault ;
      private long aP0_EmpresaId ;
      private DateTime aP1_FecIni ;
      private DateTime aP2_FecFin ;
      private string aP3_Filename ;
      /// <summary>
      /// Data store provider for the four cursors, created in initialize with this class's buffers.
      /// </summary>
      private IDataStoreProvider pr_default ;
      /// <summary>
      /// One-element buffers for cursor 0. Each fetch overwrites element 0.
      /// </summary>
      private long[] P009F2_A1EmpresaId ;
      private short[] P009F2_A310FEFacturaEsExterna ;
      private bool[] P009F2_n310FEFacturaEsExterna ;
      private string[] P009F2_A232FEEstadoEntreEmpresas ;
      private bool[] P009F2_n232FEEstadoEntreEmpresas ;
      private DateTime[] P009F2_A7FEIDDocFchEmis ;
      private bool[] P009F2_n7FEIDDocFchEmis ;
      private string[] P009F2_A34FETOTTpoMoneda ;
      private bool[] P009F2_n34FETOTTpoMoneda ;
      private decimal[] P009F2_A35FETOTTpoCambio ;
      private bool[] P009F2_n35FETOTTpoCambio ;
      private short[] P009F2_A4FEIDDocTipoCFE ;
      private bool[] P009F2_n4FEIDDocTipoCFE ;
      private decimal[] P009F2_A45FETOTMntIVATasaMin ;
      private bool[] P009F2_n45FETOTMntIVATasaMin ;
      private decimal[] P009F2_A46FETOTMntIVATasaBasica ;
      private bool[] P009F2_n46FETOTMntIVATasaBasica ;
      private decimal[] P009F2_A36FETOTMntNoGrv ;
      private bool[] P009F2_n36FETOTMntNoGrv ;
      private decimal[] P009F2_A37FETOTMntExpoyAsim ;
      private bool[] P009F2_n37FETOTMntExpoyAsim ;
      private decimal[] P009F2_A38FETOTMntImpuestoPerc ;
      private bool[] P009F2_n38FETOTMntImpuestoPerc ;
      private decimal[] P009F2_A39FETOTMntIVaenSusp ;
      private bool[] P009F2_n39FETOTMntIVaenSusp ;
      private decimal[] P009F2_A40FETOTMntNetoIvaTasaMin ;
      private bool[] P009F2_n40FETOTMntNetoIvaTasaMin ;
      private decimal[] P009F2_A41FETOTMntNetoIVATasaBasica ;
      private bool[] P009F2_n41FETOTMntNetoIVATasaBasica ;
      private decimal[] P009F2_A42FETOTMntNetoIVAOtra ;
      private bool[] P009F2_n42FETOTMntNetoIVAOtra ;
      private decimal[] P009F2_A47FETOTMntIVAOtra ;
      private bool[] P009F2_n47FETOTMntIVAOtra ;
      private decimal[] P009F2_A48FETOTMntTotal ;
      private bool[] P009F2_n48FETOTMntTotal ;
      private decimal[] P009F2_A49FETOTMntTotRetenido ;
      private bool[] P009F2_n49FETOTMntTotRetenido ;
      private decimal[] P009F2_A433FETOTMntTotCredFisc ;
      private bool[] P009F2_n433FETOTMntTotCredFisc ;
      private decimal[] P009F2_A54FETOTMontoNF ;
      private bool[] P009F2_n54FETOTMontoNF ;
      private decimal[] P009F2_A55FETOTMntPagar ;
      private bool[] P009F2_n55FETOTMntPagar ;
      private string[] P009F2_A5FEIDDocSerie ;
      private bool[] P009F2_n5FEIDDocSerie ;
      private int[] P009F2_A6FEIDDocNro ;
      private bool[] P009F2_n6FEIDDocNro ;
      private long[] P009F2_A14FEEMIRUCEmisor ;
      private bool[] P009F2_n14FEEMIRUCEmisor ;
      private string[] P009F2_A15FEEMIRznSoc ;
      private bool[] P009F2_n15FEEMIRznSoc ;
      private DateTime[] P009F2_A2FEFechaAlta ;
      private long[] P009F2_A3FECabId ;
      /// <summary>
      /// One-element buffers for cursor 1, filled the same way.
      /// </summary>
      private long[] P009F3_A1EmpresaId ;
      private short[] P009F3_A310FEFacturaEsExterna ;
      private bool[] P009F3_n310FEFacturaEsExterna ;
      private string[] P009F3_A232FEEstadoEntreEmpresas ;
      private bool[] P009F3_n232FEEstadoEntreEmpresas ;
      private DateTime[] P009F3_A7FEIDDocFchEmis ;
      private bool[] P009F3_n7FEIDDocFchEmis ;
      private string[] P009F3_A34FETOTTpoMoneda ;
      private bool[] P009F3_n34FETOTTpoMoneda ;
      private decimal[] P009F3_A35FETOTTpoCambio ;
      private bool[] P009F3_n35FETOTTpoCambio ;
      private short[] P009F3_A4FEIDDocTipoCFE ;
      private bool[] P009F3_n4FEIDDocTipoCFE ;
      private decimal[] P009F3_A45FETOTMntIVATasaMin ;
      private bool[] P009F3_n45FETOTMntIVATasaMin ;
      private decimal[] P009F3_A46FETOTMntIVATasaBasica ;
      private bool[] P009F3_n46FETOTMntIVATasaBasica ;
      private decimal[] P009F3_A36FETOTMntNoGrv ;
      private bool[] P009F3_n36FETOTMntNoGrv ;
      private decimal[] P009F3_A37FETOTMntExpoyAsim ;
      private bool[] P009F3_n37FETOTMntExpoyAsim ;
      private decimal[] P009F3_A38FETOTMntImpuestoPerc ;
      private bool[] P009F3_n38FETOTMntImpuestoPerc ;
      private decimal[] P009F3_A39FETOTMntIVaenSusp ;
      private bool[] P009F3_n39FETOTMntIVaenSusp ;
      private decimal[] P009F3_A40FETOTMntNetoIvaTasaMin ;
      private bool[] P009F3_n40FETOTMntNetoIvaTasaMin ;
      private decimal[] P009F3_A41FETOTMntNetoIVATasaBasica ;
      private bool[] P009F3_n41FETOTMntNetoIVATasaBasica ;
      private decimal[] P009F3_A42FETOTMntNetoIVAOtra ;
      private bool[] P009F3_n42FETOTMntNetoIVAOtra ;
      private decimal[] P009F3_A47FETOTMntIVAOtra ;
      private bool[] P009F3_n47FETOTMntIVAOtra ;
      private decimal[] P009F3_A48FETOTMntTotal ;
      private bool[] P009F3_n48FETOTMntTotal ;
      private decimal[] P009F3_A49FETOTMntTotRetenido ;
      private bool[] P009F3_n49FETOTMntTotRetenido ;
      private decimal[] P009F3_A433FETOTMntTotCredFisc ;
      private bool[] P009F3_n433FETOTMntTotCredFisc ;
      private decimal[] P009F3_A54FETOTMontoNF ;
      private bool[] P009F3_n54FETOTMontoNF ;
      private decimal[] P009F3_A55FETOTMntPagar ;
      private bool[] P009F3_n55FETOTMntPagar ;
      private string[] P009F3_A5FEIDDocSerie ;
      private bool[] P009F3_n5FEIDDocSerie ;
      private int[] P009F3_A6FEIDDocNro ;
      private bool[] P009F3_n6FEIDDocNro ;
      private long[] P009F3_A14FEEMIRUCEmisor ;
      private bool[] P009F3_n14FEEMIRUCEmisor ;
      private string[] P009F3_A15FEEMIRznSoc ;
      private bool[] P009F3_n15FEEMIRznSoc ;
      private DateTime[] P009F3_A2FEFechaAlta ;
      private long[] P009F3_A3FECabId ;
      /// <summary>
      /// One-element buffers for cursor 2, filled the same way.
      /// </summary>
      private long[] P009F4_A1EmpresaId ;
      private short[] P009F4_A310FEFacturaEsExterna ;
      private bool[] P009F4_n310FEFacturaEsExterna ;
      private string[] P009F4_A232FEEstadoEntreEmpresas ;
      private bool[] P009F4_n232FEEstadoEntreEmpresas ;
      private DateTime[] P009F4_A7FEIDDocFchEmis ;
      private bool[] P009F4_n7FEIDDocFchEmis ;
      private string[] P009F4_A34FETOTTpoMoneda ;
      private bool[] P009F4_n34FETOTTpoMoneda ;
      private decimal[] P009F4_A35FETOTTpoCambio ;
      private bool[] P009F4_n35FETOTTpoCambio ;
      private short[] P009F4_A4FEIDDocTipoCFE ;
      private bool[] P009F4_n4FEIDDocTipoCFE ;
      private decimal[] P009F4_A45FETOTMntIVATasaMin ;
      private bool[] P009F4_n45FETOTMntIVATasaMin ;
      private decimal[] P009F4_A46FETOTMntIVATasaBasica ;
      private bool[] P009F4_n46FETOTMntIVATasaBasica ;
      private decimal[] P009F4_A36FETOTMntNoGrv ;
      private bool[] P009F4_n36FETOTMntNoGrv ;
      private decimal[] P009F4_A37FETOTMntExpoyAsim ;
      private bool[] P009F4_n37FETOTMntExpoyAsim ;
      private decimal[] P009F4_A38FETOTMntImpuestoPerc ;
      private bool[] P009F4_n38FETOTMntImpuestoPerc ;
      private decimal[] P009F4_A39FETOTMntIVaenSusp ;
      private bool[] P009F4_n39FETOTMntIVaenSusp ;
      private decimal[] P009F4_A40FETOTMntNetoIvaTasaMin ;
      private bool[] P009F4_n40FETOTMntNetoIvaTasaMin ;
      private decimal[] P009F4_A41FETOTMntNetoIVATasaBasica ;
      private bool[] P009F4_n41FETOTMntNetoIVATasaBasica ;
      private decimal[] P009F4_A42FETOTMntNetoIVAOtra ;
      private bool[] P009F4_n42FETOTMntNetoIVAOtra ;
      private decimal[] P009F4_A47FETOTMntIVAOtra ;
      private bool[] P009F4_n47FETOTMntIVAOtra ;
      private decimal[] P009F4_A48FETOTMntTotal ;
      private bool[] P009F4_n48FETOTMntTotal ;
      private decimal[] P009F4_A49FETOTMntTotRetenido ;
      private bool[] P009F4_n49FETOTMntTotRetenido ;
      private decimal[] P009F4_A433FETOTMntTotCredFisc ;
      private bool[] P009F4_n433FETOTMntTotCredFisc ;
      private decimal[] P009F4_A54FETOTMontoNF ;
      private bool[] P009F4_n54FETOTMontoNF ;
      private decimal[] P009F4_A55FETOTMntPagar ;
      private bool[] P009F4_n55FETOTMntPagar ;
      private string[] P009F4_A5FEIDDocSerie ;
      private bool[] P009F4_n5FEIDDocSerie ;
      private int[] P009F4_A6FEIDDocNro ;
      private bool[] P009F4_n6FEIDDocNro ;
      private long[] P009F4_A14FEEMIRUCEmisor ;
      private bool[] P009F4_n14FEEMIRUCEmisor ;
      private string[] P009F4_A15FEEMIRznSoc ;
      private bool[] P009F4_n15FEEMIRznSoc ;
      private DateTime[] P009F4_A2FEFechaAlta ;
      private long[] P009F4_A3FECabId ;
      /// <summary>
      /// Buffers for the cursor 3 lookup in TipoCFE.
      /// </summary>
      private short[] P009F5_A429TipoCFE ;
      private string[] P009F5_A430TipoCFENombre ;
      private string aP4_ErrorMessage ;
      /// <summary>
      /// Excel document object created in initialize and opened, cleared, filled, saved and closed
      /// by executePrivate.
      /// </summary>
      private GeneXus.Office.ExcelDocumentI AV35XLS ;
   }

   /// <summary>
   /// Supplies the four cursor definitions and copies each fetched row into the buffers registered
   /// in initialize, so each column's position here must stay in step with the buffer lists there.
   /// </summary>
   public class liquidacionimpuestos_externas__default : GeneXus.Data.NTier.DataStoreHelperBase, GeneXus.Data.NTier.IDataStoreHelper
   {
      /// <summary>
      /// Builds one ForEachCursor per definition, in the order 0 to 3 that the procedure uses as
      /// cursor numbers.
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
         // Created lazily on first use; later calls reuse the existing array.
         if ( def == null )
         {
            Object[] prmP009F2;
            // Parameters for cursors 0 to 2: the company id as Int64 of length 12, then the two
            // bounds as Date. The order matches the arrays passed to pr_default.execute in
            // executePrivate.
            prmP009F2 = new Object[] {
            new ParDef("AV37EmpresaId",GXType.Int64,12,0) ,
            new ParDef("AV29fi",GXType.Date,8,0) ,
            new ParDef("AV28Ff",GXType.Date,8,0)
            };
            Object[] prmP009F3;
            prmP009F3 = new Object[] {
            new ParDef("AV37EmpresaId",GXType.Int64,12,0) ,
            new ParDef("AV29fi",GXType.Date,8,0) ,
            new ParDef("AV28Ff",GXType.Date,8,0)
            };
            Object[] prmP009F4;
            prmP009F4 = new Object[] {
            new ParDef("AV37EmpresaId",GXType.Int64,12,0) ,
            new ParDef("AV29fi",GXType.Date,8,0) ,
            new ParDef("AV28Ff",GXType.Date,8,0)
            };
            Object[] prmP009F5;
            // The single parameter of cursor 3 is the document type code as Int16.
            prmP009F5 = new Object[] {
            new ParDef("AV36FEIDDocTipoCFE",GXType.Int16,4,0)
            };
            // Cursors 0 to 2 use the same SELECT, filter FEFacturaEsExterna = 1 and order by issue
            // date; they differ only in the FEEstadoEntreEmpresas value: 'Aceptado', 'Rechazado'
            // or 'Pendiente'. WITH (NOLOCK) reads without taking shared locks, so rows changed by
            // uncommitted transactions can appear. Cursor 3 reads TipoCFE by code.
            def = new CursorDef[] {
                new CursorDef("P009F2", "SELECT EmpresaId, FEFacturaEsExterna, FEEstadoEntreEmpresas, FEIDDocFchEmis, FETOTTpoMoneda, FETOTTpoCambio, FEIDDocTipoCFE, FETOTMntIVATasaMin, FETOTMntIVATasaBasica, FETOTMntNoGrv, FETOTMntExpoyAsim, FETOTMntImpuestoPerc, FETOTMntIVaenSusp, FETOTMntNetoIvaTasaMin, FETOTMntNetoIVATasaBasica, FETOTMntNetoIVAOtra, FETOTMntIVAOtra, FETOTMntTotal, FETOTMntTotRetenido, FETOTMntTotCredFisc, FETOTMontoNF, FETOTMntPagar, FEIDDocSerie, FEIDDocNro, FEEMIRUCEmisor, FEEMIRznSoc, FEFechaAlta, FECabId FROM FECab WITH (NOLOCK) WHERE (EmpresaId = :AV37EmpresaId) AND (FEIDDocFchEmis >= :AV29fi) AND (FEIDDocFchEmis <= :AV28Ff) AND (FEFacturaEsExterna = 1) AND (FEEstadoEntreEmpresas = 'Aceptado') ORDER BY FEIDDocFchEmis ",true, GxErrorMask.GX_NOMASK, false, this,prmP009F2,100, GxCacheFrequency.OFF ,true,false )
               ,new CursorDef("P009F3", "SELECT EmpresaId, FEFacturaEsExterna, FEEstadoEntreEmpresas, FEIDDocFchEmis, FETOTTpoMoneda, FETOTTpoCambio, FEIDDocTipoCFE, FETOTMntIVATasaMin, FETOTMntIVATasaBasica, FETOTMntNoGrv, FETOTMntExpoyAsim, FETOTMntImpuestoPerc, FETOTMntIVaenSusp, FETOTMntNetoIvaTasaMin, FETOTMntNetoIVATasaBasica, FETOTMntNetoIVAOtra, FETOTMntIVAOtra, FETOTMntTotal, FETOTMntTotRetenido, FETOTMntTotCredFisc, FETOTMontoNF, FETOTMntPagar, FEIDDocSerie, FEIDDocNro, FEEMIRUCEmisor, FEEMIRznSoc, FEFechaAlta, FECabId FROM FECab WITH (NOLOCK) WHERE (EmpresaId = :AV37EmpresaId) AND (FEIDDocFchEmis >= :AV29fi) AND (FEIDDocFchEmis <= :AV28Ff) AND (FEFacturaEsExterna = 1) AND (FEEstadoEntreEmpresas = 'Rechazado') ORDER BY FEIDDocFchEmis ",true, GxErrorMask.GX_NOMASK, false, this,prmP009F3,100, GxCacheFrequency.OFF ,true,false )
               ,new CursorDef("P009F4", "SELECT EmpresaId, FEFacturaEsExterna, FEEstadoEntreEmpresas, FEIDDocFchEmis, FETOTTpoMoneda, FETOTTpoCambio, FEIDDocTipoCFE, FETOTMntIVATasaMin, FETOTMntIVATasaBasica, FETOTMntNoGrv, FETOTMntExpoyAsim, FETOTMntImpuestoPerc, FETOTMntIVaenSusp, FETOTMntNetoIvaTasaMin, FETOTMntNetoIVATasaBasica, FETOTMntNetoIVAOtra, FETOTMntIVAOtra, FETOTMntTotal, FETOTMntTotRetenido, FETOTMntTotCredFisc, FETOTMontoNF, FETOTMntPagar, FEIDDocSerie, FEIDDocNro, FEEMIRUCEmisor, FEEMIRznSoc, FEFechaAlta, FECabId FROM FECab WITH (NOLOCK) WHERE (EmpresaId = :AV37EmpresaId) AND (FEIDDocFchEmis >= :AV29fi) AND (FEIDDocFchEmis <= :AV28Ff) AND (FEFacturaEsExterna = 1) AND (FEEstadoEntreEmpresas = 'Pendiente') ORDER BY FEIDDocFchEmis ",true, GxErrorMask.GX_NOMASK, false, this,prmP009F4,100, GxCacheFrequency.OFF ,true,false )
               ,new CursorDef("P009F5", "SELECT TipoCFE, TipoCFENombre FROM TipoCFE WITH (NOLOCK) WHERE TipoCFE = :AV36FEIDDocTipoCFE ORDER BY TipoCFE ",true, GxErrorMask.GX_NOMASK, false, this,prmP009F5,1, GxCacheFrequency.OFF ,true,false )
            };
         }
      }

      /// <summary>
      /// Copies one fetched row into the buffers of the given cursor. SQL ordinals start at 1 and
      /// buffer indices at 0, and each nullable column is followed by its wasNull flag. EmpresaId,
      /// FEFechaAlta and FECabId have no flag, so indices do not advance evenly.
      /// </summary>
      public void getResults( int cursor ,
                              IFieldGetter rslt ,
                              Object[] buf )
      {
         switch ( cursor )
         {
               // Cursors 0 to 2 return the same 28 columns, so their three cases are identical.
               // Strings are read with maximum lengths 30, 3, 3 and 200, and the issue date is
               // read as a date while FEFechaAlta is read as a date-time.
               case 0 :
                  ((long[]) buf[0])[0] = rslt.getLong(1);
                  ((short[]) buf[1])[0] = rslt.getShort(2);
                  ((bool[]) buf[2])[0] = rslt.wasNull(2);
                  ((string[]) buf[3])[0] = rslt.getString(3, 30);
                  ((bool[]) buf[4])[0] = rslt.wasNull(3);
                  ((DateTime[]) buf[5])[0] = rslt.getGXDate(4);
                  ((bool[]) buf[6])[0] = rslt.wasNull(4);
                  ((string[]) buf[7])[0] = rslt.getString(5, 3);
                  ((bool[]) buf[8])[0] = rslt.wasNull(5);
                  ((decimal[]) buf[9])[0] = rslt.getDecimal(6);
                  ((bool[]) buf[10])[0] = rslt.wasNull(6);
                  ((short[]) buf[11])[0] = rslt.getShort(7);
                  ((bool[]) buf[12])[0] = rslt.wasNull(7);
                  ((decimal[]) buf[13])[0] = rslt.getDecimal(8);
                  ((bool[]) buf[14])[0] = rslt.wasNull(8);
                  ((decimal[]) buf[15])[0] = rslt.getDecimal(9);
                  ((bool[]) buf[16])[0] = rslt.wasNull(9);
                  ((decimal[]) buf[17])[0] = rslt.getDecimal(10);
                  ((bool[]) buf[18])[0] = rslt.wasNull(10);
                  ((decimal[]) buf[19])[0] = rslt.getDecimal(11);
                  ((bool[]) buf[20])[0] = rslt.wasNull(11);
                  ((decimal[]) buf[21])[0] = rslt.getDecimal(12);
                  ((bool[]) buf[22])[0] = rslt.wasNull(12);
                  ((decimal[]) buf[23])[0] = rslt.getDecimal(13);
                  ((bool[]) buf[24])[0] = rslt.wasNull(13);
                  ((decimal[]) buf[25])[0] = rslt.getDecimal(14);
                  ((bool[]) buf[26])[0] = rslt.wasNull(14);
                  ((decimal[]) buf[27])[0] = rslt.getDecimal(15);
                  ((bool[]) buf[28])[0] = rslt.wasNull(15);
                  ((decimal[]) buf[29])[0] = rslt.getDecimal(16);
                  ((bool[]) buf[30])[0] = rslt.wasNull(16);
                  ((decimal[]) buf[31])[0] = rslt.getDecimal(17);
                  ((bool[]) buf[32])[0] = rslt.wasNull(17);
                  ((decimal[]) buf[33])[0] = rslt.getDecimal(18);
                  ((bool[]) buf[34])[0] = rslt.wasNull(18);
                  ((decimal[]) buf[35])[0] = rslt.getDecimal(19);
                  ((bool[]) buf[36])[0] = rslt.wasNull(19);
                  ((decimal[]) buf[37])[0] = rslt.getDecimal(20);
                  ((bool[]) buf[38])[0] = rslt.wasNull(20);
                  ((decimal[]) buf[39])[0] = rslt.getDecimal(21);
                  ((bool[]) buf[40])[0] = rslt.wasNull(21);
                  ((decimal[]) buf[41])[0] = rslt.getDecimal(22);
                  ((bool[]) buf[42])[0] = rslt.wasNull(22);
                  ((string[]) buf[43])[0] = rslt.getString(23, 3);
                  ((bool[]) buf[44])[0] = rslt.wasNull(23);
                  ((int[]) buf[45])[0] = rslt.getInt(24);
                  ((bool[]) buf[46])[0] = rslt.wasNull(24);
                  ((long[]) buf[47])[0] = rslt.getLong(25);
                  ((bool[]) buf[48])[0] = rslt.wasNull(25);
                  ((string[]) buf[49])[0] = rslt.getString(26, 200);
                  ((bool[]) buf[50])[0] = rslt.wasNull(26);
                  ((DateTime[]) buf[51])[0] = rslt.getGXDateTime(27);
                  ((long[]) buf[52])[0] = rslt.getLong(28);
                  return;
               // Rejected-document cursor, with the same mapping as case 0.
               case 1 :
                  ((long[]) buf[0])[0] = rslt.getLong(1);
                  ((short[]) buf[1])[0] = rslt.getShort(2);
                  ((bool[]) buf[2])[0] = rslt.wasNull(2);
                  ((string[]) buf[3])[0] = rslt.getString(3, 30);
                  ((bool[]) buf[4])[0] = rslt.wasNull(3);
                  ((DateTime[]) buf[5])[0] = rslt.getGXDate(4);
                  ((bool[]) buf[6])[0] = rslt.wasNull(4);
                  ((string[]) buf[7])[0] = rslt.getString(5, 3);
                  ((bool[]) buf[8])[0] = rslt.wasNull(5);
                  ((decimal[]) buf[9])[0] = rslt.getDecimal(6);
                  ((bool[]) buf[10])[0] = rslt.wasNull(6);
                  ((short[]) buf[11])[0] = rslt.getShort(7);
                  ((bool[]) buf[12])[0] = rslt.wasNull(7);
                  ((decimal[]) buf[13])[0] = rslt.getDecimal(8);
                  ((bool[]) buf[14])[0] = rslt.wasNull(8);
                  ((decimal[]) buf[15])[0] = rslt.getDecimal(9);
                  ((bool[]) buf[16])[0] = rslt.wasNull(9);
                  ((decimal[]) buf[17])[0] = rslt.getDecimal(10);
                  ((bool[]) buf[18])[0] = rslt.wasNull(10);
                  ((decimal[]) buf[19])[0] = rslt.getDecimal(11);
                  ((bool[]) buf[20])[0] = rslt.wasNull(11);
                  ((decimal[]) buf[21])[0] = rslt.getDecimal(12);
                  ((bool[]) buf[22])[0] = rslt.wasNull(12);
                  ((decimal[]) buf[23])[0] = rslt.getDecimal(13);
                  ((bool[]) buf[24])[0] = rslt.wasNull(13);
                  ((decimal[]) buf[25])[0] = rslt.getDecimal(14);
                  ((bool[]) buf[26])[0] = rslt.wasNull(14);
                  ((decimal[]) buf[27])[0] = rslt.getDecimal(15);
                  ((bool[]) buf[28])[0] = rslt.wasNull(15);
                  ((decimal[]) buf[29])[0] = rslt.getDecimal(16);
                  ((bool[]) buf[30])[0] = rslt.wasNull(16);
                  ((decimal[]) buf[31])[0] = rslt.getDecimal(17);
                  ((bool[]) buf[32])[0] = rslt.wasNull(17);
                  ((decimal[]) buf[33])[0] = rslt.getDecimal(18);
                  ((bool[]) buf[34])[0] = rslt.wasNull(18);
                  ((decimal[]) buf[35])[0] = rslt.getDecimal(19);
                  ((bool[]) buf[36])[0] = rslt.wasNull(19);
                  ((decimal[]) buf[37])[0] = rslt.getDecimal(20);
                  ((bool[]) buf[38])[0] = rslt.wasNull(20);
                  ((decimal[]) buf[39])[0] = rslt.getDecimal(21);
                  ((bool[]) buf[40])[0] = rslt.wasNull(21);
                  ((decimal[]) buf[41])[0] = rslt.getDecimal(22);
                  ((bool[]) buf[42])[0] = rslt.wasNull(22);
                  ((string[]) buf[43])[0] = rslt.getString(23, 3);
                  ((bool[]) buf[44])[0] = rslt.wasNull(23);
                  ((int[]) buf[45])[0] = rslt.getInt(24);
                  ((bool[]) buf[46])[0] = rslt.wasNull(24);
                  ((long[]) buf[47])[0] = rslt.getLong(25);
                  ((bool[]) buf[48])[0] = rslt.wasNull(25);
                  ((string[]) buf[49])[0] = rslt.getString(26, 200);
                  ((bool[]) buf[50])[0] = rslt.wasNull(26);
                  ((DateTime[]) buf[51])[0] = rslt.getGXDateTime(27);
                  ((long[]) buf[52])[0] = rslt.getLong(28);
                  return;
               // Pending-document cursor, with the same mapping as case 0.
               case 2 :
                  ((long[]) buf[0])[0] = rslt.getLong(1);
                  ((short[]) buf[1])[0] = rslt.getShort(2);
                  ((bool[]) buf[2])[0] = rslt.wasNull(2);
                  ((string[]) buf[3])[0] = rslt.getString(3, 30);
                  ((bool[]) buf[4])[0] = rslt.wasNull(3);
                  ((DateTime[]) buf[5])[0] = rslt.getGXDate(4);
                  ((bool[]) buf[6])[0] = rslt.wasNull(4);
                  ((string[]) buf[7])[0] = rslt.getString(5, 3);
                  ((bool[]) buf[8])[0] = rslt.wasNull(5);
                  ((decimal[]) buf[9])[0] = rslt.getDecimal(6);
                  ((bool[]) buf[10])[0] = rslt.wasNull(6);
                  ((short[]) buf[11])[0] = rslt.getShort(7);
                  ((bool[]) buf[12])[0] = rslt.wasNull(7);
                  ((decimal[]) buf[13])[0] = rslt.getDecimal(8);
                  ((bool[]) buf[14])[0] = rslt.wasNull(8);
                  ((decimal[]) buf[15])[0] = rslt.getDecimal(9);
                  ((bool[]) buf[16])[0] = rslt.wasNull(9);
                  ((decimal[]) buf[17])[0] = rslt.getDecimal(10);
                  ((bool[]) buf[18])[0] = rslt.wasNull(10);
                  ((decimal[]) buf[19])[0] = rslt.getDecimal(11);
                  ((bool[]) buf[20])[0] = rslt.wasNull(11);
                  ((decimal[]) buf[21])[0] = rslt.getDecimal(12);
                  ((bool[]) buf[22])[0] = rslt.wasNull(12);
                  ((decimal[]) buf[23])[0] = rslt.getDecimal(13);
                  ((bool[]) buf[24])[0] = rslt.wasNull(13);
                  ((decimal[]) buf[25])[0] = rslt.getDecimal(14);
                  ((bool[]) buf[26])[0] = rslt.wasNull(14);
                  ((decimal[]) buf[27])[0] = rslt.getDecimal(15);
                  ((bool[]) buf[28])[0] = rslt.wasNull(15);
                  ((decimal[]) buf[29])[0] = rslt.getDecimal(16);
                  ((bool[]) buf[30])[0] = rslt.wasNull(16);
                  ((decimal[]) buf[31])[0] = rslt.getDecimal(17);
                  ((bool[]) buf[32])[0] = rslt.wasNull(17);
                  ((decimal[]) buf[33])[0] = rslt.getDecimal(18);
                  ((bool[]) buf[34])[0] = rslt.wasNull(18);
                  ((decimal[]) buf[35])[0] = rslt.getDecimal(19);
                  ((bool[]) buf[36])[0] = rslt.wasNull(19);
                  ((decimal[]) buf[37])[0] = rslt.getDecimal(20);
                  ((bool[]) buf[38])[0] = rslt.wasNull(20);
                  ((decimal[]) buf[39])[0] = rslt.getDecimal(21);
                  ((bool[]) buf[40])[0] = rslt.wasNull(21);
                  ((decimal[]) buf[41])[0] = rslt.getDecimal(22);
                  ((bool[]) buf[42])[0] = rslt.wasNull(22);
                  ((string[]) buf[43])[0] = rslt.getString(23, 3);
                  ((bool[]) buf[44])[0] = rslt.wasNull(23);
                  ((int[]) buf[45])[0] = rslt.getInt(24);
                  ((bool[]) buf[46])[0] = rslt.wasNull(24);
                  ((long[]) buf[47])[0] = rslt.getLong(25);
                  ((bool[]) buf[48])[0] = rslt.wasNull(25);
                  ((string[]) buf[49])[0] = rslt.getString(26, 200);
                  ((bool[]) buf[50])[0] = rslt.wasNull(26);
                  ((DateTime[]) buf[51])[0] = rslt.getGXDateTime(27);
                  ((long[]) buf[52])[0] = rslt.getLong(28);
                  return;
               // TipoCFE code and a name of up to 20 characters.
               case 3 :
                  ((short[]) buf[0])[0] = rslt.getShort(1);
                  ((string[]) buf[1])[0] = rslt.getString(2, 20);
                  return;
         }
      }

      /// <summary>
      /// Binds parameters for cursor 3 only, putting its type code at position 0. For cursors 0 to
      /// 2 this method does nothing.
      /// </summary>
      public void getResults( int cursor ,
                              IFieldSetter stmt ,
                              Object[] parms )
      {
         switch ( cursor )
         {
               case 3 :
                  // The cast to short matches the Int16 parameter definition of cursor 3.
                  stmt.SetParameter(0, (short)parms[0]);
                  return;
         }
      }

   }

}
