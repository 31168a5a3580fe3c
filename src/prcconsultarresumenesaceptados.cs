/*
 * Asks the e-invoicing consultation web service about each stored summary report row that has the
 * sent flag 1 and state "AR". It then writes the state it reads back, along with the error text
 * and the raw response, into that row. executePrivate walks an outer cursor over Empresa ids. For
 * each id it walks an inner locked cursor over ResumenPendienteHistorico, builds a request XML,
 * calls calldgiwebserviceconsulta, parses the reply and issues one UPDATE per row. The __default
 * helper builds both SELECT statements at run time, leaving out filters whose parameter is empty,
 * and binds only the parameters still present. initialize must run before executePrivate because
 * it creates the data store provider and the row buffers, and cleanup commits and closes
 * afterwards.
 */
using System;
using System.Data;
using GeneXus.Application;
using GeneXus.Utils;
using GeneXus.Cryptography;
using System.Threading;
using GeneXus.Procedure;
using GeneXus.XML;
using System.Xml.Serialization;
using GeneXus.Search;
using GeneXus.Programs;
using GeneXus.Data;
using GeneXus.Data.ADO;
using GeneXus.Data.NTier;
using GeneXus.Data.NTier.ADO;
using GeneXus.Programs.wwpbaseobjects;
namespace GeneXus.Programs {
   public class prcconsultarresumenesaceptados : GXProcedure
   {
      /// <summary>
      /// Standalone constructor: it creates its own context and loads the data stores, and IsMain =
      /// true makes cleanup close the connections this instance opened.
      /// </summary>
      public prcconsultarresumenesaceptados( )
      {
         context = new GxContext(  );
         DataStoreUtil.LoadDataStores( context);
         dsCouldAPP = context.GetDataStore("CouldAPP");
         dsDefault = context.GetDataStore("Default");
         IsMain = true;
         context.SetDefaultTheme("Classic");
      }

      /// <summary>
      /// Nested constructor: it reuses the caller's context, and IsMain = false leaves connection
      /// closing to the caller.
      /// </summary>
      public prcconsultarresumenesaceptados( IGxContext context )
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
      /// Synchronous entry point. The parameters are stored first, then initialize builds the
      /// cursor provider, and executePrivate runs the whole batch on the calling thread. A zero
      /// company id, a DateTime.MinValue date or a zero sequence each removes the matching filter
      /// from the queries.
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
      /// Asynchronous entry point. It prepares a separate instance with copies of the parameters
      /// and a submit configuration taken from this context, then queues that instance's
      /// executePrivate on the thread pool and returns at once.
      /// </summary>
      public void executeSubmit( long aP0_ParmEmpresaId ,
                                 DateTime aP1_parmResumenPendienteFecha ,
                                 short aP2_parmResumenHisoricoSecuencia )
      {
         prcconsultarresumenesaceptados objprcconsultarresumenesaceptados;
         objprcconsultarresumenesaceptados = new prcconsultarresumenesaceptados();
         objprcconsultarresumenesaceptados.AV21ParmEmpresaId = aP0_ParmEmpresaId;
         objprcconsultarresumenesaceptados.AV23parmResumenPendienteFecha = aP1_parmResumenPendienteFecha;
         objprcconsultarresumenesaceptados.AV22parmResumenHisoricoSecuencia = aP2_parmResumenHisoricoSecuencia;
         objprcconsultarresumenesaceptados.context.SetSubmitInitialConfig(context);
         objprcconsultarresumenesaceptados.initialize();
         ThreadPool.QueueUserWorkItem( new WaitCallback(executePrivateCatch), objprcconsultarresumenesaceptados);
      }

      /// <summary>
      /// Runs on a pool thread with the instance passed as state. Any exception is written to the
      /// event log under "Design" and then rethrown.
      /// </summary>
      private void executePrivateCatch( object stateInfo )
      {
         try
         {
            ((prcconsultarresumenesaceptados)stateInfo).executePrivate();
         }
         catch ( Exception e )
         {
            GXUtil.SaveToEventLog("Design", e);
            throw;
         }
      }

