/*
 * Asks the tax authority's web service for the status of pending summary history rows and writes
 * each answer back to the row. executePrivate reads a setting that decides the company filter. In
 * a first pass it marks every not-yet-received history row of the selected companies: a blank
 * state becomes PE and any other state becomes FC. A second pass selects the rows in PE or FC and
 * sends one REPORTESENVIADOS query per row. It maps the reply's status to a stored state, or
 * records the error. The helper class builds the dynamic SELECTs and binds only the filters in
 * use, and cleanup commits all updates together.
 */
using System;
using System.Data;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Procedure;
using GeneXus.Utils;
namespace GeneXus.Programs {
   /// <summary>
   /// The current row's column values (A-prefixed fields), the parameters and the cursor buffers
   /// are all instance state, so execute and executeSubmit both call initialize before
   /// executePrivate reads or fills them.
   /// </summary>
   public class prcconsultarresumenesgenerados : GXProcedure {

   /// <summary>
   /// Creates its own context and loads the data stores itself, so IsMain is true and cleanup will
   /// also close the connections.
   /// </summary>
   public prcconsultarresumenesgenerados( )
   {
      context = new GxContext( ) ;
      DataStoreUtil.LoadDataStores( context);
      dsCouldAPP = context.GetDataStore("CouldAPP");
      dsDefault = context.GetDataStore("Default");
      IsMain = true;
      context.SetDefaultTheme("Classic");
   }

   /// <summary>
   /// Shares the caller's context, so IsMain is false and cleanup commits but leaves the caller's
   /// connections open.
   /// </summary>
   public prcconsultarresumenesgenerados( IGxContext context )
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
   /// Runs on the caller's thread. A date of DateTime.MinValue or a sequence of 0 means that filter
   /// is left out of the history queries. An id of 0 drops the company filter only when the setting
   /// read in executePrivate is not "S".
   /// </summary>
   public void execute( long aP0_ParmEmpresaId ,
                        DateTime aP1_parmResumenPendienteFecha ,
                        short aP2_parmResumenHisoricoSecuencia )
   {
      this.AV21ParmEmpresaId = aP0_ParmEmpresaId;
      this.AV23parmResumenPendienteFecha = aP1_parmResumenPendienteFecha;
      this.AV22parmResumenHisoricoSecuencia = aP2_parmResumenHisoricoSecuencia;
      initialize();
      executePrivate();
   }

   /// <summary>
   /// Copies the parameters into a fresh instance whose context takes this one's submit
   /// configuration, then queues that instance's run on the thread pool. The call returns before
   /// any row is processed, and exceptions from the run reach executePrivateCatch.
   /// </summary>
   public void executeSubmit( long aP0_ParmEmpresaId ,
                              DateTime aP1_parmResumenPendienteFecha ,
                              short aP2_parmResumenHisoricoSecuencia )
   {
      prcconsultarresumenesgenerados objprcconsultarresumenesgenerados;
      objprcconsultarresumenesgenerados = new prcconsultarresumenesgenerados();
      objprcconsultarresumenesgenerados.AV21ParmEmpresaId = aP0_ParmEmpresaId;
      objprcconsultarresumenesgenerados.AV23parmResumenPendienteFecha = aP1_parmResumenPendienteFecha;
      objprcconsultarresumenesgenerados.AV22parmResumenHisoricoSecuencia = aP2_parmResumenHisoricoSecuencia;
      objprcconsultarresumenesgenerados.context.SetSubmitInitialConfig(context);
      objprcconsultarresumenesgenerados.initialize();
      // The callback is this instance's method, but it runs the new instance passed as stateInfo.
      System.Threading.ThreadPool.QueueUserWorkItem( new System.Threading.WaitCallback( executePrivateCatch ), objprcconsultarresumenesgenerados );
   }

   /// <summary>
   /// Wraps the queued run so that an exception is written to the event log before it propagates.
   /// </summary>
   private void executePrivateCatch( object stateInfo )
   {
      try
      {
         ((prcconsultarresumenesgenerados)stateInfo).executePrivate();
      }
      catch ( Exception e )
      {
         GXUtil.SaveToEventLog("Design", e);
         throw e;
      }
   }

