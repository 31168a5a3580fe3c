/*
 * Sends each pending daily summary row to the tax authority web service and records the outcome on
 * that row. Two settings read through prcgetparm decide the path: unless GENERARREPORTESINADV is
 * "S", an installation sync runs first and its error number gates the send, while
 * EJEC_PROC_INDEPENDIENTES feeds the company filter of the row query. For each row selected under
 * an update lock, the stored XML goes to calldgiwebservice and the reply is parsed as an
 * acknowledgement. State AR or BR marks the row sent, and BR reasons are added to a separate
 * table. The row is updated in place, cleanup commits, and the nested helper class supplies the
 * SQL, parameter binding and result reading for the four cursors.
 */
using System;
using System.Data;
using System.Web;
using System.Xml.Serialization;
using System.Threading;
using System.ServiceModel;
using GeneXus.Application;
using GeneXus.Cache;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Data.NTier.ADO;
using GeneXus.Procedure;
using GeneXus.Utils;
using GeneXus.Resources;
using GeneXus.Encryption;
using GeneXus.Http;
using GeneXus.Http.Client;
using GeneXus.Http.Server;
using GeneXus.Metadata;
using GeneXus.XML;
namespace GeneXus.Programs {
   /// <summary>
   /// Runs on the caller's thread through execute or on a thread-pool worker through executeSubmit;
   /// per-row values live in instance fields shared by S1117, S122 and the cursor buffers.
   /// </summary>
   public class prcenviarresumenesgenerados : GXProcedure
   {
      /// <summary>
      /// Standalone entry: builds its own context and loads its data stores, so IsMain is true and
      /// cleanup closes the connections it opened.
      /// </summary>
      public prcenviarresumenesgenerados( )
      {
         context = new GxContext( ) ;
         DataStoreUtil.LoadDataStores( context);
         dsCouldAPP = context.GetDataStore("CouldAPP");
         dsDefault = context.GetDataStore("Default");
         IsMain = true ;
         context.SetDefaultTheme("Classic");
      }

      /// <summary>
      /// Nested entry: reuses the caller's context and its data stores; IsMain false leaves the
      /// connections open for the caller after cleanup.
      /// </summary>
      public prcenviarresumenesgenerados( IGxContext context )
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
      /// Stores the three filters, then runs initialize before executePrivate because initialize
      /// creates pr_default and the row buffers. A zero company, a DateTime.MinValue date or a zero
      /// sequence drops that filter from the row query.
      /// </summary>
      public void execute( long aP0_ParmEmpresaId ,
                           DateTime aP1_parmResumenPendienteFecha ,
                           short aP2_parmResumenHisoricoSecuencia )
      {
         this.AV24ParmEmpresaId = aP0_ParmEmpresaId;
         this.AV26parmResumenPendienteFecha = aP1_parmResumenPendienteFecha;
         this.AV25parmResumenHisoricoSecuencia = aP2_parmResumenHisoricoSecuencia;
         initialize();
         executePrivate();
      }

      /// <summary>
      /// Runs the same work on a fresh instance: the parameters are copied onto it, its context
      /// takes the submit configuration of this one, and the call returns as soon as the work item
      /// is queued, so the caller gets no result and sees no exception.
      /// </summary>
      public void executeSubmit( long aP0_ParmEmpresaId ,
                                 DateTime aP1_parmResumenPendienteFecha ,
                                 short aP2_parmResumenHisoricoSecuencia )
      {
         prcenviarresumenesgenerados objprcenviarresumenesgenerados;
         objprcenviarresumenesgenerados = new prcenviarresumenesgenerados();
         objprcenviarresumenesgenerados.AV24ParmEmpresaId = aP0_ParmEmpresaId;
         objprcenviarresumenesgenerados.AV26parmResumenPendienteFecha = aP1_parmResumenPendienteFecha;
         objprcenviarresumenesgenerados.AV25parmResumenHisoricoSecuencia = aP2_parmResumenHisoricoSecuencia;
         objprcenviarresumenesgenerados.context.SetSubmitInitialConfig(context);
         objprcenviarresumenesgenerados.initialize();
         ThreadPool.QueueUserWorkItem(new WaitCallback(executePrivateCatch),objprcenviarresumenesgenerados);
      }

      /// <summary>
      /// Thread-pool callback: stateInfo is the instance queued by executeSubmit; a failure is
      /// written to the event log under "Design" before being rethrown.
      /// </summary>
      private void executePrivateCatch( Object stateInfo )
      {
         try
         {
            ((prcenviarresumenesgenerados)stateInfo).executePrivate();
         }
         catch ( Exception e )
         {
            GXUtil.SaveToEventLog("Design", e);
            throw;
         }
      }

