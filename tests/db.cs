using System;
using System.IO;
using Mono.Data.Sqlite;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The test database: test.db (named by the tests' App.config) made from db/schema.sql.
/// </summary>
static class db
{
   public static void Create( string sql )
   {
      File.Delete("test.db");
      Execute(File.ReadAllText("schema.sql") + sql);
   }

   public static void Execute( string sql )
   {
      using ( SqliteConnection connection = new SqliteConnection("Data Source=test.db") )
      {
         connection.Open();
         SqliteCommand cmd = connection.CreateCommand();
         cmd.CommandText = sql;
         cmd.ExecuteNonQuery();
      }
   }
}
