using System;
using System.IO;
using MitaVik;
using MitaVik.Easypos.CDP;
using ServerCentrale;
using SqliteReplacement;
using VelroVel.DTO;
using VelroVel.ORM;

namespace ComClient
{
    /// <summary>
    /// Does the COM client's part: starts the wrapper on two SQLite files, adds a scale-barcode
    /// structure on the back office, syncs it to the point of sale and matches a scanned barcode;
    /// then sends an order to a production station through the central server's stand-in.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            // With no argument, a fixed folder under the temp path is used.
            var folder = args.Length > 0 ? args[0] : Path.Combine(Path.GetTempPath(), "mitavik-example");
            // CreateDatabase deletes any file already there, so each run starts from the schema
            // alone.
            SqliteConnectionFactory.CreateDatabase(folder, "backoffice");
            SqliteConnectionFactory.CreateDatabase(folder, "puntocassa");

            var wrapper = new ComServiceWrapper();
            wrapper.Inizializza(new DTOConnToken { ServerName = folder, DatabaseName = "backoffice" },
                new DTOConnToken { ServerName = folder, DatabaseName = "puntocassa" },
                Path.Combine(folder, "mitavik.log"), 0, 0, 0, "", "", "0");
            Console.WriteLine("Inizializzato: " + wrapper.IsInitialized + ", offline: " + GlobalSettings.ModalitaOffline);

            var id = wrapper.GetServizioBarcodeBilancia().Add(new DTOBarcodePesoStruct
            {
                Descrizione = "Bilancia banco", Prefisso = "21", LunghezzaBarcode = 13, InizioCodice = 3, LunghezzaCodice = 5,
                InizioValore = 8, LunghezzaValore = 5, Decimali = 3, idTipo = 1
            });
            Console.WriteLine("Struttura aggiunta al backoffice con id " + id);

            // The structure was added on the back office only, and the point-of-sale reads below
            // come after this sync.
            wrapper.SincronizzaServizi();
            var puntoCassa = wrapper.GetServizioBarcodeBilanciaPCassa();
            Console.WriteLine("Strutture sul punto cassa: " + puntoCassa.GetAll().ListaOggetti.Count);

            // This barcode starts with the prefix "21" and has 13 digits, matching the structure
            // added above.
            var match = puntoCassa.GetMatch("2112345012508");
            Console.WriteLine("Barcode 2112345012508: articolo " + match.CodiceArticolo + ", peso " + match.Valore + " (" + match.Descrizione + ")");

            // The production stations, against the stand-in of the central server.
            using (var server = new ServerCentraleStub(8931))
            {
                using (var context = GlobalSettings.GetVelroVelModelContext())
                {
                    // The setting is written before the ComCDPService is created.
                    context.tabImpostazioni.Add(new ExportGIS.tabImpostazioni { idImpostazione = 1, descrizione = "UrlServerCentrale", Valore = server.Url });
                    context.SaveChanges();
                }
                // The same station id is used for SayHello and SendComanda, so the order goes to
                // the station that greeted the server.
                var forno = Guid.NewGuid().ToString();
                var cassa = new ComCDPService();
                string log;
                Console.WriteLine("Hello del forno: " + cassa.SayHello(forno, 2, out log) + " " + log);
                Console.WriteLine("Login della cassa: " + cassa.Login(Guid.NewGuid().ToString(), 1, out log) + " " + log);
                Console.WriteLine("Comanda 5 al forno: " + cassa.SendComanda(forno, 5, out log) + " " + log);
                cassa.Dispose();
            }
            return 0;
        }
    }
}