      /// <summary>
      /// Both settings are fetched with GXt_char1 as the out target. Only the exact value "S" for
      /// GENERARREPORTESINADV skips sincronizaainstalaciones; any other value, empty included,
      /// makes the send depend on that sync returning error number 0.
      /// </summary>
      void executePrivate( )
      {
         GXt_char1 = AV33GenRepSinAdv;
         new prcgetparm(context ).execute(  "GENERARREPORTESINADV", out  GXt_char1) ;
         AV33GenRepSinAdv = GXt_char1;
         GXt_char1 = AV36EjecutarProcesosIndependientes;
         new prcgetparm(context ).execute(  "EJEC_PROC_INDEPENDIENTES", out  GXt_char1) ;
         AV36EjecutarProcesosIndependientes = GXt_char1;
         if ( StringUtil.StrCmp(AV33GenRepSinAdv, "S") != 0 )
         {
            // On a nonzero error number no row is sent, and only a fixed message is added to the
            // message list.
            new sincronizaainstalaciones(context ).execute( out  AV35NumError, out  AV34ErrorDesc) ;
            if ( AV35NumError == 0 )
            {
               S1117 ();
               if ( returnInSub )
               {
                  this.cleanup();
                  return;
               }
            }
            else
            {
               GX_msglist.addItem("Comunicarse con Soporte");
            }
         }
         else
         {
            S1117 ();
            if ( returnInSub )
            {
               this.cleanup();
               return;
            }
         }
         // Every path ends in cleanup, so the data stores are committed even when the sync failed
         // and nothing was sent.
         this.cleanup();
      }