   private void executePrivate( )
   {
      // The out value passes through GXt_char1 and is copied back. conditional_P004W2 compares it
      // with "S" to decide whether the company filter applies.
      GXt_char1 = AV30EjecutarProcesosIndependientes;
      new prcgetparm(context ).execute(  "EJEC_PROC_INDEPENDIENTES", out  GXt_char1) ;
      AV30EjecutarProcesosIndependientes = GXt_char1;
      /* Using cursor P004W2 */
      pr_default.dynParam(0, new Object[]{ new Object[]{
                                           AV21ParmEmpresaId ,
                                           AV30EjecutarProcesosIndependientes ,
                                           A1EmpresaId } ,
                                           new int[] { 4, 7, 4
                                           } });
      // Cursor 0 gets its SQL from conditional_P004W2. It returns only the company with that id
      // when the id is nonzero or the setting is "S", and otherwise every company in id order.
      pr_default.execute(0, new Object[] {AV21ParmEmpresaId});
      // Status 101 ends each cursor loop in this method; readNext at the end of the body advances
      // the cursor.
      while ( (pr_default.getStatus(0) != 101) )
      {
         // The fetched id lands in the one-element buffer first, and the nested cursor binds it as
         // @EmpresaId.
         A1EmpresaId = P004W2_A1EmpresaId[0];
         /* Using cursor P004W3 */
         pr_default.dynParam(1, new Object[]{ new Object[]{
                                              AV23parmResumenPendienteFecha ,
                                              AV22parmResumenHisoricoSecuencia ,
                                              A212ResumenPendienteFecha ,
                                              A215ResumenHisoricoSecuencia ,
                                              A1EmpresaId ,
                                              A218ResumenHistoricoEnviadoDgi } ,
                                              new int[] { 8, 2, 8, 2, 4, 2
                                              } });
         // Cursor 1 selects this company's rows with ResumenHistoricoEnviadoDgi = 0 under UPDLOCK.
         // The date and sequence conditions are added only for non-default parameters.
         pr_default.execute(1, new Object[] {A1EmpresaId, AV23parmResumenPendienteFecha, AV22parmResumenHisoricoSecuencia});
         while ( (pr_default.getStatus(1) != 101) )
         {
            A215ResumenHisoricoSecuencia = P004W3_A215ResumenHisoricoSecuencia[0];
            A212ResumenPendienteFecha = P004W3_A212ResumenPendienteFecha[0];
            A218ResumenHistoricoEnviadoDgi = P004W3_A218ResumenHistoricoEnviadoDgi[0];
            A217ResumenHistoricoEstado = P004W3_A217ResumenHistoricoEstado[0];
            // The null flag comes from wasNull on the state column. Both branches below clear it,
            // because each one sets a value that the update must write as a real string.
            n217ResumenHistoricoEstado = P004W3_n217ResumenHistoricoEstado[0];
            new prcdebugfile(context ).execute(  AV35Pgmname,  " antes de enviar la consulta") ;
            // RTrim makes a NULL or all-blank state count as empty, so "  " becomes PE. Any other
            // state, PE included, becomes FC. The update below then writes only the state, through
            // cursor 2, keyed by company, date and sequence.
            if ( String.IsNullOrEmpty(StringUtil.RTrim( A217ResumenHistoricoEstado)) )
            {
               new prcdebugfile(context ).execute(  AV35Pgmname,  "el estado es vacio") ;
               A217ResumenHistoricoEstado = "PE";
               n217ResumenHistoricoEstado = false;
               new prcdebugfile(context ).execute(  AV35Pgmname,  "cambio estado a pendiente") ;
            }
            else
            {
               // Reached for any non-blank state. A row already in PE is therefore moved to FC
               // here, before the second pass queries it.
               new prcdebugfile(context ).execute(  AV35Pgmname,  "El estado es fallo consulta - Segunda iteración") ;
               A217ResumenHistoricoEstado = "FC";
               n217ResumenHistoricoEstado = false;
            }
            /* Optimized UPDATE. */
            pr_default.execute(2, new Object[] {n217ResumenHistoricoEstado, A217ResumenHistoricoEstado, A1EmpresaId, A212ResumenPendienteFecha, A215ResumenHisoricoSecuencia});
            pr_default.close(2);
            // Flags ResumenPendienteHistorico as changed for the Default data store's smart cache
            // after each row update.
            dsDefault.SmartCacheProvider.SetUpdated("ResumenPendienteHistorico");
            /* End optimized UPDATE. */
            pr_default.readNext(1);
         }
         // Cursor 1 is reopened for every company, so it is closed before the outer cursor
         // advances.
         pr_default.close(1);
         pr_default.readNext(0);
      }
      pr_default.close(0);
      AV29FechaHoraActual = DateTimeUtil.ServerNow( context, "DEFAULT");
      /* Using cursor P004W5 */
      pr_default.dynParam(3, new Object[]{ new Object[]{
                                           AV21ParmEmpresaId ,
                                           AV30EjecutarProcesosIndependientes ,
                                           A1EmpresaId } ,
                                           new int[] { 4, 7, 4
                                           } });
      // Cursor 3 reruns the same company query with the same parameters for the second pass.
      pr_default.execute(3, new Object[] {AV21ParmEmpresaId});
      while ( (pr_default.getStatus(3) != 101) )
      {
         A1EmpresaId = P004W5_A1EmpresaId[0];
         /* Using cursor P004W6 */
         pr_default.dynParam(4, new Object[]{ new Object[]{
                                              AV23parmResumenPendienteFecha ,
                                              AV22parmResumenHisoricoSecuencia ,
                                              A212ResumenPendienteFecha ,
                                              A215ResumenHisoricoSecuencia ,
                                              A217ResumenHistoricoEstado ,
                                              A1EmpresaId ,
                                              A218ResumenHistoricoEnviadoDgi } ,
                                              new int[] { 8, 2, 8, 2, 7, 10, 4, 2
                                              } });
         // Cursor 4 picks the rows still unreceived and in PE or FC, which includes those the
         // first pass just marked, with the same optional date and sequence filters.
         pr_default.execute(4, new Object[] {A1EmpresaId, AV23parmResumenPendienteFecha, AV22parmResumenHisoricoSecuencia});
         while ( (pr_default.getStatus(4) != 101) )
         {
            A217ResumenHistoricoEstado = P004W6_A217ResumenHistoricoEstado[0];
            n217ResumenHistoricoEstado = P004W6_n217ResumenHistoricoEstado[0];
            A215ResumenHisoricoSecuencia = P004W6_A215ResumenHisoricoSecuencia[0];
            A212ResumenPendienteFecha = P004W6_A212ResumenPendienteFecha[0];
            A218ResumenHistoricoEnviadoDgi = P004W6_A218ResumenHistoricoEnviadoDgi[0];
            A230ResumenHistoricoWSError = P004W6_A230ResumenHistoricoWSError[0];
            A260ResumenHistoricoWSRespuesta = P004W6_A260ResumenHistoricoWSRespuesta[0];
            A409ResumenHistoricoWSRespuestaCon = P004W6_A409ResumenHistoricoWSRespuestaCon[0];
            // A fresh reply object for each row keeps one row's parsed status collection from
            // carrying over to the next.
            AV25WS_Efactura_ConsultasACKConsultaEnviosReporte = new SdtWS_eFactura_ConsultasACKConsultaEnviosReporte(context);
            new prcdebugfile(context ).execute(  AV35Pgmname,  "enviando consulta") ;
            AV12empresaId = A1EmpresaId;
            // Cleared first so that a successful reply overwrites any error stored on the row
            // earlier.
            A230ResumenHistoricoWSError = "";
            // The request names the row's summary date and sequence; Idemisor is always sent as 0.
            AV24Ws_efactura_consultasConsultaEnviosReporte.gxTpr_Fecharesumen = A212ResumenPendienteFecha;
            AV24Ws_efactura_consultasConsultaEnviosReporte.gxTpr_Idemisor = 0;
            AV24Ws_efactura_consultasConsultaEnviosReporte.gxTpr_Secuencia = A215ResumenHisoricoSecuencia;
            AV9ResumenHisoricoSecuencia = A215ResumenHisoricoSecuencia;
            // The request is serialized with ConsultaEnviosReporte as root element and placed in
            // the envelope's Xmldata.
            AV14WS_eFacturaData.gxTpr_Xmldata = ((GxUserType)(AV24Ws_efactura_consultasConsultaEnviosReporte)).ToXml(false, true, "ConsultaEnviosReporte", "http://dgi.gub.uy");
            GXt_boolean2 = AV19error;
            // The company id and the "REPORTESENVIADOS" operation go in. The reply envelope, an
            // error message and an error flag come out, and the flag is routed through
            // GXt_boolean2.
            new calldgiwebserviceconsulta(context ).execute(  AV12empresaId,  "REPORTESENVIADOS",  AV14WS_eFacturaData, out  AV17WS_eFacturaDataResult, out  AV20errormsg, out  GXt_boolean2) ;
            AV19error = GXt_boolean2;
            // The raw reply is stored before the error check; the error branch blanks it again.
            A260ResumenHistoricoWSRespuesta = AV17WS_eFacturaDataResult.gxTpr_Xmldata;
            // On a service error the row keeps the state and EnviadoDgi values it was read with,
            // PE or FC and 0. RespuestaCon also keeps its read value. As a result, the second pass
            // of a later run selects the row again.
            if ( AV19error )
            {
               A260ResumenHistoricoWSRespuesta = "";
               A230ResumenHistoricoWSError = AV20errormsg;
            }
            else
            {
               // A reply that cannot be parsed does not stop the loop. The error text is stored,
               // and the state is still derived from whatever the reply object's collection holds.
               try
               {
                  AV25WS_Efactura_ConsultasACKConsultaEnviosReporte.FromXml(AV17WS_eFacturaDataResult.gxTpr_Xmldata, "");
                  A230ResumenHistoricoWSError = "";
               }
               catch ( Exception e )
               {
                  // The stored message joins the reply XML, the exception text and the request
                  // XML, so the failing exchange can be read from the row.
                  AV20errormsg = e.ToString();
                  AV20errormsg = "Respuesta no valida : " + AV17WS_eFacturaDataResult.gxTpr_Xmldata + StringUtil.NewLine( ) + " Descripción : " + AV20errormsg + " para la entrada : " + AV14WS_eFacturaData.gxTpr_Xmldata;
                  A230ResumenHistoricoWSError = AV20errormsg;
               }
               // If the reply holds no status items, estado stays "" and falls through to PE
               // below.
               AV26estado = "";
               AV38I = 1;
               // Scans the 1-based collection and stops at the first status other than BR, so
               // estado ends as that status, or as the last one if all are BR. Examples: [BR, BR,
               // AR] gives "AR"; [BR, BR] gives "BR".
               while ( AV38I <= AV25WS_Efactura_ConsultasACKConsultaEnviosReporte.gxTpr_Colecciondatosreporte.Count )
               {
                  AV26estado = ((SdtWS_eFactura_ConsultasDatosReporte)AV25WS_Efactura_ConsultasACKConsultaEnviosReporte.gxTpr_Colecciondatosreporte.Item(AV38I)).gxTpr_Estado;
                  if ( StringUtil.StrCmp(AV26estado, "BR") != 0 )
                  {
                     break;
                  }
                  AV38I = (short)(AV38I+1);
               }
               new prcdebugfile(context ).execute(  AV35Pgmname,  "estado") ;
               new prcdebugfile(context ).execute(  AV35Pgmname,  AV26estado) ;
               // AR, DR, ER and BR are final answers: each stores a state and sets EnviadoDgi to
               // 1, which keeps the row out of both cursors from then on.
               if ( StringUtil.StrCmp(AV26estado, "AR") == 0 )
               {
                  A217ResumenHistoricoEstado = "AR";
                  n217ResumenHistoricoEstado = false;
                  A218ResumenHistoricoEnviadoDgi = 1;
               }
               else if ( StringUtil.StrCmp(AV26estado, "DR") == 0 )
                  {
                     A217ResumenHistoricoEstado = "DR";
                     n217ResumenHistoricoEstado = false;
                     A218ResumenHistoricoEnviadoDgi = 1;
                  }
                  else if ( StringUtil.StrCmp(AV26estado, "ER") == 0 )
                     {
                        // An ER reply is stored under the code FR.
                        A217ResumenHistoricoEstado = "FR";
                        n217ResumenHistoricoEstado = false;
                        A218ResumenHistoricoEnviadoDgi = 1;
                     }
                     else if ( StringUtil.StrCmp(AV26estado, "BR") == 0 )
                        {
                           A217ResumenHistoricoEstado = "BR";
                           n217ResumenHistoricoEstado = false;
                           A218ResumenHistoricoEnviadoDgi = 1;
                        }
                        else
                        {
                           // Any other status, or an empty one, stores PE. EnviadoDgi keeps its
                           // read value of 0, so a later run queries this row again.
                           A217ResumenHistoricoEstado = "PE";
                           n217ResumenHistoricoEstado = false;
                        }
               // The consulted reply goes to RespuestaCon only on this non-error path.
               A409ResumenHistoricoWSRespuestaCon = AV17WS_eFacturaDataResult.gxTpr_Xmldata;
            }
            // Cursor 5 writes the state, EnviadoDgi, the error and both replies, keyed by company,
            // date and sequence. This argument order must match setParameters case 5.
            pr_default.execute(5, new Object[] {n217ResumenHistoricoEstado, A217ResumenHistoricoEstado, A218ResumenHistoricoEnviadoDgi, A230ResumenHistoricoWSError, A260ResumenHistoricoWSRespuesta, A409ResumenHistoricoWSRespuestaCon, A1EmpresaId, A212ResumenPendienteFecha, A215ResumenHisoricoSecuencia});
            pr_default.close(5);
            dsDefault.SmartCacheProvider.SetUpdated("ResumenPendienteHistorico");
            pr_default.readNext(4);
         }
         pr_default.close(4);
         pr_default.readNext(3);
      }
      pr_default.close(3);
      // No commit happens before this point, so the updates from both passes stay uncommitted
      // until cleanup runs.
      cleanup();
   }

