/*
 * Exercises the sending and querying of daily summary reports kept in ResumenPendienteHistorico,
 * against an HTTP service started on a loopback port and stopped on dispose. Each test builds a
 * database with two companies whose parameters point at that service, inserts report rows made by
 * Row and Report, and runs one or more procedures. It then compares each row's state and sent flag
 * through States. Tests that need the service unreachable point the parameters at a second free
 * port where nothing listens.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using GeneXus.Programs;
using Xunit;

/// <summary>
/// The daily reports sent to the tax authority's stand-in (stubs/dgi), started for each test on
/// a free loopback port.
/// </summary>
public class ResumenTests : IDisposable
{
   /// <summary>
   /// xUnit builds a new instance for every test, so each test gets its own port and server.
   /// </summary>
   readonly string url = "http://127.0.0.1:" + FreePort() + "/";
   readonly dgi service;

   public ResumenTests( )
   {
      service = new dgi(url);
   }

   public void Dispose( )
   {
      service.Stop();
   }

   /// <summary>
   /// Binding to port 0 lets the system pick an unused port; the listener is stopped at once so the
   /// port is free again for whoever binds it next.
   /// </summary>
   static int FreePort( )
   {
      TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
      listener.Start();
      int port = ((IPEndPoint)listener.LocalEndpoint).Port;
      listener.Stop();
      return port;
   }

   /// <summary>
   /// Builds a report whose header declares cantComprobantes and which holds one Resumen per entry
   /// of counts, each with that CantDocsUtil; the declared number may equal the counts' sum, as 5
   /// for 3 and 2, or differ from it, as 9 for 1.
   /// </summary>
   static string Report( string ruc, string secEnvio, int cantComprobantes, params int[] counts )
   {
      return "<Reporte xmlns=\"http://cfe.dgi.gub.uy\"><Caratula><RUCEmisor>" + ruc + "</RUCEmisor><FechaResumen>2026-12-01</FechaResumen><SecEnvio>" + secEnvio + "</SecEnvio><CantComprobantes>" + cantComprobantes + "</CantComprobantes></Caratula>"
         + String.Concat(counts.Select(n => "<Resumen><CantDocsUtil>" + n + "</CantDocsUtil></Resumen>")) + "</Reporte>";
   }

   /// <summary>
   /// A null estado is written as SQL NULL rather than as a quoted string, so the row starts with
   /// no state.
   /// </summary>
   static string Row( long empresa, short secuencia, string xml, string estado = null, int enviado = 0 )
   {
      return "INSERT INTO ResumenPendienteHistorico (EmpresaId, ResumenPendienteFecha, ResumenHisoricoSecuencia, ResumenHistoricoXML, ResumenHistoricoEstado, ResumenHistoricoEnviadoDgi) VALUES ("
         + empresa + ",'2026-12-01'," + secuencia + ",'" + xml + "'," + (estado == null ? "NULL" : "'" + estado + "'") + "," + enviado + ");";
   }

   /// <summary>
   /// Companies 1 and 2 with the service's URLs pointing at the given server.
   /// </summary>
   static void Create( string serviceUrl, string sql )
   {
      // The service URL must end with a slash, since the two endpoint names are appended to it
      // directly.
      db.Create("INSERT INTO Empresa VALUES (1, 210000000012), (2, 210000000034);"
         + "UPDATE Parametros SET ParametroValor = '" + serviceUrl + "recepcion' WHERE ParametroId = 'DGI_WS_RECEPCION_URL';"
         + "UPDATE Parametros SET ParametroValor = '" + serviceUrl + "consultas' WHERE ParametroId = 'DGI_WS_CONSULTAS_URL';" + sql);
   }

   /// <summary>
   /// Each row reads as company|sequence|state|sent, with a NULL state shown as an empty field.
   /// </summary>
   static string[] States( )
   {
      return db.Query("SELECT EmpresaId, ResumenHisoricoSecuencia, ResumenHistoricoEstado, ResumenHistoricoEnviadoDgi FROM ResumenPendienteHistorico ORDER BY EmpresaId, ResumenHisoricoSecuencia");
   }

   [Fact]
   public void Enviar_SendsThePendingReportsOfTheCompany_AcceptedOrRejectedWithTheirReasons( )
   {
      // Company 1's second row carries a four-digit RUC and a non-numeric SecEnvio, and is
      // rejected with one reason for each.
      Create(url, Row(1, 1, Report("210000000012", "1", 5, 3, 2)) + Row(1, 2, Report("2100", "x", 1, 1)) + Row(2, 1, Report("210000000034", "1", 1, 1)));
      new prcenviarresumenesgenerados().execute(1, DateTime.MinValue, 0);

      Assert.Equal(new[] { "1|1|AR|1", "1|2|BR|1", "2|1||0" }, States());
      Assert.Equal(new[] { "RUCEmisor no tiene 12 dígitos", "SecEnvio no es un número" }, db.Query("SELECT ResumenMotivo FROM ResumenPendienteHistoricoMotiv WHERE EmpresaId = 1 AND ResumenHisoricoSecuencia = 2 ORDER BY ResumenMotivo"));
      Assert.Contains("<Estado>AR</Estado>", db.Query("SELECT ResumenHistoricoWSRespuesta FROM ResumenPendienteHistorico WHERE EmpresaId = 1 AND ResumenHisoricoSecuencia = 1")[0]);

      // Independent processing filters by the company given, even 0.
      db.Execute("UPDATE Parametros SET ParametroValor = 'S' WHERE ParametroId = 'EJEC_PROC_INDEPENDIENTES'");
      new prcenviarresumenesgenerados().execute(0, DateTime.MinValue, 0);
      Assert.Equal("2|1||0", States()[2]);

      db.Execute("UPDATE Parametros SET ParametroValor = 'N' WHERE ParametroId = 'EJEC_PROC_INDEPENDIENTES'");
      new prcenviarresumenesgenerados().execute(0, DateTime.MinValue, 0);
      // The two reasons are still the only ones, so rows that already have an answer are not sent
      // again.
      Assert.Equal(new[] { "1|1|AR|1", "1|2|BR|1", "2|1|AR|1" }, States());
      Assert.Equal(2, db.Query("SELECT ResumenMotivo FROM ResumenPendienteHistoricoMotiv").Length);
   }

   [Fact]
   public void Enviar_WaitsForTheInstallationsUnlessToldToGoWithoutWarning( )
   {
      Create(url, Row(1, 1, Report("210000000012", "1", 1, 1))
         + "INSERT INTO FECab (EmpresaId, FEFechaAlta, FECabId, FEFacturaSincornizadaInstalaci) VALUES (1,'2026-12-01 10:00:00',1,1), (1,'2026-12-01 11:00:00',2,NULL);");
      // Console output is captured to read the warning, and restored in finally so a failing call
      // does not leave later tests writing into this buffer.
      StringWriter output = new StringWriter();
      TextWriter console = Console.Out;
      Console.SetOut(output);
      try
      {
         new prcenviarresumenesgenerados().execute(1, DateTime.MinValue, 0);
      }
      finally
      {
         Console.SetOut(console);
      }
      Assert.Contains("Comunicarse con Soporte", output.ToString());
      Assert.Equal(new[] { "1|1||0" }, States());

      db.Execute("UPDATE Parametros SET ParametroValor = 'S' WHERE ParametroId = 'GENERARREPORTESINADV'");
      new prcenviarresumenesgenerados().execute(1, DateTime.MinValue, 0);
      Assert.Equal(new[] { "1|1|AR|1" }, States());
   }

   [Fact]
   public void Enviar_WithTheServiceDown_StoresTheErrorAndLeavesTheRowPending( )
   {
      // A second free port with no server behind it, so every call to the service fails to
      // connect.
      Create("http://127.0.0.1:" + FreePort() + "/", Row(1, 1, Report("210000000012", "1", 1, 1)));
      new prcenviarresumenesgenerados().execute(1, DateTime.MinValue, 0);

      Assert.Equal(new[] { "1|1|PE|0" }, States());
      Assert.NotEqual("", db.Query("SELECT ResumenHistoricoWSError FROM ResumenPendienteHistorico")[0]);
   }

   [Fact]
   public void ConsultarGenerados_TakesTheStateTheServiceKnowsForRowsNotYetReceived( )
   {
      Create(url, Row(1, 1, Report("210000000012", "1", 5, 3, 2)) + Row(1, 2, Report("210000000012", "2", 9, 1)) + Row(1, 3, Report("2100", "3", 1, 1)));
      new prcenviarresumenesgenerados().execute(1, DateTime.MinValue, 0);
      // The acknowledgements are lost: the rows are not received yet, one of them never sent.
      db.Execute("UPDATE ResumenPendienteHistorico SET ResumenHistoricoEstado = NULL, ResumenHistoricoEnviadoDgi = 0;" + Row(1, 4, Report("210000000012", "4", 1, 1), "FC"));
      new prcconsultarresumenesgenerados().execute(1, DateTime.MinValue, 0);

      // Row 2 declares 9 documents but carries one detail; the service's answer for it holds ER
      // and the row ends as FR.
      Assert.Equal(new[] { "1|1|DR|1", "1|2|FR|1", "1|3|BR|1", "1|4|PE|0" }, States());
      Assert.Contains("<Estado>ER</Estado>", db.Query("SELECT ResumenHistoricoWSRespuestaCon FROM ResumenPendienteHistorico WHERE ResumenHisoricoSecuencia = 2")[0]);
   }

   [Fact]
   public void ConsultarAceptados_MovesAcceptedReportsToTheirCheckedState( )
   {
      Create(url, Row(1, 1, Report("210000000012", "1", 5, 3, 2)) + Row(1, 2, Report("210000000012", "2", 9, 1)));
      new prcenviarresumenesgenerados().execute(1, DateTime.MinValue, 0);
      // With 1 as the last argument only row 1 moves to DR while row 2 stays AR; the following
      // call with 0 moves row 2 to FR.
      new prcconsultarresumenesaceptados().execute(0, new DateTime(2026, 12, 1), 1);
      Assert.Equal(new[] { "1|1|DR|1", "1|2|AR|1" }, States());

      new prcconsultarresumenesaceptados().execute(0, new DateTime(2026, 12, 1), 0);
      Assert.Equal(new[] { "1|1|DR|1", "1|2|FR|1" }, States());
   }

   [Fact]
   public void ConsultarAceptados_WithTheServiceDown_StoresTheErrorAndKeepsTheState( )
   {
      Create("http://127.0.0.1:" + FreePort() + "/", Row(1, 1, Report("210000000012", "1", 1, 1), "AR", 1));
      new prcconsultarresumenesaceptados().execute(1, DateTime.MinValue, 0);

      Assert.Equal(new[] { "1|1|AR|1" }, States());
      Assert.NotEqual("", db.Query("SELECT ResumenHistoricoWSError FROM ResumenPendienteHistorico")[0]);
   }
}
