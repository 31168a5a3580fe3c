/*
 * Counts the invoices not yet marked as synchronized and turns the count into an error number and
 * a message. execute runs initialize to build the provider with its count buffer, and then
 * executePrivate. executePrivate runs cursor 0 of sincronizaainstalaciones__default, reads the
 * count, closes the cursor, and chooses the result.
 */
using System;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Procedure;
using GeneXus.Utils;
namespace GeneXus.Programs {
   /// <summary>
   /// Daily summaries go out without warning only once the installations have synchronized their
   /// invoices. Counts the FECab rows whose FEFacturaSincornizadaInstalaci is not 1: none gives
   /// error 0 and no description, else error 1 and a description with the count.
   /// </summary>
   public class sincronizaainstalaciones : GXProcedure
   {
      public sincronizaainstalaciones( IGxContext context )
      {
         this.context = context;
         IsMain = false;
         dsDefault = context.GetDataStore("Default");
      }

      public void execute( out short aP0_NumError ,
                           out string aP1_ErrorDesc )
      {
         initialize();
         executePrivate();
         aP0_NumError=this.AV8NumError;
         aP1_ErrorDesc=this.AV9ErrorDesc;
      }

      void executePrivate( )
      {
         /* Using cursor P00SI2 */
         pr_default.execute(0, new Object[] {});
         // COUNT(*) without GROUP BY always returns exactly one row, so the count is read straight
         // from the buffer with no status loop.
         AV10Cantidad = P00SI2_AV10Cantidad[0];
         pr_default.close(0);
         // A count of 0 is the only case that clears both outputs.
         if ( AV10Cantidad == 0 )
         {
            AV8NumError = 0;
            AV9ErrorDesc = "";
         }
         else
         {
            AV8NumError = 1;
            // The count is formatted at width 9 and trimmed, so a count of 3 gives "Hay 3
            // comprobantes sin sincronizar con las instalaciones".
            AV9ErrorDesc = "Hay "+StringUtil.Trim( StringUtil.Str( (decimal)(AV10Cantidad), 9, 0))+" comprobantes sin sincronizar con las instalaciones";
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
         AV9ErrorDesc = "";
         // This one-element buffer receives the count from getResults.
         P00SI2_AV10Cantidad = new int[1] ;
         pr_default = new DataStoreProvider(context, new sincronizaainstalaciones__default(),
            new Object[][] {
                new Object[] {
               P00SI2_AV10Cantidad
               }
            }
         );
         context.Gx_err = 0;
      }

      private short AV8NumError ;
      private int AV10Cantidad ;
      private string AV9ErrorDesc ;
      private IGxDataStore dsDefault ;
      private IDataStoreProvider pr_default ;
      private int[] P00SI2_AV10Cantidad ;
   }

   public class sincronizaainstalaciones__default : DataStoreHelperBase, IDataStoreHelper
   {
      public ICursor[] getCursors( )
      {
         cursorDefinitions();
         return new Cursor[] {
          new ForEachCursor(def[0])
       };
    }

    private static CursorDef[] def;
    private void cursorDefinitions( )
    {
       // The definitions are static and built on the first getCursors call only.
       if ( def == null )
       {
          Object[] prmP00SI2;
          // The count query takes no parameters.
          prmP00SI2 = new Object[] {
          } ;
          def= new CursorDef[] {
              new CursorDef("P00SI2", "SELECT COUNT(*) FROM FECab WITH (NOLOCK) WHERE COALESCE(FEFacturaSincornizadaInstalaci, 0) <> 1 ",true, GxErrorMask.GX_NOMASK, false, this,prmP00SI2,1,GxCacheFrequency.OFF,true,false )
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
                ((int[]) buf[0])[0] = rslt.getInt(1);
                return;
       }
    }

 }

}
