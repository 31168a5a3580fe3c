/*
 * Sends one query to the query web service as a SOAP POST and hands back the parsed answer with an
 * error flag and a message. The operation name is built from the query name passed in. execute
 * stores the arguments, runs initialize and then executePrivate, and copies the results to its out
 * parameters. executePrivate reads the RUC through cursor 0 of calldgiwebserviceconsulta__default
 * and reads the URL setting through prcgetparm. It then posts the envelope and sorts the reply.
 * Unlike calldgiwebservice it has no early exit, so every call reaches the POST.
 */
using System;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Http.Client;
using GeneXus.Procedure;
using GeneXus.Utils;
namespace GeneXus.Programs {
   /// <summary>
   /// Calls the tax authority's query web service (URL: setting DGI_WS_CONSULTAS_URL) with the
   /// query named by aP1_Consulta; REPORTESENVIADOS asks for the daily reports sent. The SOAP
   /// request carries the xmlData of aP2_Datain and the answer's xmlData comes back in aP3_Dataout.
   /// The company's RUC, read from Empresa, identifies it to the service in place of the
   /// certificate that signs the real call; the service answers with that company's reports only.
   /// A transport error or a SOAP fault sets aP5_Error, and aP4_Errormsg says why.
   /// </summary>
   public class calldgiwebserviceconsulta : GXProcedure
   {
      public calldgiwebserviceconsulta( IGxContext context )
      {
         this.context = context;
         IsMain = false;
         dsDefault = context.GetDataStore("Default");
      }

      public void execute( long aP0_EmpresaId ,
                           string aP1_Consulta ,
                           SdtWS_eFacturaData aP2_Datain ,
                           out SdtWS_eFacturaData aP3_Dataout ,
                           out string aP4_Errormsg ,
                           out bool aP5_Error )
      {
         // The arguments are set before initialize runs, and initialize does not reset them.
         this.AV8EmpresaId = aP0_EmpresaId;
         this.AV9Consulta = aP1_Consulta;
         this.AV10Datain = aP2_Datain;
         initialize();
         executePrivate();
         aP3_Dataout=this.AV11Dataout;
         aP4_Errormsg=this.AV12Errormsg;
         aP5_Error=this.AV13Error;
      }

      void executePrivate( )
      {
         // The name is "EFAC" plus the trimmed query name, so "REPORTESENVIADOS" gives
         // "EFACREPORTESENVIADOS". The same string is used as the SOAPAction header and as the
         // body's element name.
         AV14Operacion = "EFAC"+StringUtil.Trim( AV9Consulta);
         /* Using cursor P00CX2 */
         pr_default.execute(0, new Object[] {AV8EmpresaId});
         // Only the first matching row is read. With no Empresa row the loop ends at status 101,
         // and AV15EmpresaRUC stays at its field value, 0 on a new instance.
         while ( (pr_default.getStatus(0) != 101) )
         {
            // P00CX2_A702EmpresaRUC is the array the provider fills for cursor 0.
            A702EmpresaRUC = P00CX2_A702EmpresaRUC[0];
            AV15EmpresaRUC = A702EmpresaRUC;
            /* Exiting from a For First loop. */
            if (true) break;
         }
         // Closing the cursor right after reading is why CloseOpenCursors is empty.
         pr_default.close(0);
         GXt_char1 = AV16Url;
         // A missing setting comes back as "", and the trimmed URL given to Execute is then empty.
         new prcgetparm(context ).execute(  "DGI_WS_CONSULTAS_URL", out  GXt_char1) ;
         AV16Url = GXt_char1;
         AV17HttpClient.AddHeader("Content-Type", "text/xml; charset=utf-8");
         AV17HttpClient.AddHeader("SOAPAction", AV14Operacion);
         // The RUC is written with no decimals and trimmed of its width-12 padding. Datain's XML
         // is nested inside the operation element.
         AV17HttpClient.AddString("<soapenv:Envelope xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\"><soapenv:Header><RUCEmisor xmlns=\"http://dgi.gub.uy\">"+StringUtil.Trim( StringUtil.Str( (decimal)(AV15EmpresaRUC), 12, 0))+"</RUCEmisor></soapenv:Header><soapenv:Body><"+AV14Operacion+" xmlns=\"http://dgi.gub.uy\">"+AV10Datain.ToXml(false, true, "Datain", "http://dgi.gub.uy")+"</"+AV14Operacion+"></soapenv:Body></soapenv:Envelope>");
         AV17HttpClient.Execute("POST", StringUtil.Trim( AV16Url));
         // A transport error takes precedence, and its description becomes aP4_Errormsg.
         if ( AV17HttpClient.ErrCode != 0 )
         {
            AV13Error = true;
            AV12Errormsg = AV17HttpClient.ErrDescription;
         }
         else if ( AV17HttpClient.StatusCode != 200 )
         {
            AV13Error = true;
            AV12Errormsg = "SOAP Fault: "+AV17HttpClient.ToString();
         }
         else
         {
            // Only a 200 reply is parsed, under the element name "Dataout". On either error
            // AV11Dataout stays empty.
            AV11Dataout.FromXml(AV17HttpClient.ToString(), "Dataout");
         }
         cleanup();
      }

