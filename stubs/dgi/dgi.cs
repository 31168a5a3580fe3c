// Stand-in for the tax authority's (DGI) web services: daily report reception and the query of
// the reports sent. A small HTTP server on the loopback address given on its command line:
//    mono dgi.exe http://127.0.0.1:8085/
// The caller is identified by the RUCEmisor of the SOAP header, in place of the certificate that
// signs the real calls. What it receives is kept in memory while it runs.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml.Linq;

public class dgi
{
   class Received
   {
      public string Caller, Ruc, Fecha, Secuencia, IdEmisor, Estado;
      public bool CountsMatch;
   }

   static readonly XNamespace soap = "http://schemas.xmlsoap.org/soap/envelope/";
   static readonly XNamespace ws = "http://dgi.gub.uy";
   static readonly XNamespace cfe = "http://cfe.dgi.gub.uy";
   readonly List<Received> received = new List<Received>();
   readonly HttpListener listener = new HttpListener();

   public static void Main( string[] args )
   {
      new dgi(args[0]);
      Console.WriteLine("DGI stand-in listening on " + args[0]);
      Thread.Sleep(Timeout.Infinite);
   }

   public dgi( string prefix )
   {
      listener.Prefixes.Add(prefix);
      listener.Start();
      new Thread(Serve) { IsBackground = true }.Start();
   }

   public void Stop( )
   {
      listener.Close();
   }

   void Serve( )
   {
      while ( listener.IsListening )
      {
         HttpListenerContext call;
         try
         {
            call = listener.GetContext();
         }
         catch ( Exception )
         {
            return;
         }
         int status = 200;
         string answer;
         try
         {
            answer = Answer(new StreamReader(call.Request.InputStream, Encoding.UTF8).ReadToEnd());
         }
         catch ( Exception e )
         {
            status = 500;
            answer = Envelope(new XElement(soap + "Fault", new XElement("faultcode", "soapenv:Client"), new XElement("faultstring", e.Message)));
         }
         byte[] data = Encoding.UTF8.GetBytes(answer);
         call.Response.StatusCode = status;
         call.Response.ContentType = "text/xml; charset=utf-8";
         call.Response.OutputStream.Write(data, 0, data.Length);
         call.Response.Close();
      }
   }

   /// <summary>
   /// The SOAP body holds one operation element whose Datain/xmlData carries the request.
   /// </summary>
   string Answer( string request )
   {
      XElement envelope = XElement.Parse(request);
      XElement operation = envelope.Elements(soap + "Body").Elements().FirstOrDefault();
      string caller = (string)envelope.Descendants(ws + "RUCEmisor").FirstOrDefault();
      if ( operation == null || String.IsNullOrEmpty(caller) )
      {
         throw new InvalidOperationException("Solicitud sin operación o sin RUCEmisor del que llama");
      }
      string xmlData = (string)operation.Descendants().FirstOrDefault(e => e.Name.LocalName == "xmlData") ?? "";
      XElement result;
      lock ( received )
      {
         if ( operation.Name == ws + "EFACRECEPCIONREPORTE" )
         {
            result = ReceiveReport(caller, xmlData);
         }
         else if ( operation.Name == ws + "EFACREPORTESENVIADOS" )
         {
            result = ReportsSent(caller, XElement.Parse(xmlData));
         }
         else
         {
            throw new InvalidOperationException("Operación desconocida: " + operation.Name.LocalName);
         }
      }
      return Envelope(new XElement(ws + (operation.Name.LocalName + "Response"), new XElement(ws + "Dataout", new XElement(ws + "xmlData", result.ToString(SaveOptions.DisableFormatting)))));
   }

   static string Envelope( XElement body )
   {
      return new XElement(soap + "Envelope", new XAttribute(XNamespace.Xmlns + "soapenv", soap.NamespaceName), new XElement(soap + "Body", body)).ToString(SaveOptions.DisableFormatting);
   }

