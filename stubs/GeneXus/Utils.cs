// Stand-in for the GeneXus .NET runtime: string, number and date utilities, the message list and
// the base types of structured data types (SDTs) and their collections.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;
using GeneXus.Application;

namespace GeneXus.Utils
{
   public static class StringUtil
   {
      /// <summary>
      /// Right-aligned in a field of the given length, with the given decimals.
      /// </summary>
      public static string Str( decimal value, int length, int decimals )
      {
         return Math.Round(value, decimals, MidpointRounding.AwayFromZero).ToString("F" + decimals, CultureInfo.InvariantCulture).PadLeft(length);
      }

      public static string Trim( string s )
      {
         return s.Trim();
      }

      public static string RTrim( string s )
      {
         return s.TrimEnd();
      }

      /// <summary>
      /// Ordinal comparison that ignores trailing blanks.
      /// </summary>
      public static int StrCmp( string s1, string s2 )
      {
         return String.CompareOrdinal((s1 ?? "").TrimEnd(), (s2 ?? "").TrimEnd());
      }

      public static string NewLine( )
      {
         return Environment.NewLine;
      }
   }

   public static class NumberUtil
   {
      static readonly Random random = new Random();

      public static double Random( )
      {
         return random.NextDouble();
      }

      public static decimal Round( decimal value, int decimals )
      {
         return Math.Round(value, decimals, MidpointRounding.AwayFromZero);
      }
   }

   public static class DateTimeUtil
   {
      public static DateTime ResetTime( DateTime d )
      {
         return d.Date;
      }

      public static int Year( DateTime d ) { return d.Year; }
      public static int Month( DateTime d ) { return d.Month; }
      public static int Day( DateTime d ) { return d.Day; }

      public static DateTime ServerNow( IGxContext context, string dataStore )
      {
         return DateTime.Now;
      }
   }

   public class LocalUtil
   {
      public DateTime YMDToD( int year, int month, int day )
      {
         return new DateTime(year, month, day);
      }

      /// <summary>
      /// Day, month and four-digit year with the given separator; an empty date gives "".
      /// </summary>
      public string DToC( DateTime d, int dateFormat, string separator )
      {
         return d == DateTime.MinValue ? "" : d.ToString("dd'" + separator + "'MM'" + separator + "'yyyy", CultureInfo.InvariantCulture);
      }
   }

   public static class GXUtil
   {
      public static void SaveToEventLog( string source, Exception e )
      {
         Console.Error.WriteLine(source + ": " + e);
      }
   }

   /// <summary>
   /// Prints each message on standard output.
   /// </summary>
   public class msglist
   {
      public void addItem( string message )
      {
         Console.WriteLine(message);
      }
   }

   /// <summary>
   /// Base of the SDTs: XML through System.Xml.Serialization and the attributes on each SDT.
   /// </summary>
   public class GxUserType
   {
      protected IGxContext context;

      public string ToXml( bool includeHeader, bool includeState, string name, string sNameSpace )
      {
         XmlSerializer serializer = new XmlSerializer(GetType(), new XmlRootAttribute(name) { Namespace = sNameSpace });
         XmlSerializerNamespaces namespaces = new XmlSerializerNamespaces();
         namespaces.Add("", sNameSpace);
         StringWriter text = new StringWriter(CultureInfo.InvariantCulture);
         using ( XmlWriter writer = XmlWriter.Create(text, new XmlWriterSettings { OmitXmlDeclaration = ! includeHeader }) )
         {
            serializer.Serialize(writer, this, namespaces);
         }
         return text.ToString();
      }

      /// <summary>
      /// Loads this SDT from the root element ("") or from the first element of the given name.
      /// Namespaces are not compared. Malformed XML throws.
      /// </summary>
      public bool FromXml( string s, string name )
      {
         XElement root = XElement.Parse(s);
         if ( name != "" )
         {
            root = root.DescendantsAndSelf().First(e => e.Name.LocalName == name);
         }
         root = new XElement(root);
         foreach ( XElement e in root.DescendantsAndSelf() )
         {
            e.Attributes().Where(a => a.IsNamespaceDeclaration).Remove();
            e.Name = e.Name.LocalName;
         }
         XmlSerializer serializer = new XmlSerializer(GetType(), new XmlRootAttribute(root.Name.LocalName));
         Object loaded = serializer.Deserialize(root.CreateReader());
         for ( Type t = GetType() ; t != typeof(GxUserType) ; t = t.BaseType )
         {
            foreach ( FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly) )
            {
               f.SetValue(this, f.GetValue(loaded));
            }
         }
         return true;
      }
   }

   /// <summary>
   /// A collection with 1-based Item.
   /// </summary>
   public class GXBaseCollection<T> : IEnumerable<T>
   {
      readonly List<T> items = new List<T>();

      public int Count
      {
         get { return items.Count; }
      }

      public T Item( int index )
      {
         return items[index-1];
      }

      public void Add( T item )
      {
         items.Add(item);
      }

      public IEnumerator<T> GetEnumerator( )
      {
         return items.GetEnumerator();
      }

      IEnumerator IEnumerable.GetEnumerator( )
      {
         return items.GetEnumerator();
      }
   }
}