      public void cleanup( )
      {
         CloseOpenCursors();
         exitApplication();
      }

      protected void CloseOpenCursors( )
      {
      }

      public override void initialize( )
      {
         // The answer object is rebuilt on each execute, so a failed call returns an empty answer.
         AV11Dataout = new SdtWS_eFacturaData(context);
         AV12Errormsg = "";
         AV14Operacion = "";
         AV16Url = "";
         GXt_char1 = "";
         AV17HttpClient = new GxHttpClient();
         P00CX2_A702EmpresaRUC = new long[1] ;
         // The P00CX2_A702EmpresaRUC array is handed to the provider here as the buffer for cursor
         // 0.
         pr_default = new DataStoreProvider(context, new calldgiwebserviceconsulta__default(),
            new Object[][] {
                new Object[] {
               P00CX2_A702EmpresaRUC
               }
            }
         );
         context.Gx_err = 0;
      }

      private long AV8EmpresaId ;
      private long A702EmpresaRUC ;
      private long AV15EmpresaRUC ;
      private bool AV13Error ;
      private string AV9Consulta ;
      private string AV12Errormsg ;
      private string AV14Operacion ;
      private string AV16Url ;
      private string GXt_char1 ;
      private IGxDataStore dsDefault ;
      private IDataStoreProvider pr_default ;
      private long[] P00CX2_A702EmpresaRUC ;
      private SdtWS_eFacturaData AV10Datain ;
      private SdtWS_eFacturaData AV11Dataout ;
      private GxHttpClient AV17HttpClient ;
   }

   /// <summary>
   /// Holds the definition of cursor 0, the RUC lookup by EmpresaId, and maps its result into the
   /// buffer that calldgiwebserviceconsulta reads.
   /// </summary>
   public class calldgiwebserviceconsulta__default : DataStoreHelperBase, IDataStoreHelper
   {
      public ICursor[] getCursors( )
      {
         cursorDefinitions();
         return new Cursor[] {
          new ForEachCursor(def[0])
       };
    }

    /// <summary>
    /// def is static and built lazily, so every helper instance shares it after the first
    /// getCursors call.
    /// </summary>
    private static CursorDef[] def;
    private void cursorDefinitions( )
    {
       if ( def == null )
       {
          Object[] prmP00CX2;
          prmP00CX2 = new Object[] {
          new ParDef("AV8EmpresaId",GXType.Int64,10,0)
          } ;
          def= new CursorDef[] {
              new CursorDef("P00CX2", "SELECT EmpresaRUC FROM Empresa WHERE EmpresaId = :AV8EmpresaId ",true, GxErrorMask.GX_NOMASK, false, this,prmP00CX2,1,GxCacheFrequency.OFF,true,true )
          };
       }
    }

    public void getResults( int cursor ,
                            IFieldGetter rslt ,
                            Object[] buf )
    {
       switch ( cursor )
       {
             case 0 :
                ((long[]) buf[0])[0] = rslt.getLong(1);
                return;
       }
    }

 }

}