   public void cleanup( )
   {
      // Commits every update of both passes at once. The update locks taken by the UPDLOCK selects
      // are held until this transaction ends.
      context.CommitDataStores("prcConsultarResumenesGenerados");
      CloseOpenCursors();
      // Closes connections only when this instance created its own context.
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
   /// Resets the working fields and allocates the result buffers. The buffers must exist before
   /// pr_default is built, because the provider receives these same arrays.
   /// </summary>
   public override void initialize( )
   {
      AV30EjecutarProcesosIndependientes = "";
      GXt_char1 = "";
      scmdbuf = "";
      P004W2_A1EmpresaId = new long[1] ;
      A212ResumenPendienteFecha = DateTime.MinValue;
      P004W3_A1EmpresaId = new long[1] ;
      P004W3_A215ResumenHisoricoSecuencia = new short[1] ;
      P004W3_A212ResumenPendienteFecha = new DateTime[] {DateTime.MinValue} ;
      P004W3_A218ResumenHistoricoEnviadoDgi = new short[1] ;
      P004W3_A217ResumenHistoricoEstado = new string[] {""} ;
      P004W3_n217ResumenHistoricoEstado = new bool[] {false} ;
      A217ResumenHistoricoEstado = "";
      AV35Pgmname = "";
      AV29FechaHoraActual = (DateTime)(DateTime.MinValue);
      P004W5_A1EmpresaId = new long[1] ;
      P004W6_A1EmpresaId = new long[1] ;
      P004W6_A217ResumenHistoricoEstado = new string[] {""} ;
      P004W6_n217ResumenHistoricoEstado = new bool[] {false} ;
      P004W6_A215ResumenHisoricoSecuencia = new short[1] ;
      P004W6_A212ResumenPendienteFecha = new DateTime[] {DateTime.MinValue} ;
      P004W6_A218ResumenHistoricoEnviadoDgi = new short[1] ;
      P004W6_A230ResumenHistoricoWSError = new string[] {""} ;
      P004W6_A260ResumenHistoricoWSRespuesta = new string[] {""} ;
      P004W6_A409ResumenHistoricoWSRespuestaCon = new string[] {""} ;
      A230ResumenHistoricoWSError = "";
      A260ResumenHistoricoWSRespuesta = "";
      A409ResumenHistoricoWSRespuestaCon = "";
      AV25WS_Efactura_ConsultasACKConsultaEnviosReporte = new SdtWS_eFactura_ConsultasACKConsultaEnviosReporte(context);
      AV24Ws_efactura_consultasConsultaEnviosReporte = new SdtWS_eFactura_ConsultasConsultaEnviosReporte(context);
      AV14WS_eFacturaData = new SdtWS_eFacturaData(context);
      AV17WS_eFacturaDataResult = new SdtWS_eFacturaData(context);
      AV20errormsg = "";
      AV26estado = "";
      // Gives the provider one buffer group per cursor, in cursor order 0 to 5. The update cursors
      // 2 and 5 get empty groups. Within each group the order must match the buf indexes used in
      // getResults.
      pr_default = new DataStoreProvider(context, new prcconsultarresumenesgenerados__default(),
         new Object[][] {
             new Object[] {
            P004W2_A1EmpresaId
            }
            , new Object[] {
            P004W3_A1EmpresaId, P004W3_A215ResumenHisoricoSecuencia, P004W3_A212ResumenPendienteFecha, P004W3_A218ResumenHistoricoEnviadoDgi, P004W3_A217ResumenHistoricoEstado, P004W3_n217ResumenHistoricoEstado
            }
            , new Object[] {
            }
            , new Object[] {
            P004W5_A1EmpresaId
            }
            , new Object[] {
            P004W6_A1EmpresaId, P004W6_A217ResumenHistoricoEstado, P004W6_n217ResumenHistoricoEstado, P004W6_A215ResumenHisoricoSecuencia, P004W6_A212ResumenPendienteFecha, P004W6_A218ResumenHistoricoEnviadoDgi, P004W6_A230ResumenHistoricoWSError, P004W6_A260ResumenHistoricoWSRespuesta, P004W6_A409ResumenHistoricoWSRespuestaCon
            }
            , new Object[] {
            }
         }
      );
      AV35Pgmname = "prcConsultarResumenesGenerados";
      AV35Pgmname = "prcConsultarResumenesGenerados";
      context.Gx_err = 0;
   }

   private short AV22parmResumenHisoricoSecuencia ;
   private short A215ResumenHisoricoSecuencia ;
   private short A218ResumenHistoricoEnviadoDgi ;
   private short AV9ResumenHisoricoSecuencia ;
   /// <summary>
   /// 1-based index into the reply's status collection.
   /// </summary>
   private short AV38I ;
   private long AV21ParmEmpresaId ;
   private long A1EmpresaId ;
   private long AV12empresaId ;
   private string GXt_char1 ;
   private string scmdbuf ;
   private string A217ResumenHistoricoEstado ;
   private string AV35Pgmname ;
   private DateTime AV29FechaHoraActual ;
   private DateTime AV23parmResumenPendienteFecha ;
   private DateTime A212ResumenPendienteFecha ;
   /// <summary>
   /// True means the state is written as NULL; setParameters checks it first for cursors 2 and 5.
   /// </summary>
   private bool n217ResumenHistoricoEstado ;
   private bool AV19error ;
   private bool GXt_boolean2 ;
   private string A260ResumenHistoricoWSRespuesta ;
   private string A409ResumenHistoricoWSRespuestaCon ;
   private string AV30EjecutarProcesosIndependientes ;
   private string A230ResumenHistoricoWSError ;
   private string AV20errormsg ;
   private string AV26estado ;
   private IGxDataStore dsCouldAPP ;
   private IGxDataStore dsDefault ;
   /// <summary>
   /// Runs all six cursors defined by the helper class; the cursor number passed to it picks the
   /// definition.
   /// </summary>
   private IDataStoreProvider pr_default ;
   /// <summary>
   /// One-element buffers: getResults overwrites slot 0 on every fetch, and executePrivate copies
   /// it into the matching A-prefixed field.
   /// </summary>
   private long[] P004W2_A1EmpresaId ;
   private long[] P004W3_A1EmpresaId ;
   private short[] P004W3_A215ResumenHisoricoSecuencia ;
   private DateTime[] P004W3_A212ResumenPendienteFecha ;
   private short[] P004W3_A218ResumenHistoricoEnviadoDgi ;
   private string[] P004W3_A217ResumenHistoricoEstado ;
   private bool[] P004W3_n217ResumenHistoricoEstado ;
   private long[] P004W5_A1EmpresaId ;
   private long[] P004W6_A1EmpresaId ;
   private string[] P004W6_A217ResumenHistoricoEstado ;
   private bool[] P004W6_n217ResumenHistoricoEstado ;
   private short[] P004W6_A215ResumenHisoricoSecuencia ;
   private DateTime[] P004W6_A212ResumenPendienteFecha ;
   private short[] P004W6_A218ResumenHistoricoEnviadoDgi ;
   private string[] P004W6_A230ResumenHistoricoWSError ;
   private string[] P004W6_A260ResumenHistoricoWSRespuesta ;
   private string[] P004W6_A409ResumenHistoricoWSRespuestaCon ;
   private SdtWS_eFacturaData AV14WS_eFacturaData ;
   private SdtWS_eFacturaData AV17WS_eFacturaDataResult ;
   private SdtWS_eFactura_ConsultasConsultaEnviosReporte
   AV24Ws_efactura_consultasConsultaEnviosReporte ;
   private SdtWS_eFactura_ConsultasACKConsultaEnviosReporte
   AV25WS_Efactura_ConsultasACKConsultaEnviosReporte ;
}

/// <summary>
/// Builds the dynamic SQL of the company and history queries and binds parameters only for the
/// conditions included.
/// </summary>
public class prcconsultarresumenesgenerados__default : DataStoreHelperBase, IDataStoreHelper
{
   /// <summary>
   /// Returns the SQL text plus an omit-flag array. A flag of 1 means the condition was left out,
   /// and setParameters then skips binding its value.
   /// </summary>
   protected Object[] conditional_P004W2( IGxContext context ,
                                          long AV21ParmEmpresaId ,
                                          string AV30EjecutarProcesosIndependientes ,
                                          long A1EmpresaId )
   {
      string sWhereString = "";
      string scmdexec;
      short[] GXv_int3 = new short[1];
      Object[] GXv_Object4 = new Object[2];
      scmdexec = "SELECT [EmpresaId] FROM [Empresa] WITH (NOLOCK)";
      // Example: with id 0 and setting "N" there is no WHERE and every company is listed. With id
      // 0 and setting "S" the query becomes WHERE EmpresaId = 0. With id 7, only company 7 is
      // listed, whatever the setting.
      if ( ( AV21ParmEmpresaId != 0 ) || ( StringUtil.StrCmp(AV30EjecutarProcesosIndependientes, "S") == 0 ) )
      {
         sWhereString = sWhereString + " ([EmpresaId] = @AV21ParmEmpresaId)";
      }
      else
      {
         GXv_int3[0] = 1;
      }
      // WHERE is appended only when a condition was added, so the unfiltered query stays valid
      // SQL.
      if ( StringUtil.StrCmp("", sWhereString) != 0 )
      {
         scmdexec = scmdexec + " WHERE " + sWhereString;
      }
      scmdexec = scmdexec + " ORDER BY [EmpresaId]";
      GXv_Object4[0] = scmdexec;
      GXv_Object4[1] = GXv_int3;
      return GXv_Object4 ;
   }

