// Stand-in for the GeneXus .NET runtime: data stores and cursors. SQLite (Mono.Data.Sqlite) stands
// in for SQL Server; the program's SQL runs as written, without the SQL Server table hints.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Globalization;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;
using GeneXus.Application;

namespace GeneXus.Data
{
   public interface IGxDataStore
   {
      SmartCacheProvider SmartCacheProvider { get; }
   }

   /// <summary>
   /// Nothing is cached, so there is nothing to mark as stale.
   /// </summary>
   public class SmartCacheProvider
   {
      public void SetUpdated( string table )
      {
      }
   }

   /// <summary>
   /// Connects on first use and keeps one transaction open until commit or close. With a schema
   /// configured, the data file is attached under that name to an in-memory main database, so
   /// both Schema.Table and Table find the same tables.
   /// </summary>
   public class GxDataStore : IGxDataStore
   {
      readonly string datasource;
      readonly string schema;
      readonly SmartCacheProvider cache = new SmartCacheProvider();
      SqliteConnection connection;
      SqliteTransaction transaction;

      public GxDataStore( string datasource, string schema )
      {
         this.datasource = datasource;
         this.schema = schema;
      }

      public SmartCacheProvider SmartCacheProvider
      {
         get { return cache; }
      }

      internal SqliteCommand CreateCommand( string sql )
      {
         if ( connection == null )
         {
            if ( String.IsNullOrEmpty(schema) )
            {
               connection = new SqliteConnection("Data Source=" + datasource);
               connection.Open();
            }
            else
            {
               connection = new SqliteConnection("Data Source=:memory:");
               connection.Open();
               SqliteCommand attach = connection.CreateCommand();
               attach.CommandText = "ATTACH DATABASE @file AS [" + schema + "]";
               attach.Parameters.Add(new SqliteParameter("@file", datasource));
               attach.ExecuteNonQuery();
            }
            transaction = connection.BeginTransaction();
         }
         SqliteCommand cmd = connection.CreateCommand();
         cmd.Transaction = transaction;
         cmd.CommandText = Regex.Replace(sql, @"\s+WITH\s*\(\s*(NOLOCK|UPDLOCK)\s*\)", "", RegexOptions.IgnoreCase);
         return cmd;
      }

      internal void Commit( )
      {
         if ( connection != null )
         {
            transaction.Commit();
            transaction = connection.BeginTransaction();
         }
      }

      internal void Close( )
      {
         if ( connection != null )
         {
            transaction.Rollback();
            connection.Close();
            connection = null;
         }
      }
   }
}

namespace GeneXus.Data.NTier
{
   public enum GXType
   {
      Int16,
      Int64,
      Date,
      DateTime,
      VarChar
   }

   [Flags]
   public enum GxErrorMask
   {
      GX_NOMASK = 1,
      GX_MASKLOOPLOCK = 2
   }

   public enum GxCacheFrequency
   {
      OFF = 0
   }

   public static class DataStoreUtil
   {
      /// <summary>
      /// Registers each store that App.config names as Connection-Name-Datasource, with its
      /// Connection-Name-Schema.
      /// </summary>
      public static void LoadDataStores( IGxContext context )
      {
         foreach ( string key in ConfigurationManager.AppSettings.AllKeys )
         {
            Match m = Regex.Match(key, "^Connection-(.+)-Datasource$");
            if ( m.Success )
            {
               string name = m.Groups[1].Value;
               ((GxContext)context).dataStores[name] = new GxDataStore(ConfigurationManager.AppSettings[key], ConfigurationManager.AppSettings["Connection-" + name + "-Schema"]);
            }
         }
      }
   }

   public class ParDef
   {
      internal readonly GXType type;

      public ParDef( string name, GXType type, int length, int decimals )
      {
         this.type = type;
      }
   }

   public class CursorDef
   {
      internal readonly string statement;
      internal readonly Object[] parameters;

      public CursorDef( string name, string statement, bool current, GxErrorMask errorMask, bool hold, IDataStoreHelper parent, Object[] parameters, int blockSize, GxCacheFrequency cacheFrequency, bool hasNested, bool isForFirst )
      {
         this.statement = statement;
         this.parameters = parameters;
      }

      public CursorDef( string name, string statement, GxErrorMask errorMask, Object[] parameters )
      {
         this.statement = statement;
         this.parameters = parameters;
      }
   }

   public interface ICursor
   {
   }

   public abstract class Cursor : ICursor
   {
      internal readonly CursorDef def;
      internal List<Object[]> rows = new List<Object[]>();
      internal int position;
      internal int status;