      /// <summary>
      /// Refreshes the summaries through prcconsultarresumenesgenerados with the same three
      /// filters, then walks the matching rows. The dynParam values must stay in the order
      /// conditional_P001K2 casts them, and the execute values in the order setParameters reads
      /// them after the omit flags.
      /// </summary>
      protected void S1117( )
      {
         new prcconsultarresumenesgenerados(context ).execute(  AV24ParmEmpresaId,  AV26parmResumenPendienteFecha,  AV25parmResumenHisoricoSecuencia) ;
         AV27FechaHoraActual = DateTimeUtil.ServerNow( context, "DEFAULT");
         pr_default.dynParam(0, new Object[]{ new Object[]{
                                              AV24ParmEmpresaId ,
                                              AV36EjecutarProcesosIndependientes ,
                                              AV26parmResumenPendienteFecha ,
                                              AV25parmResumenHisoricoSecuencia ,
                                              A1EmpresaId ,
                                              A212ResumenPendienteFecha ,
                                              A215ResumenHisoricoSecuencia ,
                                              A217ResumenHistoricoEstado ,
                                              A218ResumenHistoricoEnviadoDgi } ,
                                              new int[]{
                                              4, 7, 8, 2, 4, 8, 2, 7, 10, 2
                                              }
         });
         /* Using cursor P001K2 */
         pr_default.execute(0, new Object[] {AV24ParmEmpresaId, AV26parmResumenPendienteFecha, AV25parmResumenHisoricoSecuencia});
         // Status 101 marks the end of the cursor; each pass handles the row now in the P001K2
         // buffers, and readNext at the end of the loop fetches the next one.
         while ( (pr_default.getStatus(0) != 101) )
         {
            A217ResumenHistoricoEstado = P001K2_A217ResumenHistoricoEstado[0];
            n217ResumenHistoricoEstado = P001K2_n217ResumenHistoricoEstado[0];
            A215ResumenHisoricoSecuencia = P001K2_A215ResumenHisoricoSecuencia[0];
            A212ResumenPendienteFecha = P001K2_A212ResumenPendienteFecha[0];
            A1EmpresaId = P001K2_A1EmpresaId[0];
            A218ResumenHistoricoEnviadoDgi = P001K2_A218ResumenHistoricoEnviadoDgi[0];
            A230ResumenHistoricoWSError = P001K2_A230ResumenHistoricoWSError[0];
            A216ResumenHistoricoXML = P001K2_A216ResumenHistoricoXML[0];
            A260ResumenHistoricoWSRespuesta = P001K2_A260ResumenHistoricoWSRespuesta[0];
            // A fresh acknowledgement for each row keeps the previous row's state from being read
            // for this one.
            AV15ACKRepDiario = new SdtACKRepDiario(context);
            AV12empresaId = A1EmpresaId;
            // The old error text is cleared, so a row that succeeds keeps no error from an earlier
            // attempt.
            A230ResumenHistoricoWSError = "";
            AV8ResumenPendienteFecha = A212ResumenPendienteFecha;
            AV9ResumenHisoricoSecuencia = A215ResumenHisoricoSecuencia;
            AV14WS_eFacturaData.gxTpr_Xmldata = A216ResumenHistoricoXML;
            GXt_boolean2 = AV22error;
            // Sends the row's stored XML with the company id and 2 as arguments; the reply XML,
            // message and error flag come back through out parameters, with GXt_boolean2 as the
            // out target.
            new calldgiwebservice(context ).execute(  AV12empresaId,  2,  AV14WS_eFacturaData, out  AV17WS_eFacturaDataResult, out  AV23errormsg, out  GXt_boolean2) ;
            AV22error = GXt_boolean2;
            // The reply is kept on the row here, before it is known whether it parses.
            A260ResumenHistoricoWSRespuesta = AV17WS_eFacturaDataResult.gxTpr_Xmldata;
            AV15ACKRepDiario = new SdtACKRepDiario(context);
            if ( ! AV22error )
            {
               try
               {
                  // If parsing throws, the message is stored as the row's error but the error flag
                  // stays false. The state checks below then read the new, empty acknowledgement
                  // object.
                  AV15ACKRepDiario.FromXml(AV17WS_eFacturaDataResult.gxTpr_Xmldata, "");
                  A230ResumenHistoricoWSError = "";
               }
               catch ( Exception e )
               {
                  AV23errormsg = e.ToString();
                  AV23errormsg = "Respuesta no valida : " + AV17WS_eFacturaDataResult.gxTpr_Xmldata + GeneXus.Utils.StringUtil.NewLine( ) + " Descripción : " + AV23errormsg + " para la entrada : " + AV14WS_eFacturaData.gxTpr_Xmldata;
                  A230ResumenHistoricoWSError = AV23errormsg;
               }
               AV16EmpresaRUC = AV15ACKRepDiario.gxTpr_Caratula.gxTpr_Rucemisor;
               // Only states AR and BR change the row, and both set the sent flag to 1 so the row
               // leaves the unsent PE selection. Any other state, or an empty one after a parse
               // failure, leaves state and flag as loaded, so the row is selected again on a later
               // run.
               if ( StringUtil.StrCmp(AV15ACKRepDiario.gxTpr_Detalle.gxTpr_Estado, "AR") == 0 )
               {
                  A217ResumenHistoricoEstado = "AR";
                  n217ResumenHistoricoEstado = false;
                  A218ResumenHistoricoEnviadoDgi = 1;
               }
               if ( StringUtil.StrCmp(AV15ACKRepDiario.gxTpr_Detalle.gxTpr_Estado, "BR") == 0 )
               {
                  A217ResumenHistoricoEstado = "BR";
                  n217ResumenHistoricoEstado = false;
                  A218ResumenHistoricoEnviadoDgi = 1;
                  /* Execute user subroutine: 'PROCESO MENSAJES DE RECHAZO' */
                  S122 ();
                  if ( returnInSub )
                  {
                     pr_default.close(0);
                     returnInSub = true;
                     if (true) return;
                  }
               }
            }
            // On a web service error the stored reply is blanked and the message from
            // calldgiwebservice becomes the row error, while state and sent flag stay as loaded.
            if ( AV22error )
            {
               A260ResumenHistoricoWSRespuesta = "";
               A230ResumenHistoricoWSError = AV23errormsg;
            }
            /* Using cursor P001K3 */
            pr_default.execute(1, new Object[] {n217ResumenHistoricoEstado, A217ResumenHistoricoEstado, A218ResumenHistoricoEnviadoDgi, A230ResumenHistoricoWSError, A260ResumenHistoricoWSRespuesta, A1EmpresaId, A212ResumenPendienteFecha, A215ResumenHisoricoSecuencia});
            pr_default.close(1);
            // Flags the table as updated in the smart cache provider after each row write.
            dsDefault.SmartCacheProvider.SetUpdated("ResumenPendienteHistorico") ;
            pr_default.readNext(0);
         }
         pr_default.close(0);
      }