      private void executePrivate( )
      {
         // Reads the EJEC_PROC_INDEPENDIENTES setting through the GXt_char1 temporary. The value
         // "S" forces the company filter in the outer query even when the company id is 0.
         GXt_char1 = AV32EjecutarProcesosIndependientes;
         new prcgetparm(context ).execute( "EJEC_PROC_INDEPENDIENTES", out  GXt_char1) ;
         AV32EjecutarProcesosIndependientes = GXt_char1;
         AV29FechaHoraActual = DateTimeUtil.ServerNow( context, "DEFAULT");
         // The constraint values are handed to getDynamicStatement in this order, together with
         // their type codes, so the SQL for cursor 0 is built from them at execution time.
         pr_default.dynParam(0, new Object[]{ new Object[]{
                                              AV21ParmEmpresaId ,
                                              AV32EjecutarProcesosIndependientes ,
                                              A1EmpresaId } ,
                                              new int[]{
                                              4, 7, 4
                                              }
         });
         /* Using cursor P004X2 */
         pr_default.execute(0, new Object[] {AV21ParmEmpresaId});
         // Loops until cursor 0 reports status 101, which is returned once the rows are exhausted.
         // Each pass handles one company id in ascending order.
         while ( (pr_default.getStatus(0) != 101) )
         {
            // getResults has filled the single-element buffer with the current row, so it is
            // copied into the row field here.
            A1EmpresaId = P004X2_A1EmpresaId[0];
            new prcdebugfile(context ).execute(  AV36Pgmname, "Ingreso Empresa") ;
            GX_msglist.addItem( "&empresaID PRC:"+A1EmpresaId);
            // Rebuilds the SQL for cursor 1 for this company. The date and sequence filters appear
            // only when those parameters are set.
            pr_default.dynParam(1, new Object[]{ new Object[]{
                                                 AV23parmResumenPendienteFecha ,
                                                 AV22parmResumenHisoricoSecuencia ,
                                                 A212ResumenPendienteFecha ,
                                                 A215ResumenHisoricoSecuencia ,
                                                 A1EmpresaId ,
                                                 A218ResumenHistoricoEnviadoDgi ,
                                                 A217ResumenHistoricoEstado } ,
                                                 new int[]{
                                                 8, 2, 8, 2, 4, 2, 7, 10
                                                 }
            });
            /* Using cursor P004X3 */
            pr_default.execute(1, new Object[] {A1EmpresaId, AV23parmResumenPendienteFecha, AV22parmResumenHisoricoSecuencia});
            // Inner loop over the matching history rows of the current company. Each row is
            // updated through cursor 2 before readNext moves to the next one.
            while ( (pr_default.getStatus(1) != 101) )
            {
               A215ResumenHisoricoSecuencia = P004X3_A215ResumenHisoricoSecuencia[0];
               A212ResumenPendienteFecha = P004X3_A212ResumenPendienteFecha[0];
               A217ResumenHistoricoEstado = P004X3_A217ResumenHistoricoEstado[0];
               n217ResumenHistoricoEstado = P004X3_n217ResumenHistoricoEstado[0];
               A218ResumenHistoricoEnviadoDgi = P004X3_A218ResumenHistoricoEnviadoDgi[0];
               A230ResumenHistoricoWSError = P004X3_A230ResumenHistoricoWSError[0];
               A409ResumenHistoricoWSRespuestaCon = P004X3_A409ResumenHistoricoWSRespuestaCon[0];
               new prcdebugfile(context ).execute(  AV36Pgmname, "Ingreso Reporte") ;
               AV25WS_Efactura_ConsultasACKConsultaEnviosReporte = new SdtWS_eFactura_ConsultasACKConsultaEnviosReporte(context);
               AV12empresaId = A1EmpresaId;
               // Clears the error so that a successful call with a parsable reply stores an empty
               // error text.
               A230ResumenHistoricoWSError = "";
               AV24Ws_efactura_consultasConsultaEnviosReporte.gxTpr_Fecharesumen = A212ResumenPendienteFecha;
               AV24Ws_efactura_consultasConsultaEnviosReporte.gxTpr_Idemisor = 0;
               AV24Ws_efactura_consultasConsultaEnviosReporte.gxTpr_Secuencia = A215ResumenHisoricoSecuencia;
               AV9ResumenHisoricoSecuencia = A215ResumenHisoricoSecuencia;
               AV14WS_eFacturaData.gxTpr_Xmldata = AV24Ws_efactura_consultasConsultaEnviosReporte.ToXml(false, true, "ConsultaEnviosReporte", "http://dgi.gub.uy");
               GXt_boolean2 = AV19error;
               // "REPORTESENVIADOS" selects the consultation. The call returns the reply data, an
               // error message and an error flag, and the flag passes through the GXt_boolean2
               // temporary.
               new calldgiwebserviceconsulta(context ).execute(  AV12empresaId,  "REPORTESENVIADOS",  AV14WS_eFacturaData, out  AV17WS_eFacturaDataResult, out  AV20errormsg, out  GXt_boolean2) ;
               AV19error = GXt_boolean2;
               // A new ACK object is created so that FromXml and the state scan start with no
               // entries.
               AV25WS_Efactura_ConsultasACKConsultaEnviosReporte = new SdtWS_eFactura_ConsultasACKConsultaEnviosReporte(context);
               // When the call itself fails, the update below still runs. The state and raw
               // response keep the values read from the row, and the error text is stored.
               if ( AV19error )
               {
                  A230ResumenHistoricoWSError = AV20errormsg;
               }
               else
               {
                  try
                  {
                     // If the reply XML cannot be parsed, the catch block stores a message
                     // instead. The state scan and the storing of the raw reply below still run in
                     // that case.
                     AV25WS_Efactura_ConsultasACKConsultaEnviosReporte.FromXml(AV17WS_eFacturaDataResult.gxTpr_Xmldata, "");
                     A230ResumenHistoricoWSError = "";
                  }
                  catch ( Exception e )
                  {
                     AV20errormsg = e.ToString();
                     // The stored error joins the raw reply, the exception text and the request
                     // XML. Cursor 2 binds this column as VarChar of length 2000.
                     AV20errormsg = "Respuesta no valida : " + AV17WS_eFacturaDataResult.gxTpr_Xmldata + StringUtil.NewLine( ) + " Descripción : " + AV20errormsg + " para la entrada : " + AV14WS_eFacturaData.gxTpr_Xmldata;
                     A230ResumenHistoricoWSError = AV20errormsg;
                  }
                  // Takes the first state in the collection that is not "BR". For example, the
                  // states [BR, AR, DR] stop at index 2 and give "AR". If every entry is "BR",
                  // "BR" is kept. An empty collection leaves "".
                  AV26estado = "";
                  AV28i = 1;
                  while ( AV28i <= AV25WS_Efactura_ConsultasACKConsultaEnviosReporte.gxTpr_Colecciondatosreporte.Count )
                  {
                     AV26estado = ((SdtWS_eFactura_ConsultasDatosReporte)AV25WS_Efactura_ConsultasACKConsultaEnviosReporte.gxTpr_Colecciondatosreporte.Item(AV28i)).gxTpr_Estado;
                     if ( StringUtil.StrCmp(AV26estado, "BR") != 0 )
                     {
                        if (true) break;
                     }
                     AV28i = (short)(AV28i+1);
                  }
                  // Maps the scanned state onto the row. "AR", "DR" and "BR" are stored unchanged,
                  // "ER" is stored as "FR", and any other value, including "", leaves the state
                  // read from the row. Each branch also clears the null flag so that the UPDATE
                  // writes a value.
                  if ( StringUtil.StrCmp(AV26estado, "AR") == 0 )
                  {
                     A217ResumenHistoricoEstado = "AR";
                     n217ResumenHistoricoEstado = false;
                  }
                  else
                  {
                     if ( StringUtil.StrCmp(AV26estado, "DR") == 0 )
                     {
                        A217ResumenHistoricoEstado = "DR";
                        n217ResumenHistoricoEstado = false;
                     }
                     else
                     {
                        if ( StringUtil.StrCmp(AV26estado, "ER") == 0 )
                        {
                           A217ResumenHistoricoEstado = "FR";
                           n217ResumenHistoricoEstado = false;
                        }
                        else
                        {
                           if ( StringUtil.StrCmp(AV26estado, "BR") == 0 )
                           {
                              A217ResumenHistoricoEstado = "BR";
                              n217ResumenHistoricoEstado = false;
                           }
                        }
                     }
                  }
                  // The raw reply is stored whenever the call itself succeeded, even when parsing
                  // failed.
                  A409ResumenHistoricoWSRespuestaCon = AV17WS_eFacturaDataResult.gxTpr_Xmldata;
               }
               /* Using cursor P004X4 */
               pr_default.execute(2, new Object[] {n217ResumenHistoricoEstado, A217ResumenHistoricoEstado, A230ResumenHistoricoWSError, A409ResumenHistoricoWSRespuestaCon, A1EmpresaId, A212ResumenPendienteFecha, A215ResumenHisoricoSecuencia});
               pr_default.close(2);
               // Marks ResumenPendienteHistorico as changed for the smart cache, so that cached
               // reads of that table can be refreshed.
               dsDefault.SmartCacheProvider.SetUpdated("ResumenPendienteHistorico") ;
               pr_default.readNext(1);
            }
            pr_default.close(1);
            pr_default.readNext(0);
         }
         pr_default.close(0);
         cleanup();
      }