   /// <summary>
   /// The company's rows not yet received by the tax authority; the date and sequence filters
   /// only when given.
   /// </summary>
   protected Object[] conditional_P004W3( IGxContext context ,
                                          DateTime AV23parmResumenPendienteFecha ,
                                          short AV22parmResumenHisoricoSecuencia ,
                                          DateTime A212ResumenPendienteFecha ,
                                          short A215ResumenHisoricoSecuencia ,
                                          long A1EmpresaId ,
                                          short A218ResumenHistoricoEnviadoDgi )
   {
      string sWhereString = "";
      string scmdexec;
      short[] GXv_int5 = new short[3];
      Object[] GXv_Object6 = new Object[2];
      scmdexec = "SELECT [EmpresaId], [ResumenHisoricoSecuencia], [ResumenPendienteFecha], [ResumenHistoricoEnviadoDgi], [ResumenHistoricoEstado] FROM [ResumenPendienteHistorico] WITH (UPDLOCK)";
      // The company and not-yet-received conditions are always present. Omit flag 0 is never set,
      // so @EmpresaId is always bound.
      scmdexec = scmdexec + " WHERE ([EmpresaId] = @EmpresaId and [ResumenHistoricoEnviadoDgi] = 0)";
      // DateTime.MinValue means no date was given; likewise a sequence of 0 means none was given.
      if ( ! (DateTime.MinValue==AV23parmResumenPendienteFecha) )
      {
         sWhereString = sWhereString + " and ([ResumenPendienteFecha] = @AV23parmResumenPendienteFecha)";
      }
      else
      {
         GXv_int5[1] = 1;
      }
      if ( ! (0==AV22parmResumenHisoricoSecuencia) )
      {
         sWhereString = sWhereString + " and ([ResumenHisoricoSecuencia] = @AV22parmResumenHisoricoSecuencia)";
      }
      else
      {
         GXv_int5[2] = 1;
      }
      // Each optional condition starts with " and", so the string is appended directly after the
      // fixed WHERE clause.
      scmdexec = scmdexec + sWhereString;
      scmdexec = scmdexec + " ORDER BY [EmpresaId], [ResumenPendienteFecha], [ResumenHisoricoSecuencia]";
      GXv_Object6[0] = scmdexec;
      GXv_Object6[1] = GXv_int5;
      return GXv_Object6 ;
   }