      protected Cursor( CursorDef def )
      {
         this.def = def;
      }

      internal abstract void open( SqliteCommand cmd );
   }

   /// <summary>
   /// Reads every row at open; status 101 once no row is left.
   /// </summary>
   public class ForEachCursor : Cursor
   {
      public ForEachCursor( CursorDef def ) : base(def)
      {
      }

      internal override void open( SqliteCommand cmd )
      {
         rows.Clear();
         using ( SqliteDataReader reader = cmd.ExecuteReader() )
         {
            while ( reader.Read() )
            {
               Object[] row = new Object[reader.FieldCount];
               for ( int i = 0 ; i < row.Length ; i++ )
               {
                  row[i] = reader.IsDBNull(i) ? null : reader.GetValue(i);
               }
               rows.Add(row);
            }
         }
         position = 0;
         status = rows.Count > 0 ? 0 : 101;
      }
   }

   /// <summary>
   /// Runs its statement; a duplicate key leaves status 1.
   /// </summary>
   public class UpdateCursor : Cursor
   {
      public UpdateCursor( CursorDef def ) : base(def)
      {
      }

      internal override void open( SqliteCommand cmd )
      {
         try
         {
            cmd.ExecuteNonQuery();
            status = 0;
         }
         catch ( SqliteException e ) when ( e.ErrorCode == SQLiteErrorCode.Constraint )
         {
            status = 1;
         }
      }
   }

   public interface IFieldGetter
   {
      long getLong( int id );
      short getShort( int id );
      int getInt( int id );
      decimal getDecimal( int id );
      string getString( int id, int size );
      string getVarchar( int id );
      string getLongVarchar( int id );
      DateTime getGXDate( int id );
      DateTime getGXDateTime( int id );
      bool wasNull( int id );
   }

   public interface IFieldSetter
   {
      void SetParameter( int id, Object value );
      void setNull( int id, SqlDbType type );
   }

   /// <summary>
   /// Reads the current row; ids are 1-based.
   /// </summary>
   class FieldGetter : IFieldGetter
   {
      readonly Object[] row;

      internal FieldGetter( Object[] row )
      {
         this.row = row;
      }

      public long getLong( int id ) { return row[id-1] == null ? 0 : Convert.ToInt64(row[id-1]); }
      public short getShort( int id ) { return row[id-1] == null ? (short)0 : Convert.ToInt16(row[id-1]); }
      public int getInt( int id ) { return row[id-1] == null ? 0 : Convert.ToInt32(row[id-1]); }
      public decimal getDecimal( int id ) { return row[id-1] == null ? 0 : Convert.ToDecimal(row[id-1], CultureInfo.InvariantCulture); }
      public string getString( int id, int size ) { return getVarchar(id); }
      public string getVarchar( int id ) { return row[id-1] == null ? "" : Convert.ToString(row[id-1], CultureInfo.InvariantCulture); }
      public string getLongVarchar( int id ) { return getVarchar(id); }
      public DateTime getGXDate( int id ) { return getGXDateTime(id).Date; }
      public DateTime getGXDateTime( int id ) { return row[id-1] == null ? DateTime.MinValue : Convert.ToDateTime(row[id-1], CultureInfo.InvariantCulture); }
      public bool wasNull( int id ) { return row[id-1] == null; }
   }

   /// <summary>
   /// Binds by position: id n is the n-th distinct @name or :name in the statement. Dates bind
   /// as yyyy-MM-dd text (with the time when there is one), an empty date as NULL.
   /// </summary>
   class FieldSetter : IFieldSetter
   {
      readonly SqliteCommand cmd;
      readonly List<string> names = new List<string>();

      internal FieldSetter( SqliteCommand cmd )
      {
         this.cmd = cmd;
         string sql = Regex.Replace(cmd.CommandText, "'[^']*'", "''");
         foreach ( Match m in Regex.Matches(sql, @"[@:][A-Za-z_][A-Za-z0-9_]*") )
         {
            if ( ! names.Contains(m.Value) )
            {
               names.Add(m.Value);
            }
         }
      }

      public void SetParameter( int id, Object value )
      {
         if ( value is DateTime )
         {
            DateTime d = (DateTime)value;
            value = d == DateTime.MinValue ? null : d.ToString(d.TimeOfDay == TimeSpan.Zero ? "yyyy-MM-dd" : "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
         }
         else if ( value is decimal )
         {
            value = (double)(decimal)value;
         }
         cmd.Parameters.Add(new SqliteParameter(names[id-1], value ?? DBNull.Value));
      }

      public void setNull( int id, SqlDbType type )
      {
         SetParameter(id, null);
      }
   }