      /// <summary>
      /// Commits the data stores under this procedure's name, which makes the updates from both
      /// loops permanent here. Connections are closed only when this instance created its own
      /// context.
      /// </summary>
      public void cleanup( )
      {
         context.CommitDataStores( "prcConsultarResumenesAceptados");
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
      /// Resets every variable and builds the single-element arrays that getResults fills for each
      /// row. It then wires them into the provider in cursor order: cursor 0 gets the id buffer,
      /// cursor 1 gets eight column buffers, and cursor 2 gets no outputs.
      /// </summary>
      public override void initialize( )
      {
         AV32EjecutarProcesosIndependientes = "";
         GXt_char1 = "";
         AV29FechaHoraActual = (DateTime)(DateTime.MinValue);
         scmdbuf = "";
         P004X2_A1EmpresaId = new long[1] ;
         AV36Pgmname = "";
         A212ResumenPendienteFecha = DateTime.MinValue;
         A217ResumenHistoricoEstado = "";
         P004X3_A1EmpresaId = new long[1] ;
         P004X3_A215ResumenHisoricoSecuencia = new short[1] ;
         P004X3_A212ResumenPendienteFecha = new DateTime[] {DateTime.MinValue} ;
         P004X3_A217ResumenHistoricoEstado = new string[] {""} ;
         P004X3_n217ResumenHistoricoEstado = new bool[] {false} ;
         P004X3_A218ResumenHistoricoEnviadoDgi = new short[1] ;
         P004X3_A230ResumenHistoricoWSError = new string[] {""} ;
         P004X3_A409ResumenHistoricoWSRespuestaCon = new string[] {""} ;
         A230ResumenHistoricoWSError = "";
         A409ResumenHistoricoWSRespuestaCon = "";
         AV25WS_Efactura_ConsultasACKConsultaEnviosReporte = new SdtWS_eFactura_ConsultasACKConsultaEnviosReporte(context);
         AV24Ws_efactura_consultasConsultaEnviosReporte = new SdtWS_eFactura_ConsultasConsultaEnviosReporte(context);
         AV14WS_eFacturaData = new SdtWS_eFacturaData(context);
         AV17WS_eFacturaDataResult = new SdtWS_eFacturaData(context);
         AV20errormsg = "";
         AV26estado = "";
         pr_default = new DataStoreProvider(context, new prcconsultarresumenesaceptados__default(),
            new Object[][] {
                new Object[] {
               P004X2_A1EmpresaId
               }
               , new Object[] {
               P004X3_A1EmpresaId, P004X3_A215ResumenHisoricoSecuencia, P004X3_A212ResumenPendienteFecha, P004X3_A217ResumenHistoricoEstado, P004X3_n217ResumenHistoricoEstado, P004X3_A218ResumenHistoricoEnviadoDgi, P004X3_A230ResumenHistoricoWSError, P004X3_A409ResumenHistoricoWSRespuestaCon
               }
               , new Object[] {
               }
            }
         );
         AV36Pgmname = "prcConsultarResumenesAceptados";
         AV36Pgmname = "prcConsultarResumenesAceptados";
         context.Gx_err = 0;
      }

      private short AV22parmResumenHisoricoSecuencia ;
      private short A215ResumenHisoricoSecuencia ;
      private short A218ResumenHistoricoEnviadoDgi ;
      private short AV9ResumenHisoricoSecuencia ;
      private short AV28i ;
      private long AV21ParmEmpresaId ;
      private long A1EmpresaId ;
      private long AV12empresaId ;
      private string GXt_char1 ;
      private string scmdbuf ;
      private string AV36Pgmname ;
      private string A217ResumenHistoricoEstado ;
      private DateTime AV29FechaHoraActual ;
      private DateTime AV23parmResumenPendienteFecha ;
      private DateTime A212ResumenPendienteFecha ;
      /// <summary>
      /// Null indicator for the state column. It is filled from wasNull when the row is read and
      /// consumed as the first update parameter.
      /// </summary>
      private bool n217ResumenHistoricoEstado ;
      private bool AV19error ;
      private bool GXt_boolean2 ;
      private string A409ResumenHistoricoWSRespuestaCon ;
      private string AV32EjecutarProcesosIndependientes ;
      private string A230ResumenHistoricoWSError ;
      private string AV20errormsg ;
      private string AV26estado ;
      private IGxDataStore dsCouldAPP ;
      private IGxDataStore dsDefault ;
      private IDataStoreProvider pr_default ;
      /// <summary>
      /// One-slot output buffers shared with the provider, which overwrites them on each fetch, so
      /// they must be copied into fields before the next readNext.
      /// </summary>
      private long[] P004X2_A1EmpresaId ;
      private long[] P004X3_A1EmpresaId ;
      private short[] P004X3_A215ResumenHisoricoSecuencia ;
      private DateTime[] P004X3_A212ResumenPendienteFecha ;
      private string[] P004X3_A217ResumenHistoricoEstado ;
      private bool[] P004X3_n217ResumenHistoricoEstado ;
      private short[] P004X3_A218ResumenHistoricoEnviadoDgi ;
      private string[] P004X3_A230ResumenHistoricoWSError ;
      private string[] P004X3_A409ResumenHistoricoWSRespuestaCon ;
      private SdtWS_eFacturaData AV14WS_eFacturaData ;
      private SdtWS_eFacturaData AV17WS_eFacturaDataResult ;
      private SdtWS_eFactura_ConsultasConsultaEnviosReporte AV24Ws_efactura_consultasConsultaEnviosReporte ;
      private SdtWS_eFactura_ConsultasACKConsultaEnviosReporte AV25WS_Efactura_ConsultasACKConsultaEnviosReporte ;
   }