   /// <summary>
   /// The company's rows not yet received and in state PE or FC; the date and sequence filters
   /// only when given.
   /// </summary>
   protected Object[] conditional_P004W6( IGxContext context ,
                                          DateTime AV23parmResumenPendienteFecha ,
                                          short AV22parmResumenHisoricoSecuencia ,
                                          DateTime A212ResumenPendienteFecha ,
                                          short A215ResumenHisoricoSecuencia ,
                                          string A217ResumenHistoricoEstado ,
                                          long A1EmpresaId ,
                                          short A218ResumenHistoricoEnviadoDgi )
   {
      string sWhereString = "";
      string scmdexec;
      short[] GXv_int7 = new short[3];
      Object[] GXv_Object8 = new Object[2];
      scmdexec = "SELECT [EmpresaId], [ResumenHistoricoEstado], [ResumenHisoricoSecuencia], [ResumenPendienteFecha], [ResumenHistoricoEnviadoDgi], [ResumenHistoricoWSError], [ResumenHistoricoWSRespuesta], [ResumenHistoricoWSRespuestaCon] FROM [ResumenPendienteHistorico] WITH (UPDLOCK)";
      // Same fixed conditions as conditional_P004W3, plus a state restricted to PE or FC.
      scmdexec = scmdexec + " WHERE ([EmpresaId] = @EmpresaId and [ResumenHistoricoEnviadoDgi] = 0) and ([ResumenHistoricoEstado] = 'PE' or [ResumenHistoricoEstado] = 'FC')";
      if ( ! (DateTime.MinValue==AV23parmResumenPendienteFecha) )
      {
         sWhereString = sWhereString + " and ([ResumenPendienteFecha] = @AV23parmResumenPendienteFecha)";
      }
      else
      {
         GXv_int7[1] = 1;
      }
      if ( ! (0==AV22parmResumenHisoricoSecuencia) )
      {
         sWhereString = sWhereString + " and ([ResumenHisoricoSecuencia] = @AV22parmResumenHisoricoSecuencia)";
      }
      else
      {
         GXv_int7[2] = 1;
      }
      scmdexec = scmdexec + sWhereString;
      scmdexec = scmdexec + " ORDER BY [EmpresaId], [ResumenPendienteFecha], [ResumenHisoricoSecuencia]";
      GXv_Object8[0] = scmdexec;
      GXv_Object8[1] = GXv_int7;
      return GXv_Object8 ;
   }