      /// <summary>
      /// Adds each rejection reason of the BR acknowledgement to ResumenPendienteHistoricoMotiv
      /// under the current row's key, unless a row with the same key and reason text already
      /// exists. The list is walked with the 1-based index AV39GXV1, and an empty list inserts
      /// nothing. Example: with reasons A and B where A is already stored for this row, only B is
      /// inserted.
      /// </summary>
      protected void S122( )
      {
         /* 'PROCESO MENSAJES DE RECHAZO' Routine */
         AV39GXV1 = 1;
         while ( AV39GXV1 <= AV15ACKRepDiario.gxTpr_Detalle.gxTpr_Motivosrechazo.Count )
         {
            AV13ACKMotivosRechazoCF = ((SdtACKMotivosRechazoCF)AV15ACKRepDiario.gxTpr_Detalle.gxTpr_Motivosrechazo.Item(AV39GXV1));
            // AV40GXLvl101 stays 0 unless the lookup returns a row.
            AV40GXLvl101 = 0;
            /* Using cursor P001K4 */
            pr_default.execute(2, new Object[] {AV12empresaId, AV8ResumenPendienteFecha, AV9ResumenHisoricoSecuencia, AV13ACKMotivosRechazoCF.gxTpr_Glosa});
            // The first matching row is enough, so the loop breaks after one read.
            while ( (pr_default.getStatus(2) != 101) )
            {
               A219ResumenMotivo = P001K4_A219ResumenMotivo[0];
               A215ResumenHisoricoSecuencia = P001K4_A215ResumenHisoricoSecuencia[0];
               A212ResumenPendienteFecha = P001K4_A212ResumenPendienteFecha[0];
               A1EmpresaId = P001K4_A1EmpresaId[0];
               AV40GXLvl101 = 1;
               /* Exit For each command. Update data (if necessary), close cursors & exit. */
               if (true) break;
            }
            pr_default.close(2);
            if ( AV40GXLvl101 == 0 )
            {
               // The key comes from the copies taken in S1117, which equal the current row's key.
               A1EmpresaId = AV12empresaId;
               A212ResumenPendienteFecha = AV8ResumenPendienteFecha;
               A215ResumenHisoricoSecuencia = AV9ResumenHisoricoSecuencia;
               A219ResumenMotivo = AV13ACKMotivosRechazoCF.gxTpr_Glosa;
               /* Using cursor P001K5 */
               pr_default.execute(3, new Object[] {A1EmpresaId, A212ResumenPendienteFecha, A215ResumenHisoricoSecuencia, A219ResumenMotivo});
               pr_default.close(3);
               dsDefault.SmartCacheProvider.SetUpdated("ResumenPendienteHistoricoMotiv") ;
               // Status 1 from the insert sets Gx_err to 1 with the GXM_noupdate message;
               // otherwise both are reset. Either way the loop moves on to the next reason.
               if ( (pr_default.getStatus(3) == 1) )
               {
                  context.Gx_err = 1;
                  Gx_emsg = (String)(context.GetMessage( "GXM_noupdate", ""));
               }
               else
               {
                  context.Gx_err = 0;
                  Gx_emsg = "";
               }
            }
            AV39GXV1 = (int)(AV39GXV1+1);
         }
      }