   /// <summary>
   /// Supplies the SQL text, cursor definitions, result reading and parameter binding for the three
   /// cursors used by the procedure.
   /// </summary>
   public class prcconsultarresumenesaceptados__default : DataStoreHelperBase, IDataStoreHelper
   {
      /// <summary>
      /// Builds the company query. It returns the SQL and a flag array in which a 1 marks the id
      /// parameter as left out. For example, with id 0 and a setting other than "S", there is no
      /// WHERE clause and every company is returned. With id 0 and "S", only EmpresaId 0 matches.
      /// </summary>
      protected Object[] conditional_P004X2( IGxContext context ,
                                             long AV21ParmEmpresaId ,
                                             string AV32EjecutarProcesosIndependientes ,
                                             long A1EmpresaId )
      {
         string sWhereString = "";
         string scmdexec;
         short[] GXv_int26 = new short[1];
         Object[] GXv_Object27 = new Object[2];
         scmdexec = "SELECT [EmpresaId] FROM [Empresa] WITH (NOLOCK)";
         if ( ( AV21ParmEmpresaId != 0 ) || ( StringUtil.StrCmp(AV32EjecutarProcesosIndependientes, "S") == 0 ) )
         {
            if ( StringUtil.StrCmp("", sWhereString) != 0 )
            {
               sWhereString = sWhereString + " and ([EmpresaId] = @AV21ParmEmpresaId)";
            }
            else
            {
               sWhereString = sWhereString + " ([EmpresaId] = @AV21ParmEmpresaId)";
            }
         }
         else
         {
            GXv_int26[0] = 1;
         }
         if ( StringUtil.StrCmp("", sWhereString) != 0 )
         {
            scmdexec = scmdexec + " WHERE " + sWhereString;
         }
         scmdexec = scmdexec + " ORDER BY [EmpresaId]";
         GXv_Object27[0] = scmdexec;
         GXv_Object27[1] = GXv_int26;
         return GXv_Object27 ;
      }

