/*
 * Runs one procedure from the command line and prints its results. A call with exactly four
 * arguments that starts with facturaelectronica takes a fixed path that loads one invoice. Any
 * other call finds a class by name and calls its execute method by reflection. Each non-out
 * parameter takes the next argument as text, and every by-ref value is printed after the call.
 */
using System;
using System.Globalization;
using System.Reflection;
using GeneXus.Application;
using GeneXus.Data.NTier;
namespace GeneXus.Programs {
   /// <summary>
   /// Batch start: efactura &lt;procedure&gt; &lt;parameters in order&gt;. Dates are yyyy-MM-dd and "-" is
   /// an empty date. The procedure runs standalone; each out or ref value is printed as Name=value.
   /// efactura facturaelectronica &lt;EmpresaId&gt; &lt;FEFechaAlta&gt; &lt;FECabId&gt; loads an invoice.
   /// </summary>
   public class start
   {
      public static int Main( string[] args )
      {
         // With any other argument count, facturaelectronica goes through the general reflective
         // path.
         if ( args.Length == 4 && args[0] == "facturaelectronica" )
         {
            return facturaelectronica(args);
         }
         // The lookup ignores case and returns null for an unknown name, so it ends in the usage
         // message.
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
            // A ref or out parameter has a by-reference type, so its element type is used for the
            // conversion.
            Type t = parms[i].ParameterType.IsByRef ? parms[i].ParameterType.GetElementType() : parms[i].ParameterType;
            // Out parameters use no argument, and their slots stay null until the call fills them.
            if ( ! parms[i].IsOut )
            {
               // An argument that is not given becomes "", which Convert.ChangeType turns into an
               // empty string but rejects for numeric types.
               string s = arg < args.Length ? args[arg++] : "";
               values[i] = t == typeof(DateTime) ? (s == "-" ? DateTime.MinValue : DateTime.Parse(s, CultureInfo.InvariantCulture)) : Convert.ChangeType(s, t, CultureInfo.InvariantCulture);
            }
         }
         method.Invoke(Activator.CreateInstance(type), values);
         for ( int i = 0 ; i < parms.Length ; i++ )
         {
            if ( parms[i].ParameterType.IsByRef )
            {
               // The name is printed from after its first underscore, so "a_b" prints as b; with
               // no underscore, IndexOf gives -1 and the whole name is printed.
               Console.WriteLine(parms[i].Name.Substring(parms[i].Name.IndexOf('_')+1) + "=" + (values[i] is DateTime ? ((DateTime)values[i]).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) : values[i]));
            }
         }
         return 0;
      }

      /// <summary>
      /// Prints the invoice's type, series, number, emission date, issuer name, total and state;
      /// a key without an invoice prints the not-found message.
      /// </summary>
      static int facturaelectronica( string[] args )
      {
         GxContext context = new GxContext();
         DataStoreUtil.LoadDataStores(context);
         SdtFacturaElectronica factura = new SdtFacturaElectronica(context);
         factura.Load(long.Parse(args[1]), DateTime.Parse(args[2], CultureInfo.InvariantCulture), long.Parse(args[3]));
         // Connections close before the result is checked, and nothing here is committed.
         context.CloseConnections();
         // A failed load returns exit code 1.
         if ( ! factura.Success() )
         {
            return 1;
         }
         Console.WriteLine("FEIDDocTipoCFE=" + factura.gxTpr_Feiddoctipocfe);
         Console.WriteLine("FEIDDocSerie=" + factura.gxTpr_Feiddocserie);
         Console.WriteLine("FEIDDocNro=" + factura.gxTpr_Feiddocnro);
         Console.WriteLine("FEIDDocFchEmis=" + factura.gxTpr_Feiddocfchemis.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
         Console.WriteLine("FEEMIRznSoc=" + factura.gxTpr_Feemirznsoc);
         Console.WriteLine("FETOTMntTotal=" + factura.gxTpr_Fetotmnttotal.ToString(CultureInfo.InvariantCulture));
         Console.WriteLine("FECabEstadoFactura=" + factura.gxTpr_Fecabestadofactura);
         return 0;
      }
   }
}
