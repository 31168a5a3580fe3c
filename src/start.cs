using System;
using System.Globalization;
using System.Reflection;
namespace GeneXus.Programs {
   /// <summary>
   /// Batch start: efactura &lt;procedure&gt; &lt;parameters in order&gt;. Dates are yyyy-MM-dd and "-" is
   /// an empty date. The procedure runs standalone; each out or ref value is printed as Name=value.
   /// </summary>
   public class start
   {
      public static int Main( string[] args )
      {
         Type type = args.Length == 0 ? null : typeof(start).Assembly.GetType("GeneXus.Programs." + args[0], false, true);
         MethodInfo method = type == null ? null : type.GetMethod("execute");
         if ( method == null )
         {
            Console.Error.WriteLine("usage: efactura <procedure> <parameters in order>");
            return 2;
         }
         ParameterInfo[] parms = method.GetParameters();
         Object[] values = new Object[parms.Length];
         int arg = 1;
         for ( int i = 0 ; i < parms.Length ; i++ )
         {
            Type t = parms[i].ParameterType.IsByRef ? parms[i].ParameterType.GetElementType() : parms[i].ParameterType;
            if ( ! parms[i].IsOut )
            {
               string s = arg < args.Length ? args[arg++] : "";
               values[i] = t == typeof(DateTime) ? (s == "-" ? DateTime.MinValue : DateTime.Parse(s, CultureInfo.InvariantCulture)) : Convert.ChangeType(s, t, CultureInfo.InvariantCulture);
            }
         }
         method.Invoke(Activator.CreateInstance(type), values);
         for ( int i = 0 ; i < parms.Length ; i++ )
         {
            if ( parms[i].ParameterType.IsByRef )
            {
               Console.WriteLine(parms[i].Name.Substring(parms[i].Name.IndexOf('_')+1) + "=" + (values[i] is DateTime ? ((DateTime)values[i]).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) : values[i]));
            }
         }
         return 0;
      }
   }
}