      /// <summary>
      /// Builds the history query. The company, sent flag 1 and state 'AR' filters are always
      /// present, and UPDLOCK is taken on the rows read. Slot 0 of the flag array stays 0, so
      /// EmpresaId is always bound, while slots 1 and 2 are set when the date or sequence filter is
      /// left out.
      /// </summary>
      protected Object[] conditional_P004X3( IGxContext context ,
                                             DateTime AV23parmResumenPendienteFecha ,
                                             short AV22parmResumenHisoricoSecuencia ,
                                             DateTime A212ResumenPendienteFecha ,
                                             short A215ResumenHisoricoSecuencia ,
                                             long A1EmpresaId ,
                                             short A218ResumenHistoricoEnviadoDgi ,
                                             string A217ResumenHistoricoEstado )
      {
         string sWhereString = "";
         string scmdexec;
         short[] GXv_int28 = new short[3];
         Object[] GXv_Object29 = new Object[2];
         scmdexec = "SELECT [EmpresaId], [ResumenHisoricoSecuencia], [ResumenPendienteFecha], [ResumenHistoricoEstado], [ResumenHistoricoEnviadoDgi], [ResumenHistoricoWSError], [ResumenHistoricoWSRespuestaCon] FROM [ResumenPendienteHistorico] WITH (UPDLOCK)";
         scmdexec = scmdexec + " WHERE ([EmpresaId] = @EmpresaId and [ResumenHistoricoEnviadoDgi] = 1 and [ResumenHistoricoEstado] = 'AR')";
         // DateTime.MinValue means no date filter.
         if ( ! (DateTime.MinValue==AV23parmResumenPendienteFecha) )
         {
            sWhereString = sWhereString + " and ([ResumenPendienteFecha] = @AV23parmResumenPendienteFecha)";
         }
         else
         {
            GXv_int28[1] = 1;
         }
         // A sequence of 0 means no sequence filter.
         if ( ! (0==AV22parmResumenHisoricoSecuencia) )
         {
            sWhereString = sWhereString + " and ([ResumenHisoricoSecuencia] = @AV22parmResumenHisoricoSecuencia)";
         }
         else
         {
            GXv_int28[2] = 1;
         }
         // sWhereString begins each part with " and " because it is appended after the fixed WHERE
         // clause.
         scmdexec = scmdexec + sWhereString;
         scmdexec = scmdexec + " ORDER BY [EmpresaId], [ResumenHistoricoEnviadoDgi], [ResumenHistoricoEstado]";
         GXv_Object29[0] = scmdexec;
         GXv_Object29[1] = GXv_int28;
         return GXv_Object29 ;
      }