   /// <summary>
   /// dynConstraints arrive in the same order as the object arrays passed to dynParam in
   /// executePrivate. The company cursors 0 and 3 share one builder.
   /// </summary>
   public override Object [] getDynamicStatement( int cursor ,
                                                  IGxContext context ,
                                                  Object [] dynConstraints )
   {
      switch ( cursor )
      {
            case 0 :
            case 3 :
                  return conditional_P004W2(context, (long)dynConstraints[0] , (string)dynConstraints[1] , (long)dynConstraints[2] );
            case 1 :
                  return conditional_P004W3(context, (DateTime)dynConstraints[0] , (short)dynConstraints[1] , (DateTime)dynConstraints[2] , (short)dynConstraints[3] , (long)dynConstraints[4] , (short)dynConstraints[5] );
            case 4 :
                  return conditional_P004W6(context, (DateTime)dynConstraints[0] , (short)dynConstraints[1] , (DateTime)dynConstraints[2] , (short)dynConstraints[3] , (string)dynConstraints[4] , (long)dynConstraints[5] , (short)dynConstraints[6] );
      }
      // Cursors without conditions, here the two UPDATEs, use the fixed SQL in their definitions.
      return base.getDynamicStatement(cursor, context, dynConstraints);
   }

   /// <summary>
   /// The index of each cursor here is the number executePrivate passes to pr_default, so this
   /// order must not change.
   /// </summary>
   public ICursor[] getCursors( )
   {
      cursorDefinitions();
      return new Cursor[] {
       new ForEachCursor(def[0])
      ,new ForEachCursor(def[1])
      ,new UpdateCursor(def[2])
      ,new ForEachCursor(def[3])
      ,new ForEachCursor(def[4])
      ,new UpdateCursor(def[5])
    };
   }