   static string Value( XElement parent, string name )
   {
      return parent == null ? null : (string)parent.Elements().FirstOrDefault(e => e.Name.LocalName == name);
   }

   /// <summary>
   /// Checks the report and answers its ACKRepDiario: AR, or BR with a reason (Glosa) per failed
   /// check.
   /// </summary>
   XElement ReceiveReport( string caller, string xmlData )
   {
      List<string> reasons = new List<string>();
      XElement report = null, caratula = null;
      try
      {
         report = XElement.Parse(xmlData);
      }
      catch ( Exception e )
      {
         reasons.Add("El reporte no es XML bien formado: " + e.Message);
      }
      if ( report != null && report.Name.LocalName != "Reporte" )
      {
         reasons.Add("El elemento raíz no es Reporte");
      }
      else if ( report != null )
      {
         caratula = report.Elements().FirstOrDefault(e => e.Name.LocalName == "Caratula");
         if ( caratula == null )
         {
            reasons.Add("El reporte no tiene Caratula");
         }
      }
      Received r = new Received { Caller = caller, Ruc = Value(caratula, "RUCEmisor"), Fecha = Value(caratula, "FechaResumen"), Secuencia = Value(caratula, "SecEnvio"), IdEmisor = Value(caratula, "IdEmisor") ?? "0" };
      if ( caratula != null )
      {
         DateTime fecha;
         long number;
         if ( ! Regex.IsMatch(r.Ruc ?? "", @"^\d{12}$") )
         {
            reasons.Add("RUCEmisor no tiene 12 dígitos");
         }
         if ( ! DateTime.TryParseExact(r.Fecha, "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out fecha) )
         {
            reasons.Add("FechaResumen no es una fecha");
         }
         if ( ! long.TryParse(r.Secuencia, out number) )
         {
            reasons.Add("SecEnvio no es un número");
         }
         if ( received.Any(x => x.Estado == "AR" && x.Ruc == r.Ruc && x.Fecha == r.Fecha && x.Secuencia == r.Secuencia) )
         {
            reasons.Add("El reporte ya fue recibido");
         }
         long total;
         long.TryParse(Value(caratula, "CantComprobantes"), out total);
         r.CountsMatch = total == report.Descendants().Where(e => e.Name.LocalName == "CantDocsUtil").Sum(e => { long n; long.TryParse(e.Value, out n); return n; });
      }
      r.Estado = reasons.Count == 0 ? "AR" : "BR";
      received.Add(r);
      return new XElement(cfe + "ACKRepDiario",
         new XElement(cfe + "Caratula", new XElement(cfe + "RUCEmisor", caller), new XElement(cfe + "FechaResumen", r.Fecha), new XElement(cfe + "SecEnvio", r.Secuencia)),
         new XElement(cfe + "Detalle", new XElement(cfe + "Estado", r.Estado), reasons.Select(g => new XElement(cfe + "MotivosRechazo", new XElement(cfe + "Glosa", g)))));
   }

   /// <summary>
   /// One DatosReporte per report this caller sent for the date and sequence (issuer id 0: any):
   /// BR when rejected; when accepted, DR if CantComprobantes is the sum of the per-type
   /// CantDocsUtil, else ER.
   /// </summary>
   XElement ReportsSent( string caller, XElement query )
   {
      string fecha = Value(query, "FechaResumen"), secuencia = Value(query, "Secuencia"), idEmisor = Value(query, "IdEmisor") ?? "0";
      return new XElement(ws + "ACKConsultaEnviosReporte",
         received.Where(r => r.Caller == caller && r.Fecha == fecha && r.Secuencia == secuencia && (idEmisor == "0" || r.IdEmisor == idEmisor))
            .Select(r => new XElement(ws + "DatosReporte", new XElement(ws + "FechaResumen", r.Fecha), new XElement(ws + "Secuencia", r.Secuencia), new XElement(ws + "Estado", r.Estado == "BR" ? "BR" : r.CountsMatch ? "DR" : "ER"))));
   }
}