      /// <summary>
      /// Commits all data stores under this procedure's name before closing cursors; connections
      /// are closed only for a standalone run.
      /// </summary>
      public void cleanup( )
      {
         context.CommitDataStores( "prcEnviarResumenesGenerados");
         CloseOpenCursors();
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
      /// Gives every field an empty starting value and creates pr_default with the one-element
      /// buffers that each select fills per fetch. The buffer groups sit at cursor indexes 0 and 2;
      /// indexes 1 and 3 are the UPDATE and INSERT, which return no rows. The order of arrays in
      /// each group is the order getResults writes them.
      /// </summary>
      public override void initialize( )
      {
         AV33GenRepSinAdv = "";
         AV36EjecutarProcesosIndependientes = "";
         GXt_char1 = "";
         AV34ErrorDesc = "";
         AV27FechaHoraActual = (DateTime)(DateTime.MinValue);
         scmdbuf = "";
         A212ResumenPendienteFecha = (DateTime)(DateTime.MinValue);
         A217ResumenHistoricoEstado = "";
         P001K2_A217ResumenHistoricoEstado = new string[] {""} ;
         P001K2_n217ResumenHistoricoEstado = new bool[] {false} ;
         P001K2_A215ResumenHisoricoSecuencia = new short[1] ;
         P001K2_A212ResumenPendienteFecha = new DateTime[] {DateTime.MinValue} ;
         P001K2_A1EmpresaId = new long[1] ;
         P001K2_A218ResumenHistoricoEnviadoDgi = new short[1] ;
         P001K2_A230ResumenHistoricoWSError = new string[] {""} ;
         P001K2_A216ResumenHistoricoXML = new string[] {""} ;
         P001K2_A260ResumenHistoricoWSRespuesta = new string[] {""} ;
         A230ResumenHistoricoWSError = "";
         A216ResumenHistoricoXML = "";
         A260ResumenHistoricoWSRespuesta = "";
         AV15ACKRepDiario = new SdtACKRepDiario(context);
         AV8ResumenPendienteFecha = (DateTime)(DateTime.MinValue);
         AV14WS_eFacturaData = new SdtWS_eFacturaData(context);
         AV17WS_eFacturaDataResult = new SdtWS_eFacturaData(context);
         AV23errormsg = "";
         AV13ACKMotivosRechazoCF = new SdtACKMotivosRechazoCF(context);
         P001K4_A219ResumenMotivo = new string[] {""} ;
         P001K4_A215ResumenHisoricoSecuencia = new short[1] ;
         P001K4_A212ResumenPendienteFecha = new DateTime[] {DateTime.MinValue} ;
         P001K4_A1EmpresaId = new long[1] ;
         A219ResumenMotivo = "";
         Gx_emsg = "";
         pr_default = new DataStoreProvider(context, new prcenviarresumenesgenerados__default(),
            new Object[][] {
                new Object[] {
               P001K2_A217ResumenHistoricoEstado, P001K2_n217ResumenHistoricoEstado, P001K2_A215ResumenHisoricoSecuencia, P001K2_A212ResumenPendienteFecha, P001K2_A1EmpresaId, P001K2_A218ResumenHistoricoEnviadoDgi, P001K2_A230ResumenHistoricoWSError, P001K2_A216ResumenHistoricoXML, P001K2_A260ResumenHistoricoWSRespuesta
               }
               , new Object[] {
               }
               , new Object[] {
               P001K4_A219ResumenMotivo, P001K4_A215ResumenHisoricoSecuencia, P001K4_A212ResumenPendienteFecha, P001K4_A1EmpresaId
               }
               , new Object[] {
               }
            }
         );
         context.Gx_err = 0;
      }

      private short AV25parmResumenHisoricoSecuencia ;
      private short AV35NumError ;
      private short A215ResumenHisoricoSecuencia ;
      private short A218ResumenHistoricoEnviadoDgi ;
      private short AV9ResumenHisoricoSecuencia ;
      /// <summary>
      /// 1 when the reason lookup in S122 found a row, else 0.
      /// </summary>
      private short AV40GXLvl101 ;
      /// <summary>
      /// 1-based position in the rejection reason list.
      /// </summary>
      private int AV39GXV1 ;
      private int GX_INS36 ;
      private long AV24ParmEmpresaId ;
      private long A1EmpresaId ;
      private long AV12empresaId ;
      private long AV16EmpresaRUC ;
      private String AV33GenRepSinAdv ;
      private String GXt_char1 ;
      private String AV34ErrorDesc ;
      private String scmdbuf ;
      private String A217ResumenHistoricoEstado ;
      private String Gx_emsg ;
      private DateTime AV27FechaHoraActual ;
      private DateTime AV26parmResumenPendienteFecha ;
      private DateTime A212ResumenPendienteFecha ;
      private DateTime AV8ResumenPendienteFecha ;
      private bool returnInSub ;
      /// <summary>
      /// True when the row's state column is NULL; passed to the UPDATE so that it writes NULL.
      /// </summary>
      private bool n217ResumenHistoricoEstado ;
      private bool AV22error ;
      private bool GXt_boolean2 ;
      private String A216ResumenHistoricoXML ;
      private String A260ResumenHistoricoWSRespuesta ;
      private String AV36EjecutarProcesosIndependientes ;
      private String A230ResumenHistoricoWSError ;
      private String AV23errormsg ;
      private String A219ResumenMotivo ;
      private IGxDataStore dsCouldAPP ;
      private IGxDataStore dsDefault ;
      private IDataStoreProvider pr_default ;
      /// <summary>
      /// One-element buffers that cursor 0 overwrites on each fetch; S1117 copies them into the A
      /// fields.
      /// </summary>
      private String[] P001K2_A217ResumenHistoricoEstado ;
      private bool[] P001K2_n217ResumenHistoricoEstado ;
      private short[] P001K2_A215ResumenHisoricoSecuencia ;
      private DateTime[] P001K2_A212ResumenPendienteFecha ;
      private long[] P001K2_A1EmpresaId ;
      private short[] P001K2_A218ResumenHistoricoEnviadoDgi ;
      private String[] P001K2_A230ResumenHistoricoWSError ;
      private String[] P001K2_A216ResumenHistoricoXML ;
      private String[] P001K2_A260ResumenHistoricoWSRespuesta ;
      /// <summary>
      /// Buffers for the reason lookup of cursor 2.
      /// </summary>
      private String[] P001K4_A219ResumenMotivo ;
      private short[] P001K4_A215ResumenHisoricoSecuencia ;
      private DateTime[] P001K4_A212ResumenPendienteFecha ;
      private long[] P001K4_A1EmpresaId ;
      private SdtACKMotivosRechazoCF AV13ACKMotivosRechazoCF ;
      private SdtACKRepDiario AV15ACKRepDiario ;
      private SdtWS_eFacturaData AV14WS_eFacturaData ;
      private SdtWS_eFacturaData AV17WS_eFacturaDataResult ;
   }

