/*
 * Tests report export and printing, mail sending and the production-station client against local
 * files and servers on free ports. Each test first stores in the options where its report folder,
 * SMTP server or central server is. It then calls the service and checks what arrived there: the
 * PDF text, the received mails, or the central server's replies and state.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using MitaVik.Easypos.CDP;
using netDumbster.smtp;
using ServerCentrale;
using VelroVel.DTO.Mail;
using Xunit;

namespace MitaVik.Tests
{
    /// <summary>
    /// Reports, mail and the production stations, each against its stand-in.
    /// </summary>
    public class StazioniTests
    {
        /// <summary>
        /// Port 0 lets the system pick a free loopback port. The listener is stopped at once so
        /// that an SMTP server or central server can bind that port.
        /// </summary>
        private static int PortaLibera()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var porta = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return porta;
        }

        /// <summary>
        /// Writes an empty report file into the test folder and points PercorsoReport there. Only
        /// the file name is returned, and the service finds the file through that option.
        /// </summary>
        private static string Report(TestDatabase db)
        {
            File.WriteAllText(Path.Combine(db.Folder, "fattura.rpt"), "");
            db.SetOption("PercorsoReport", db.Folder);
            return "fattura.rpt";
        }

        [SqliteFact]
        public void ExportReport_WritesAPdfWithFormulaAndMargins()
        {
            using (var db = new TestDatabase())
            {
                var pdf = Path.Combine(db.Folder, "fattura.pdf");
                // The margins "10;5;x" come out as 10 5 0 0: the non-numeric value and the missing
                // fourth one both become 0.
                Assert.True(db.Wrapper.GetNewBribeRel().ExportReport(Report(db), "srv", "sa", "pw", "Dati", "{Fatture.Id} = 4", "10;5;x", pdf));

                var testo = File.ReadAllText(pdf);
                Assert.StartsWith("%PDF-1.4", testo);
                Assert.Contains("(Report: fattura.rpt)", testo);
                // Parentheses inside a PDF string are escaped with a backslash.
                Assert.Contains("(Database: srv/Dati \\(sa\\))", testo);
                Assert.Contains("(Selection: {Fatture.Id} = 4)", testo);
                Assert.Contains("(Margins: 10 5 0 0)", testo);
            }
        }

        [SqliteFact]
        public void PrintReport_PrintsTheCopiesOnTheNamedPrinter()
        {
            using (var db = new TestDatabase())
            {
                // A unique printer name keeps this run's output file apart from any other.
                var stampante = "Stampante-" + Guid.NewGuid().ToString("N");
                // -2 copies come out as 1, as the check below shows. The output is a PDF in the
                // temp folder, named after the printer.
                Assert.True(db.Wrapper.GetNewBribeRel().PrintReport(Report(db), "srv", "sa", "pw", "Dati", "", "0;0;0;0", stampante, -2));

                var file = Path.Combine(Path.GetTempPath(), stampante + ".pdf");
                Assert.Contains("(Copies: 1)", File.ReadAllText(file));
                File.Delete(file);
                Assert.Throws<FileNotFoundException>(() => db.Wrapper.GetNewBribeRel().PrintReport("manca.rpt", "srv", "sa", "pw", "Dati", "", "", stampante, 1));
            }
        }

        [SqliteFact]
        public void MailSender_SendsSyncAndAsync()
        {
            var porta = PortaLibera();
            using (var db = new TestDatabase())
            using (var smtp = SimpleSmtpServer.Start(porta))
            {
                db.SetOption("SmtpHost", "127.0.0.1");
                db.SetOption("SmtpPort", porta.ToString());
                db.SetOption("SmtpMittente", "cassa@example.com");
                // Two recipients separated by a semicolon arrive as two To addresses.
                var sender = new mailSender { DatiMail = new DTOMailData { Destinatari = "anna@example.com; bruno@example.com", Oggetto = "Chiusura", Corpo = "Totale 100" } };
                sender.inizializza(db.LogFile);
                var completato = new ManualResetEventSlim();
                var esito = false;
                sender.SendComplete += ok => { esito = ok; completato.Set(); };

                Assert.True(sender.SendMail());
                sender.DatiMail.Oggetto = "Asincrona";
                Assert.True(sender.SendMailAsync());
                // Changing the subject after SendMailAsync has returned doesn't change the mail
                // being sent, which still arrives as "Asincrona".
                sender.DatiMail.Oggetto = "Cambiata dopo";
                Assert.True(completato.Wait(10000));

                Assert.True(esito);
                // Sorted by subject, since the two mails may arrive in either order.
                Assert.Equal(new[] { "Asincrona", "Chiusura" }, smtp.ReceivedEmail.Select(x => x.Headers["Subject"]).OrderBy(x => x).ToArray());
                Assert.All(smtp.ReceivedEmail, x => Assert.Equal(2, x.ToAddresses.Length));
                Assert.All(smtp.ReceivedEmail, x => Assert.Equal("cassa@example.com", x.FromAddress.Address));
            }
        }

        [SqliteFact]
        public void ComCDPService_TalksToTheCentralServer()
        {
            using (var db = new TestDatabase())
            using (var server = new ServerCentraleStub(PortaLibera()))
            {
                db.SetOption("UrlServerCentrale", server.Url);
                var forno = Guid.NewGuid().ToString();
                var cassa = new ComCDPService();
                string log;

                // Sending before SayHello fails with the message about the missing group.
                Assert.False(cassa.SendComanda(forno, 5, out log));
                Assert.Equal("GroupGuid mancante.", log);
                Assert.True(cassa.SayHello(forno, 2, out log), log);
                Assert.True(cassa.Login(Guid.NewGuid().ToString(), 1, out log));
                // Order 5 to the announced group succeeds, while sending to an unknown group
                // fails.
                Assert.True(cassa.SendComanda(forno, 5, out log), log);
                Assert.False(cassa.SendComanda(Guid.NewGuid().ToString(), 6, out log));
                Assert.Equal("Destinazione sconosciuta", log);
                Assert.True(cassa.GetStatoAllCDP(out log), log);

                var stazioneForno = new ComCDPService();
                stazioneForno.Login(forno, 2, out log);
                Assert.True(stazioneForno.GetStatoAllCDP(out log), log);
                // The central server then lists order 5 as committed for that group.
                Assert.Equal(new[] { 5 }, new VelroVel.Service.RestClient.RestClientInvioComandaService(db.Wrapper.OptionManagerIdentifier).GetAllImpegnoFornoByGroup(new Guid(forno)).ToArray());
                Assert.Contains("1", server.Magazzini);
                cassa.Dispose();
                stazioneForno.Dispose();
            }
        }

        [SqliteFact]
        public void ComCDPService_ServerDown()
        {
            using (var db = new TestDatabase())
            {
                // Nothing listens on this free port, so each call that needs the server fails.
                db.SetOption("UrlServerCentrale", "http://127.0.0.1:" + PortaLibera() + "/");
                var cassa = new ComCDPService();
                string log;
                Assert.False(cassa.SayHello(Guid.NewGuid().ToString(), 1, out log));
                Assert.NotEmpty(log);
                // Login still succeeds with the server down, while SayHello, GetStatoAllCDP and
                // SendComanda do not.
                Assert.True(cassa.Login(Guid.NewGuid().ToString(), 1, out log));
                Assert.False(cassa.GetStatoAllCDP(out log));
                Assert.False(cassa.SendComanda(Guid.NewGuid().ToString(), 1, out log));
                cassa.Dispose();
            }
        }
    }
}
