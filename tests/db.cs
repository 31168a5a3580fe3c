/*
 * Rebuilds and accesses the SQLite file test.db in the working directory, which the tests and the
 * programs under test share, so parallel test runs are turned off. Create replaces the file with
 * schema.sql plus the test's statements, Execute runs statements without results, and Query
 * returns rows as text. Each call opens its own connection and closes it before returning.
 */
using System;
using System.Collections.Generic;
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
      // File.Delete does nothing when the file is absent, so the first test can start without one.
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

   /// <summary>
   /// The rows of a query, each as its columns joined by "|".
   /// </summary>
   public static string[] Query( string sql )
   {
      List<string> rows = new List<string>();
      using ( SqliteConnection connection = new SqliteConnection("Data Source=test.db") )
      {
         connection.Open();
         SqliteCommand cmd = connection.CreateCommand();
         cmd.CommandText = sql;
         using ( SqliteDataReader reader = cmd.ExecuteReader() )
         {
            while ( reader.Read() )
            {
               string[] columns = new string[reader.FieldCount];
               for ( int i = 0 ; i < columns.Length ; i++ )
               {
                  // Convert.ToString turns a NULL value into an empty string.
                  columns[i] = Convert.ToString(reader.GetValue(i));
               }
               rows.Add(String.Join("|", columns));
            }
         }
      }
      return rows.ToArray();
   }
}