   /// <summary>
   /// Builds the dynamic SQL of the rows to send and binds parameters only for the conditions
   /// included.
   /// </summary>
   public class prcenviarresumenesgenerados__default : DataStoreHelperBase, IDataStoreHelper
   {
      /// <summary>
      /// Rows not yet received by the tax authority and in state PE. The company filters when
      /// given or when independent processing is "S"; the date and sequence when given.
      /// </summary>
      protected Object[] conditional_P001K2( IGxContext context ,
                                             long AV24ParmEmpresaId ,
                                             String AV36EjecutarProcesosIndependientes ,
                                             DateTime AV26parmResumenPendienteFecha ,
                                             short AV25parmResumenHisoricoSecuencia ,
                                             long A1EmpresaId ,
                                             DateTime A212ResumenPendienteFecha ,
                                             short A215ResumenHisoricoSecuencia ,
                                             String A217ResumenHistoricoEstado ,
                                             short A218ResumenHistoricoEnviadoDgi )
      {
         String sWhereString = "";
         String scmdexec;
         // One omit flag per optional filter, in the order company, date, sequence; 1 means the
         // condition was left out and its parameter must not be bound.
         short[] GXv_int3 = new short[3];
         Object[] GXv_Object4 = new Object[2];
         // UPDLOCK holds update locks on the selected rows until the transaction ends, which here
         // is the commit in cleanup.
         scmdexec = "SELECT [ResumenHistoricoEstado], [ResumenHisoricoSecuencia], [ResumenPendienteFecha], [EmpresaId], [ResumenHistoricoEnviadoDgi], [ResumenHistoricoWSError], [ResumenHistoricoXML], [ResumenHistoricoWSRespuesta] FROM [ResumenPendienteHistorico] WITH (UPDLOCK)";
         scmdexec = scmdexec + " WHERE ([ResumenHistoricoEnviadoDgi] = 0 and [ResumenHistoricoEstado] = 'PE')";
         // Example: company 0 with independent processing "S" still adds the company condition, so
         // only rows with company 0 match; company 0 with any other setting drops it and every
         // company is processed.
         if ( ( AV24ParmEmpresaId != 0 ) || ( StringUtil.StrCmp(AV36EjecutarProcesosIndependientes, "S") == 0 ) )
         {
            sWhereString = sWhereString + " and ([EmpresaId] = @AV24ParmEmpresaId)";
         }
         else
         {
            GXv_int3[0] = 1;
         }
         // DateTime.MinValue means no date filter, and zero means no sequence filter.
         if ( ! (DateTime.MinValue==AV26parmResumenPendienteFecha) )
         {
            sWhereString = sWhereString + " and ([ResumenPendienteFecha] = @AV26parmResumenPendienteFecha)";
         }
         else
         {
            GXv_int3[1] = 1;
         }
         if ( ! (0==AV25parmResumenHisoricoSecuencia) )
         {
            sWhereString = sWhereString + " and ([ResumenHisoricoSecuencia] = @AV25parmResumenHisoricoSecuencia)";
         }
         else
         {
            GXv_int3[2] = 1;
         }
         scmdexec = scmdexec + sWhereString;
         // Ordering by the full key processes rows company by company, in ascending date and
         // sequence.
         scmdexec = scmdexec + " ORDER BY [EmpresaId], [ResumenPendienteFecha], [ResumenHisoricoSecuencia]";
         // Returns the SQL text together with the omit flags.
         GXv_Object4[0] = scmdexec;
         GXv_Object4[1] = GXv_int3;
         return GXv_Object4 ;
      }

      /// <summary>
      /// Only cursor 0 has its SQL built per call; the constraint values are cast by position,
      /// matching the dynParam order in S1117.
      /// </summary>
      public override Object [] getDynamicStatement( int cursor ,
                                                     IGxContext context ,
                                                     Object [] dynConstraints )
      {
         switch ( cursor )
         {
               case 0 :
                     return conditional_P001K2(context, (long)dynConstraints[0] , (String)dynConstraints[1] , (DateTime)dynConstraints[2] , (short)dynConstraints[3] , (long)dynConstraints[4] , (DateTime)dynConstraints[5] , (short)dynConstraints[6] , (String)dynConstraints[7] , (short)dynConstraints[8] );
         }
         return base.getDynamicStatement(cursor, context, dynConstraints);
      }