   /// <summary>
   /// Static, so it is shared by every instance and built on the first getCursors call.
   /// </summary>
   private static CursorDef[] def;
   private void cursorDefinitions( )
   {
      if ( def == null )
      {
         Object[] prmP004W2;
         prmP004W2 = new Object[] {
         new Object[] {"@AV21ParmEmpresaId",SqlDbType.Decimal,18,0}
         };
         Object[] prmP004W3;
         prmP004W3 = new Object[] {
         new Object[] {"@EmpresaId",SqlDbType.Decimal,18,0} ,
         new Object[] {"@AV23parmResumenPendienteFecha",SqlDbType.DateTime,8,0} ,
         new Object[] {"@AV22parmResumenHisoricoSecuencia",SqlDbType.SmallInt,4,0}
         };
         Object[] prmP004W4;
         prmP004W4 = new Object[] {
         new Object[] {"@ResumenHistoricoEstado",SqlDbType.Char,2,0} ,
         new Object[] {"@EmpresaId",SqlDbType.Decimal,18,0} ,
         new Object[] {"@ResumenPendienteFecha",SqlDbType.DateTime,8,0} ,
         new Object[] {"@ResumenHisoricoSecuencia",SqlDbType.SmallInt,4,0}
         };
         Object[] prmP004W7;
         prmP004W7 = new Object[] {
         new Object[] {"@ResumenHistoricoEstado",SqlDbType.Char,2,0} ,
         new Object[] {"@ResumenHistoricoEnviadoDgi",SqlDbType.SmallInt,4,0} ,
         new Object[] {"@ResumenHistoricoWSError",SqlDbType.VarChar,2000,0} ,
         new Object[] {"@ResumenHistoricoWSRespuesta",SqlDbType.Text,2097152,0} ,
         new Object[] {"@ResumenHistoricoWSRespuestaCon",SqlDbType.Text,2097152,0} ,
         new Object[] {"@EmpresaId",SqlDbType.Decimal,18,0} ,
         new Object[] {"@ResumenPendienteFecha",SqlDbType.DateTime,8,0} ,
         new Object[] {"@ResumenHisoricoSecuencia",SqlDbType.SmallInt,4,0}
         };
         // The dynamic cursors carry the text "scmdbuf" and take their SQL from
         // getDynamicStatement. P004W5 and P004W6 reuse the parameter lists of P004W2 and P004W3
         // because their conditions are identical.
         def= new CursorDef[] {
             new CursorDef("P004W2", "scmdbuf", false, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, false, this,prmP004W2, 100,0, true,false )
            ,new CursorDef("P004W3", "scmdbuf", true, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, false, this,prmP004W3, 1,0, true,false )
            ,new CursorDef("P004W4", "UPDATE [ResumenPendienteHistorico] SET [ResumenHistoricoEstado]=@ResumenHistoricoEstado  WHERE [EmpresaId] = @EmpresaId AND [ResumenPendienteFecha] = @ResumenPendienteFecha AND [ResumenHisoricoSecuencia] = @ResumenHisoricoSecuencia", GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK,prmP004W4)
            ,new CursorDef("P004W5", "scmdbuf", false, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, false, this,prmP004W2, 100,0, true,false )
            ,new CursorDef("P004W6", "scmdbuf", true, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, false, this,prmP004W3, 1,0, true,false )
            ,new CursorDef("P004W7", "UPDATE [ResumenPendienteHistorico] SET [ResumenHistoricoEstado]=@ResumenHistoricoEstado, [ResumenHistoricoEnviadoDgi]=@ResumenHistoricoEnviadoDgi, [ResumenHistoricoWSError]=@ResumenHistoricoWSError, [ResumenHistoricoWSRespuesta]=@ResumenHistoricoWSRespuesta, [ResumenHistoricoWSRespuestaCon]=@ResumenHistoricoWSRespuestaCon  WHERE [EmpresaId] = @EmpresaId AND [ResumenPendienteFecha] = @ResumenPendienteFecha AND [ResumenHisoricoSecuencia] = @ResumenHisoricoSecuencia", GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK,prmP004W7)
         };
      }
   }