      /// <summary>
      /// Routes cursors 0 and 1 to their SQL builders, unpacking the constraints in the order given
      /// to dynParam. Cursor 2 has fixed SQL and falls through to the base class.
      /// </summary>
      public override Object [] getDynamicStatement( int cursor ,
                                                     IGxContext context ,
                                                     Object [] dynConstraints )
      {
         switch ( cursor )
         {
               case 0 :
                     return conditional_P004X2(context, (long)dynConstraints[0] , (string)dynConstraints[1] , (long)dynConstraints[2] );
               case 1 :
                     return conditional_P004X3(context, (DateTime)dynConstraints[0] , (short)dynConstraints[1] , (DateTime)dynConstraints[2] , (short)dynConstraints[3] , (long)dynConstraints[4] , (short)dynConstraints[5] , (string)dynConstraints[6] );
         }
         return base.getDynamicStatement(cursor, context, dynConstraints);
      }

      /// <summary>
      /// The order of this array defines cursor indexes 0, 1 and 2 as used by execute, readNext and
      /// close in the procedure.
      /// </summary>
      public ICursor[] getCursors( )
      {
         cursorDefinitions();
         return new Cursor[] {
          new ForEachCursor(def[0])
         ,new ForEachCursor(def[1])
         ,new UpdateCursor(def[2])
       };
    }

