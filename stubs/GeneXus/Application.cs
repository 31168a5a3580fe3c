// Stand-in for the GeneXus .NET runtime: the context a program runs in, with its data stores.
using System;
using System.Collections.Generic;
using GeneXus.Data;
using GeneXus.Utils;

namespace GeneXus.Application
{
   public interface IGxContext
   {
      short Gx_err { get; set; }
      LocalUtil localUtil { get; }
      IGxDataStore GetDataStore( string name );
      void CommitDataStores( string callerName );
      void CloseConnections( );
      void SetDefaultTheme( string theme );
      void SetSubmitInitialConfig( IGxContext context );
      string GetMessage( string id, string language );
   }

   /// <summary>
   /// A business component as its structured data type (SDT) drives it.
   /// </summary>
   public interface IGxSilentTrn
   {
      void LoadKey( Object[] key );
      bool Errors( );
   }

   public class GxContext : IGxContext
   {
      internal readonly Dictionary<string, GxDataStore> dataStores = new Dictionary<string, GxDataStore>(StringComparer.OrdinalIgnoreCase);
      readonly LocalUtil util = new LocalUtil();

      public short Gx_err { get; set; }

      public LocalUtil localUtil
      {
         get { return util; }
      }

      /// <summary>
      /// A store that the configuration does not name is null.
      /// </summary>
      public IGxDataStore GetDataStore( string name )
      {
         GxDataStore store;
         dataStores.TryGetValue(name, out store);
         return store;
      }

      public void CommitDataStores( string callerName )
      {
         foreach ( GxDataStore store in dataStores.Values )
         {
            store.Commit();
         }
      }

      /// <summary>
      /// Closes every open connection; work not committed is rolled back.
      /// </summary>
      public void CloseConnections( )
      {
         foreach ( GxDataStore store in dataStores.Values )
         {
            store.Close();
         }
      }

      public void SetDefaultTheme( string theme )
      {
      }

      public void SetSubmitInitialConfig( IGxContext context )
      {
      }

      static readonly Dictionary<string, string> messages = new Dictionary<string, string> {
         { "GXM_keynfound", "No existe un registro con esa clave" },
         { "GXM_noupdate", "No se pudo grabar el registro" }
      };

      /// <summary>
      /// The text of a runtime message; an unknown id is its own text.
      /// </summary>
      public string GetMessage( string id, string language )
      {
         string text;
         return messages.TryGetValue(id, out text) ? text : id;
      }
   }
}