      /// <summary>
      /// The indexes here are the numbers passed to execute, close and getStatus: 0 and 2 are
      /// selects read row by row, 1 and 3 are the UPDATE and INSERT.
      /// </summary>
      public ICursor[] getCursors( )
      {
         cursorDefinitions();
         return new Cursor[] {
          new ForEachCursor(def[0])
         ,new UpdateCursor(def[1])
         ,new ForEachCursor(def[2])
         ,new UpdateCursor(def[3])
       };
      }

      /// <summary>
      /// Static, so the definitions are built on first use and shared by all instances.
      /// </summary>
      private static CursorDef[] def;
      private void cursorDefinitions( )
      {
         if ( def == null )
         {
            Object[] prmP001K2;
            // Names, types and sizes must match the @ names in each statement; for P001K2 each of
            // the three is bound only when the dynamic SQL includes it.
            prmP001K2 = new Object[] {
            new Object[] {"@AV24ParmEmpresaId",SqlDbType.Decimal,18,0} ,
            new Object[] {"@AV26parmResumenPendienteFecha",SqlDbType.DateTime,8,0} ,
            new Object[] {"@AV25parmResumenHisoricoSecuencia",SqlDbType.SmallInt,4,0}
            };
            Object[] prmP001K3;
            // The order follows the UPDATE: the four SET values first, then the three key columns.
            prmP001K3 = new Object[] {
            new Object[] {"@ResumenHistoricoEstado",SqlDbType.Char,2,0} ,
            new Object[] {"@ResumenHistoricoEnviadoDgi",SqlDbType.SmallInt,4,0} ,
            new Object[] {"@ResumenHistoricoWSError",SqlDbType.VarChar,2000,0} ,
            new Object[] {"@ResumenHistoricoWSRespuesta",SqlDbType.Text,2097152,0} ,
            new Object[] {"@EmpresaId",SqlDbType.Decimal,18,0} ,
            new Object[] {"@ResumenPendienteFecha",SqlDbType.DateTime,8,0} ,
            new Object[] {"@ResumenHisoricoSecuencia",SqlDbType.SmallInt,4,0}
            };
            Object[] prmP001K4;
            prmP001K4 = new Object[] {
            new Object[] {"@AV12empresaId",SqlDbType.Decimal,18,0} ,
            new Object[] {"@AV8ResumenPendienteFecha",SqlDbType.DateTime,8,0} ,
            new Object[] {"@AV9ResumenHisoricoSecuencia",SqlDbType.SmallInt,4,0} ,
            new Object[] {"@AV13ACKMotivosRechazoCF__Glosa",SqlDbType.VarChar,500,0}
            };
            Object[] prmP001K5;
            prmP001K5 = new Object[] {
            new Object[] {"@EmpresaId",SqlDbType.Decimal,18,0} ,
            new Object[] {"@ResumenPendienteFecha",SqlDbType.DateTime,8,0} ,
            new Object[] {"@ResumenHisoricoSecuencia",SqlDbType.SmallInt,4,0} ,
            new Object[] {"@ResumenMotivo",SqlDbType.VarChar,500,0}
            };
            // The statement of P001K2 comes from getDynamicStatement rather than fixed text, and
            // the reason lookup P001K4 reads WITH (NOLOCK).
            def= new CursorDef[] {
                new CursorDef("P001K2", "scmdbuf", true, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, false, this,prmP001K2, 1,0, true,false )
               ,new CursorDef("P001K3", "UPDATE [ResumenPendienteHistorico] SET [ResumenHistoricoEstado]=@ResumenHistoricoEstado, [ResumenHistoricoEnviadoDgi]=@ResumenHistoricoEnviadoDgi, [ResumenHistoricoWSError]=@ResumenHistoricoWSError, [ResumenHistoricoWSRespuesta]=@ResumenHistoricoWSRespuesta  WHERE [EmpresaId] = @EmpresaId AND [ResumenPendienteFecha] = @ResumenPendienteFecha AND [ResumenHisoricoSecuencia] = @ResumenHisoricoSecuencia", GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK,prmP001K3)
               ,new CursorDef("P001K4", "SELECT [ResumenMotivo], [ResumenHisoricoSecuencia], [ResumenPendienteFecha], [EmpresaId] FROM [ResumenPendienteHistoricoMotiv] WITH (NOLOCK) WHERE [EmpresaId] = @AV12empresaId and [ResumenPendienteFecha] = @AV8ResumenPendienteFecha and [ResumenHisoricoSecuencia] = @AV9ResumenHisoricoSecuencia and [ResumenMotivo] = @AV13ACKMotivosRechazoCF__Glosa ORDER BY [EmpresaId], [ResumenPendienteFecha], [ResumenHisoricoSecuencia], [ResumenMotivo] ",false, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, false, this,prmP001K4, 1,0, false,false )
               ,new CursorDef("P001K5", "INSERT INTO [ResumenPendienteHistoricoMotiv]([EmpresaId], [ResumenPendienteFecha], [ResumenHisoricoSecuencia], [ResumenMotivo]) VALUES(@EmpresaId, @ResumenPendienteFecha, @ResumenHisoricoSecuencia, @ResumenMotivo)", GxErrorMask.GX_NOMASK,prmP001K5)
            };
         }
      }