   /// <summary>
   /// Copies one fetched row into the cursor's buffer group. Column numbers are 1-based and follow
   /// each SELECT's column list.
   /// </summary>
   public void getResults( int cursor ,
                           IFieldGetter rslt ,
                           Object[] buf )
   {
      switch ( cursor )
      {
            case 0 :
            case 3 :
               ((long[]) buf[0])[0] = rslt.getLong(1);
               return;
            // The state is read as a 2-character string, and its wasNull result goes to buf[5],
            // which becomes n217ResumenHistoricoEstado.
            case 1 :
               ((long[]) buf[0])[0] = rslt.getLong(1);
               ((short[]) buf[1])[0] = rslt.getShort(2);
               ((DateTime[]) buf[2])[0] = rslt.getGXDate(3);
               ((short[]) buf[3])[0] = rslt.getShort(4);
               ((string[]) buf[4])[0] = rslt.getString(5, 2);
               ((bool[]) buf[5])[0] = rslt.wasNull(5);
               return;
            // Cursor 4 lists the state second, so its buffer order differs from cursor 1's. The
            // error column is read as varchar, and both replies as long text.
            case 4 :
               ((long[]) buf[0])[0] = rslt.getLong(1);
               ((string[]) buf[1])[0] = rslt.getString(2, 2);
               ((bool[]) buf[2])[0] = rslt.wasNull(2);
               ((short[]) buf[3])[0] = rslt.getShort(3);
               ((DateTime[]) buf[4])[0] = rslt.getGXDate(4);
               ((short[]) buf[5])[0] = rslt.getShort(5);
               ((string[]) buf[6])[0] = rslt.getVarchar(6);
               ((string[]) buf[7])[0] = rslt.getLongVarchar(7);
               ((string[]) buf[8])[0] = rslt.getLongVarchar(8);
               return;
      }
   }

   /// <summary>
   /// For the dynamic cursors parms holds the omit flags first, then the values.
   /// </summary>
   public void setParameters( int cursor ,
                              IFieldSetter stmt ,
                              Object[] parms )
   {
      short sIdx;
      switch ( cursor )
      {
            // parms[0] is the omit flag and parms[1] the id. With no filter nothing is bound,
            // matching the SQL without WHERE.
            case 0 :
            case 3 :
               sIdx = 0;
               if ( (short)parms[0] == 0 )
               {
                  sIdx = (short)(sIdx+1);
                  stmt.SetParameter(sIdx, (long)parms[1]);
               }
               return;
            // Flags are parms[0..2] and values parms[3..5]. Example: date given and sequence 0
            // gives flags [0,0,1]. EmpresaId is then bound as 1 and the date as 2, and the
            // sequence is skipped, matching the two placeholders in the SQL.
            case 1 :
            case 4 :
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
            // Binds the P004W4 update: state (or NULL), then company, date and sequence for the
            // key.
            case 2 :
               if ( (bool)parms[0] )
               {
                  stmt.setNull(1 , SqlDbType.Char);
               }
               else
               {
                  stmt.SetParameter(1, (string)parms[1]);
               }
               stmt.SetParameter(2, (long)parms[2]);
               stmt.SetParameter(3, (DateTime)parms[3]);
               stmt.SetParameter(4, (short)parms[4]);
               return;
            // Binds the P004W7 update in placeholder order: state (or NULL), EnviadoDgi, error,
            // reply, consulted reply, then the three key columns.
            case 5 :
               if ( (bool)parms[0] )
               {
                  stmt.setNull(1 , SqlDbType.Char);
               }
               else
               {
                  stmt.SetParameter(1, (string)parms[1]);
               }
               stmt.SetParameter(2, (short)parms[2]);
               stmt.SetParameter(3, (string)parms[3]);
               stmt.SetParameter(4, (string)parms[4]);
               stmt.SetParameter(5, (string)parms[5]);
               stmt.SetParameter(6, (long)parms[6]);
               stmt.SetParameter(7, (DateTime)parms[7]);
               stmt.SetParameter(8, (short)parms[8]);
               return;
      }
   }

}

}