   public interface IDataStoreHelper
   {
      ICursor[] getCursors( );
      void getResults( int cursor, IFieldGetter rslt, Object[] buf );
      void setParameters( int cursor, IFieldSetter stmt, Object[] parms );
      Object[] getDynamicStatement( int cursor, IGxContext context, Object[] dynConstraints );
   }

   /// <summary>
   /// Helpers whose cursors bind their ParDef lists by themselves have no setParameters or
   /// dynamic statements of their own.
   /// </summary>
   public class DataStoreHelperBase
   {
      public void setParameters( int cursor, IFieldSetter stmt, Object[] parms )
      {
      }

      public virtual Object[] getDynamicStatement( int cursor, IGxContext context, Object[] dynConstraints )
      {
         return null;
      }
   }

   public interface IDataStoreProvider
   {
      void dynParam( int cursor, Object[] dynConstraints );
      void execute( int cursor, Object[] parms );
      int getStatus( int cursor );
      void readNext( int cursor );
      void close( int cursor );
   }

   /// <summary>
   /// Runs a helper's cursors on the context's Default store and fetches each row into the
   /// buffers given for that cursor.
   /// </summary>
   public class DataStoreProvider : IDataStoreProvider
   {
      readonly IGxContext context;
      readonly IDataStoreHelper helper;
      readonly Object[][] buffers;
      readonly ICursor[] cursors;
      readonly Object[][] dynConstraints;

      public DataStoreProvider( IGxContext context, IDataStoreHelper helper, Object[][] buffers )
      {
         this.context = context;
         this.helper = helper;
         this.buffers = buffers;
         cursors = helper.getCursors();
         dynConstraints = new Object[cursors.Length][];
      }

      /// <summary>
      /// The constraints come as { values, kinds }; only the values go to the helper.
      /// </summary>
      public void dynParam( int cursor, Object[] dynConstraints )
      {
         this.dynConstraints[cursor] = (Object[])dynConstraints[0];
      }

      /// <summary>
      /// A "scmdbuf" statement is built by the helper, which also returns the omit flags; the
      /// helper's setParameters then receives the flags first and the values after them.
      /// </summary>
      public void execute( int cursor, Object[] parms )
      {
         Cursor c = (Cursor)cursors[cursor];
         string sql = c.def.statement;
         short[] omit = new short[0];
         if ( sql == "scmdbuf" )
         {
            Object[] dynamic = helper.getDynamicStatement(cursor, context, dynConstraints[cursor]);
            sql = (string)dynamic[0];
            omit = (short[])dynamic[1];
         }
         GxDataStore store = (GxDataStore)context.GetDataStore("Default");
         if ( store == null )
         {
            throw new InvalidOperationException("The Default data store is not configured (Connection-Default-Datasource in App.config)");
         }
         SqliteCommand cmd = store.CreateCommand(sql);
         FieldSetter setter = new FieldSetter(cmd);
         if ( c.def.parameters.Length > 0 && c.def.parameters[0] is ParDef )
         {
            for ( int i = 0 ; i < parms.Length ; i++ )
            {
               // A date-time keeps its time even at midnight.
               setter.SetParameter(i+1, ((ParDef)c.def.parameters[i]).type == GXType.DateTime ? ((DateTime)parms[i]).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) : parms[i]);
            }
         }
         else if ( c.def.parameters.Length > 0 )
         {
            Object[] all = new Object[omit.Length + parms.Length];
            for ( int i = 0 ; i < omit.Length ; i++ )
            {
               all[i] = omit[i];
            }
            Array.Copy(parms, 0, all, omit.Length, parms.Length);
            helper.setParameters(cursor, setter, all);
         }
         c.open(cmd);
         fetch(cursor);
      }

      public int getStatus( int cursor )
      {
         return ((Cursor)cursors[cursor]).status;
      }

      public void readNext( int cursor )
      {
         Cursor c = (Cursor)cursors[cursor];
         c.position++;
         if ( c.position >= c.rows.Count )
         {
            c.status = 101;
         }
         fetch(cursor);
      }

      /// <summary>
      /// The status stays readable after close.
      /// </summary>
      public void close( int cursor )
      {
         ((Cursor)cursors[cursor]).rows.Clear();
      }

      void fetch( int cursor )
      {
         Cursor c = (Cursor)cursors[cursor];
         if ( c.status == 0 && c.position < c.rows.Count )
         {
            helper.getResults(cursor, new FieldGetter(c.rows[c.position]), buffers[cursor]);
         }
      }
   }
}