      /// <summary>
      /// Copies the current row into the buffers given in initialize. For cursor 0 the state's NULL
      /// flag goes into the second buffer, so every later column lands one index past its column
      /// number minus one.
      /// </summary>
      public void getResults( int cursor ,
                              IFieldGetter rslt ,
                              Object[] buf )
      {
         switch ( cursor )
         {
               case 0 :
                  ((String[]) buf[0])[0] = rslt.getString(1, 2);
                  ((bool[]) buf[1])[0] = rslt.wasNull(1);
                  ((short[]) buf[2])[0] = rslt.getShort(2);
                  ((DateTime[]) buf[3])[0] = rslt.getGXDate(3);
                  ((long[]) buf[4])[0] = rslt.getLong(4);
                  ((short[]) buf[5])[0] = rslt.getShort(5);
                  ((String[]) buf[6])[0] = rslt.getVarchar(6);
                  ((String[]) buf[7])[0] = rslt.getLongVarchar(7);
                  ((String[]) buf[8])[0] = rslt.getLongVarchar(8);
                  return;
               case 2 :
                  ((String[]) buf[0])[0] = rslt.getVarchar(1);
                  ((short[]) buf[1])[0] = rslt.getShort(2);
                  ((DateTime[]) buf[2])[0] = rslt.getGXDate(3);
                  ((long[]) buf[3])[0] = rslt.getLong(4);
                  return;
         }
      }

      /// <summary>
      /// For cursor 0, parms holds the omit flags of company, date and sequence, then their
      /// values.
      /// </summary>
      public void setParameters( int cursor ,
                                 IFieldSetter stmt ,
                                 Object[] parms )
      {
         short sIdx;
         switch ( cursor )
         {
               case 0 :
                  // sIdx counts only the bound parameters, so positions stay consecutive. Example:
                  // with only the date given, the flags are 1, 0, 1 and the date is bound at
                  // position 1.
                  sIdx = 0;
                  if ( (short)parms[0] == 0 )
                  {
                     sIdx = (short)(sIdx+1);
                     stmt.SetParameter(sIdx, (long)parms[3]);
                  }
                  if ( (short)parms[1] == 0 )
                  {
                     sIdx = (short)(sIdx+1);
                     stmt.SetParameter(sIdx, (DateTime)parms[4]);
                  }
                  if ( (short)parms[2] == 0 )
                  {
                     sIdx = (short)(sIdx+1);
                     stmt.SetParameter(sIdx, (short)parms[5]);
                  }
                  return;
               case 1 :
                  // parms[0] is the state's null flag, which shifts the values by one: parms[1] to
                  // parms[7] go to positions 1 to 7.
                  if ( (bool)parms[0] )
                  {
                     stmt.setNull(1 , SqlDbType.Char);
                  }
                  else
                  {
                     stmt.SetParameter(1, (String)parms[1]);
                  }
                  stmt.SetParameter(2, (short)parms[2]);
                  stmt.SetParameter(3, (String)parms[3]);
                  stmt.SetParameter(4, (String)parms[4]);
                  stmt.SetParameter(5, (long)parms[5]);
                  stmt.SetParameter(6, (DateTime)parms[6]);
                  stmt.SetParameter(7, (short)parms[7]);
                  return;
               // The lookup and the insert share one layout: company, date, sequence, reason text.
               case 2 :
               case 3 :
                  stmt.SetParameter(1, (long)parms[0]);
                  stmt.SetParameter(2, (DateTime)parms[1]);
                  stmt.SetParameter(3, (short)parms[2]);
                  stmt.SetParameter(4, (String)parms[3]);
                  return;
         }
      }

   }

}