    private static CursorDef[] def;
    /// <summary>
    /// The definitions are static and built only once, on the first call. "scmdbuf" stands in for
    /// the SQL of the first two cursors, which getDynamicStatement supplies instead.
    /// </summary>
    private void cursorDefinitions( )
    {
       if ( def == null )
       {
          Object[] prmP004X2;
          prmP004X2 = new Object[] {
          new Object[] {"@AV21ParmEmpresaId",SqlDbType.Decimal,18,0}
          };
          Object[] prmP004X3;
          prmP004X3 = new Object[] {
          new Object[] {"@EmpresaId",SqlDbType.Decimal,18,0} ,
          new Object[] {"@AV23parmResumenPendienteFecha",SqlDbType.DateTime,8,0} ,
          new Object[] {"@AV22parmResumenHisoricoSecuencia",SqlDbType.SmallInt,4,0}
          };
          Object[] prmP004X4;
          prmP004X4 = new Object[] {
          new Object[] {"@ResumenHistoricoEstado",SqlDbType.Char,2,0} ,
          new Object[] {"@ResumenHistoricoWSError",SqlDbType.VarChar,2000,0} ,
          new Object[] {"@ResumenHistoricoWSRespuestaCon",SqlDbType.Text,2097152,0} ,
          new Object[] {"@EmpresaId",SqlDbType.Decimal,18,0} ,
          new Object[] {"@ResumenPendienteFecha",SqlDbType.DateTime,8,0} ,
          new Object[] {"@ResumenHisoricoSecuencia",SqlDbType.SmallInt,4,0}
          };
          def= new CursorDef[] {
              new CursorDef("P004X2", "scmdbuf", false, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, false, this,prmP004X2, 100,0, true,false )
             ,new CursorDef("P004X3", "scmdbuf", true, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, false, this,prmP004X3, 1,0, true,false )
             ,new CursorDef("P004X4", "UPDATE [ResumenPendienteHistorico] SET [ResumenHistoricoEstado]=@ResumenHistoricoEstado, [ResumenHistoricoWSError]=@ResumenHistoricoWSError, [ResumenHistoricoWSRespuestaCon]=@ResumenHistoricoWSRespuestaCon  WHERE [EmpresaId] = @EmpresaId AND [ResumenPendienteFecha] = @ResumenPendienteFecha AND [ResumenHisoricoSecuencia] = @ResumenHisoricoSecuencia", GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK,prmP004X4)
          };
       }
    }

    /// <summary>
    /// Copies the current row into the buffers registered in initialize, by column position. For
    /// cursor 1, buffer 4 records whether the state column was NULL.
    /// </summary>
    public void getResults( int cursor ,
                            IFieldGetter rslt ,
                            Object[] buf )
    {
       switch ( cursor )
       {
             case 0 :
                ((long[]) buf[0])[0] = rslt.getLong(1);
                return;
             case 1 :
                ((long[]) buf[0])[0] = rslt.getLong(1);
                ((short[]) buf[1])[0] = rslt.getShort(2);
                ((DateTime[]) buf[2])[0] = rslt.getGXDate(3);
                ((string[]) buf[3])[0] = rslt.getString(4, 2);
                ((bool[]) buf[4])[0] = rslt.wasNull(4);
                ((short[]) buf[5])[0] = rslt.getShort(5);
                ((string[]) buf[6])[0] = rslt.getVarchar(6);
                ((string[]) buf[7])[0] = rslt.getLongVarchar(7);
                return;
       }
    }

    /// <summary>
    /// For the dynamic cursors, the first entries of parms are the flags from the conditional
    /// builders and the values passed to execute follow. A parameter is bound only when its flag is
    /// 0, and sIdx advances only for bound ones, so positions stay aligned with the placeholders
    /// actually in the SQL.
    /// </summary>
    public void setParameters( int cursor ,
                               IFieldSetter stmt ,
                               Object[] parms )
    {
       short sIdx;
       switch ( cursor )
       {
             case 0 :
                sIdx = 0;
                if ( (short)parms[0] == 0 )
                {
                   sIdx = (short)(sIdx+1);
                   stmt.SetParameter(sIdx, (long)parms[1]);
                }
                return;
             case 1 :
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
             case 2 :
                // Uses the null flag to decide whether the state column is set to NULL or to the
                // state text. The remaining values map one to one onto the UPDATE placeholders.
                if ( (bool)parms[0] )
                {
                   stmt.setNull(1 , System.Data.SqlDbType.Char);
                }
                else
                {
                   stmt.SetParameter(1, (string)parms[1]);
                }
                stmt.SetParameter(2, (string)parms[2]);
                stmt.SetParameter(3, (string)parms[3]);
                stmt.SetParameter(4, (long)parms[4]);
                stmt.SetParameter(5, (DateTime)parms[5]);
                stmt.SetParameter(6, (short)parms[6]);
                return;
       }
    }

 }

}
