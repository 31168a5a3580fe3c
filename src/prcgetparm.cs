/*
 * Reads one value by its id from Parametros through cursor 0 of prcgetparm__default and returns it
 * through the out parameter. execute clears the result, runs initialize to build the data-store
 * provider with its buffer, and then runs executePrivate, which fills the result from the first
 * row found.
 */
using System;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Procedure;
using GeneXus.Utils;
namespace GeneXus.Programs {
   /// <summary>
   /// Reads one setting of the Parametros table. A setting without a row reads as "".
   /// </summary>
   public class prcgetparm : GXProcedure
   {
      public prcgetparm( IGxContext context )
      {
         this.context = context;
         IsMain = false;
         dsDefault = context.GetDataStore("Default");
      }

      public void execute( string aP0_ParametroId ,
                           out string aP1_ParametroValor )
      {
         this.AV8ParametroId = aP0_ParametroId;
         // The result is set to "" before the query because the loop never assigns it when no row
         // matches, so a missing id returns "".
         this.AV9ParametroValor = "" ;
         initialize();
         executePrivate();
         aP1_ParametroValor=this.AV9ParametroValor;
      }

      void executePrivate( )
      {
         /* Using cursor P00PA2 */
         pr_default.execute(0, new Object[] {AV8ParametroId});
         // Only the first row is used and the loop breaks after one pass. Status 101 means no row
         // and skips the loop.
         while ( (pr_default.getStatus(0) != 101) )
         {
            A701ParametroValor = P00PA2_A701ParametroValor[0];
            AV9ParametroValor = A701ParametroValor;
            /* Exiting from a For First loop. */
            if (true) break;
         }
         // The cursor is closed here, so CloseOpenCursors has nothing to do.
         pr_default.close(0);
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
         // This one-element buffer is what getResults fills for cursor 0, and it starts as "".
         P00PA2_A701ParametroValor = new string[] {""} ;
         A701ParametroValor = "";
         pr_default = new DataStoreProvider(context, new prcgetparm__default(),
            new Object[][] {
                new Object[] {
               P00PA2_A701ParametroValor
               }
            }
         );
         context.Gx_err = 0;
      }

      private string AV8ParametroId ;
      private string AV9ParametroValor ;
      private string A701ParametroValor ;
      private IGxDataStore dsDefault ;
      private IDataStoreProvider pr_default ;
      private string[] P00PA2_A701ParametroValor ;
   }

   public class prcgetparm__default : DataStoreHelperBase, IDataStoreHelper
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
       // The definitions are static and built once, on the first getCursors call.
       if ( def == null )
       {
          Object[] prmP00PA2;
          prmP00PA2 = new Object[] {
          new ParDef("AV8ParametroId",GXType.VarChar,40,0)
          } ;
          def= new CursorDef[] {
              new CursorDef("P00PA2", "SELECT ParametroValor FROM Parametros WHERE ParametroId = :AV8ParametroId ",true, GxErrorMask.GX_NOMASK, false, this,prmP00PA2,1,GxCacheFrequency.OFF,true,true )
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
                ((string[]) buf[0])[0] = rslt.getVarchar(1);
                return;
       }
    }

 }

}
