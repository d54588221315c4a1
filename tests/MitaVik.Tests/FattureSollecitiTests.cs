/*
 * Tests the invoice and stock-movement services and the reminder services on a SQLite database
 * from TestDatabase, which is disposed at the end of each test. The first three tests share the
 * rows added by Dati and check the customer and destination CSV, a customer's credit exposure, and
 * the credit-limit check built on that exposure. The rest store, validate, read back and remove
 * reminder types, reminders and reminder details. They also show that what a reminder read
 * includes is chosen by the SollecitoContext the service is built with.
 */
using System;
using System.Linq;
using ExportGIS;
using VelroVel.DTO;
using VelroVel.DTO.BaseCollections;
using VelroVel.ORM;
using VelroVel.Service;
using Xunit;

namespace MitaVik.Tests
{
    public class FattureSollecitiTests
    {
        /// <summary>
        /// Customer 1 (limit 1000, destination 1) with invoice 1 to destination 1 and invoice 2 with
        /// none; instalments of 300 open, 200 paid, 100 open; delivery notes of 250 not invoiced
        /// and 400 invoiced. Customer 2 has no limit.
        /// </summary>
        private static void Dati(TestDatabase db)
        {
            // The semicolon in the first name forces the CSV to quote it, as the expected rows
            // show. Customer 2 gets no Fido, which IsFidoSuperato treats as a limit of 0.
            db.Add(db.BackOffice, new tabClienti { RagioneSociale1 = "Rossi; figli", Paese = "Lodi", Fido = 1000 }, new tabClienti { RagioneSociale1 = "Bianchi" });
            db.Add(db.BackOffice, new tabDestinazioni { IdCliente = 1, Descrizione = "Magazzino", Paese = "Crema" });
            db.Add(db.BackOffice, new tabTestateFatture { IdCliente = 1, IdDestinazione = 1 }, new tabTestateFatture { IdCliente = 1 });
            // The instalments go to invoice headers 1 and 2, and only the two unpaid ones, 300 and
            // 100, count toward the exposure.
            db.Add(db.BackOffice, new tabScadenze { IdTestata = 1, Importo = 300 }, new tabScadenze { IdTestata = 1, Importo = 200, Pagata = true }, new tabScadenze { IdTestata = 2, Importo = 100 });
            // The first note is not invoiced and has no destination, so its 250 is counted as
            // DDTNonFatturati. The invoiced 400 note stays out of the exposure but appears in the
            // movements CSV with destination 1.
            db.Add(db.BackOffice, new tabTestateMovimentiMagazzino { IdCliente = 1, IsDDT = true, Totale = 250 }, new tabTestateMovimentiMagazzino { IdCliente = 1, IsDDT = true, Fatturato = true, Totale = 400, IdDestinazione = 1 });
        }

        [SqliteFact]
        public void GetClientiDestinazioniCsv_OfInvoicesAndMovements()
        {
            using (var db = new TestDatabase())
            {
                Dati(db);
                var ids = new ComCollInt { ListaOggetti = { 1, 2 } };

                // Rows end in CRLF. Splitting on it and dropping empty entries leaves the header
                // and one row for each requested id.
                var fatture = db.Wrapper.GetFatturaService().GetClientiDestinazioniCsv(ids).Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                var movimenti = db.Wrapper.GetMovimentoMagazzinoService().GetClientiDestinazioniCsv(ids).Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);

                Assert.StartsWith("IdTestata;IdCliente;RagioneSociale;", fatture[0]);
                // Fields are separated by ";" and the row ends with one. The name is quoted
                // because it holds a semicolon, and it is followed by the customer's town Lodi and
                // then the destination's description and town Crema.
                Assert.Equal("1;1;\"Rossi; figli\";;;Lodi;;Magazzino;;;Crema;", fatture[1]);
                // Invoice 2 has no destination, so its destination fields stay empty.
                Assert.Equal("2;1;\"Rossi; figli\";;;Lodi;;;;;;", fatture[2]);
                Assert.Equal(3, fatture.Length);
                // Row 2 is movement 2, the one with destination 1.
                Assert.Equal("2;1;\"Rossi; figli\";;;Lodi;;Magazzino;;;Crema;", movimenti[2]);
            }
        }

        [SqliteFact]
        public void EsposizioneCliente_OpenInstalmentsAndNotInvoicedNotes()
        {
            using (var db = new TestDatabase())
            {
                Dati(db);
                var service = db.Wrapper.GetFatturaService();
                // The exposure is the open instalments 300 + 100 plus the 250 note not invoiced,
                // 650 in all. The paid 200 and the invoiced 400 are left out.
                Assert.Equal(650, service.GetEsposizioneCliente(1));
                var dettaglio = service.GetDTOEsposizioneCliente(1);
                Assert.Equal(400, dettaglio.ScadenzeFatture);
                Assert.Equal(250, dettaglio.DDTNonFatturati);
            }
        }

        [SqliteFact]
        public void IsFidoSuperato_ComparesExposurePlusAmountWithTheLimit()
        {
            using (var db = new TestDatabase())
            {
                Dati(db);
                var service = db.Wrapper.GetFatturaService();
                double crediti = 0, fido = 0;

                // The arguments are customer, causale, amount and payment. 650 + 350 = 1000 equals
                // the limit, which is not exceeded, while 350.01 gives 1000.01 > 1000, which is.
                // The ref arguments come back holding the exposure and the limit.
                Assert.False(service.IsFidoSuperato(1, 1, 350, 1, ref crediti, ref fido));
                Assert.Equal(650, crediti);
                Assert.Equal(1000, fido);
                Assert.True(service.IsFidoSuperato(1, 1, 350.01, 1, ref crediti, ref fido));
                // Customer 2 has no limit, so even 1e9 does not exceed it, and fido comes back as
                // 0.
                Assert.False(service.IsFidoSuperato(2, 1, 1e9, 1, ref crediti, ref fido));
                Assert.Equal(0, fido);

                // A payment that settles at once and a reversal don't add to the exposure.
                db.Add(db.BackOffice, new tabCausali { StatFatturato = 1 }, new tabCausali { StatFatturato = -1 });
                // Causale 1 counts as billed (StatFatturato 1) and causale 2 as a reversal (-1),
                // while payment 5 settles its instalment at once.
                db.Add(db.BackOffice, new tabTipoPagamenti { IdPagamento = 5, SaldaScadenza = true });
                // Causale 1 with payment 1 still adds the amount, so 350.01 still exceeds the
                // limit.
                Assert.True(service.IsFidoSuperato(1, 1, 350.01, 1, ref crediti, ref fido));
                Assert.False(service.IsFidoSuperato(1, 1, 1000, 5, ref crediti, ref fido));
                Assert.False(service.IsFidoSuperato(1, 2, 1000, 1, ref crediti, ref fido));

                // A back office that can't be read counts as an exceeded limit.
                System.IO.File.Delete(SqliteReplacement.SqliteConnectionFactory.FilePath(db.Folder, db.BackOffice.DatabaseName));
                // With its file deleted the back office can't be opened, and even an amount of 0
                // gives true.
                Assert.True(service.IsFidoSuperato(1, 1, 0, 1, ref crediti, ref fido));
            }
        }

        [SqliteFact]
        public void TipoSollecito_StoresValidatesAndLists()
        {
            using (var db = new TestDatabase())
            {
                var service = db.Wrapper.GetTipoSollecitoService();
                // UpdateOrInsert returns the stored row's id.
                var id = service.UpdateOrInsert(new CDTOTipoSollecito { DTOTipoSollecito = new DTOTipoSollecito { Descrizione = "Primo avviso", GiorniRitardo = 30 } });
                Assert.Equal("Primo avviso", service.GetByID(id).DTOTipoSollecito.Descrizione);
                Assert.Equal(new[] { "Primo avviso" }, service.GetAll().ListaOggetti.Select(x => x.DTOTipoSollecito.Descrizione).ToArray());
                Assert.Equal(new[] { "La descrizione del tipo sollecito è obbligatoria" },
                    service.TryValidate(new CDTOTipoSollecito { DTOTipoSollecito = new DTOTipoSollecito { GiorniRitardo = 30 } }).ListaOggetti.ToArray());
                // An invalid type is not stored and gives -1, so only the first type is still
                // listed.
                Assert.Equal(-1, service.UpdateOrInsert(new CDTOTipoSollecito { DTOTipoSollecito = new DTOTipoSollecito { GiorniRitardo = -3 } }));
                Assert.Single(service.GetAll().ListaOggetti);
                Assert.True(service.Remove(id));
                // After removal GetByID still returns a wrapper, but with a null DTOTipoSollecito.
                // The reminder service below returns null itself.
                Assert.Null(service.GetByID(id).DTOTipoSollecito);
            }
        }

        [SqliteFact]
        public void Solleciti_HeaderAndDetailsReadBackByHeader()
        {
            using (var db = new TestDatabase())
            {
                var solleciti = db.Wrapper.GetSollecitoService();
                var dettagli = db.Wrapper.GetSollecitoDettaglioService();
                // An empty header fails a single check, the one for its missing customer.
                Assert.Equal(new[] { "Il cliente del sollecito è obbligatorio" }, solleciti.TryValidate(new CDTOSollecito { DTOSollecito = new DTOSollecito() }).ListaOggetti.ToArray());
                var id = solleciti.UpdateOrInsert(new CDTOSollecito { DTOSollecito = new DTOSollecito { IdCliente = 1, Data = DateTime.Today, Note = "Urgente" } });
                dettagli.UpdateOrInsert(new CDTOSollecitoDettaglio { DTOSollecitoDettaglio = new DTOSollecitoDettaglio { IDTestata = id, IdTestataFattura = 1, Importo = 300 } });
                // This detail names header id + 1, so reading back by id gives only the 300 line.
                dettagli.UpdateOrInsert(new CDTOSollecitoDettaglio { DTOSollecitoDettaglio = new DTOSollecitoDettaglio { IDTestata = id + 1, IdTestataFattura = 2, Importo = 100 } });
                // An empty detail fails two checks.
                Assert.Equal(2, dettagli.TryValidate(new CDTOSollecitoDettaglio { DTOSollecitoDettaglio = new DTOSollecitoDettaglio() }).ListaOggetti.Count);
                // A validation that throws gives no list, not an empty one.
                Assert.Null(solleciti.TryValidate(new CDTOSollecito()));
                Assert.Null(dettagli.TryValidate(new CDTOSollecitoDettaglio()));

                Assert.Equal(new[] { 300.0 }, dettagli.GetByIDTestata(id).ListaOggetti.Select(x => x.DTOSollecitoDettaglio.Importo).ToArray());
                Assert.Equal("Urgente", solleciti.GetByID(id).DTOSollecito.Note);
                // A service taken from the wrapper reads the header without its details and leaves
                // Dettagli null.
                Assert.Null(solleciti.GetByID(id).DTOSollecito.Dettagli);
                Assert.True(solleciti.Remove(id));
                // Once the reminder is removed, GetByID returns null rather than an empty wrapper.
                Assert.Null(solleciti.GetByID(id));
            }
        }

        [SqliteFact]
        public void SollecitoContext_DecidesWhatAReadIncludes()
        {
            using (var db = new TestDatabase())
            {
                // These rows are invoice header 1, with number 17, and payment 4, which the detail
                // below refers to.
                db.Add(db.BackOffice, new tabTestateFatture { NumeroDocumento = 17 });
                db.Add(db.BackOffice, new tabTipoPagamenti { IdPagamento = 4, DescrizionePagamento = "Bonifico" });
                var idTipo = db.Wrapper.GetTipoSollecitoService().UpdateOrInsert(new CDTOTipoSollecito { DTOTipoSollecito = new DTOTipoSollecito { Descrizione = "Diffida" } });
                var id = db.Wrapper.GetSollecitoService().UpdateOrInsert(new CDTOSollecito { DTOSollecito = new DTOSollecito { IdCliente = 1, IdTipoSollecito = idTipo } });
                db.Wrapper.GetSollecitoDettaglioService().UpdateOrInsert(new CDTOSollecitoDettaglio { DTOSollecitoDettaglio = new DTOSollecitoDettaglio { IDTestata = id, IdTestataFattura = 1, IdPagamento = 4 } });

                // Built directly with a SollecitoContext, so the read includes the reminder type,
                // the details with their invoice headers and, through the nested context, each
                // detail's payment.
                var completo = new SollecitoService(ExtOptionManageridentifier.GetSingleOptionManagerIdentifier, new SollecitoContext
                {
                    IncludiDettagli = true, IncludiTestateFatture = true, IncludiTipoSollecito = true, SollecitoDettaglioContext = new SollecitoDettaglioContext { IncludiPagamento = true }
                }).GetById(id);

                Assert.Equal("Diffida", completo.TipoSollecito.Descrizione);
                // NumeroFattura comes from the invoice header's NumeroDocumento and Pagamento from
                // the payment's DescrizionePagamento.
                Assert.Equal(17, completo.Dettagli.Single().NumeroFattura);
                Assert.Equal("Bonifico", completo.Dettagli.Single().Pagamento);
            }
        }
    }
}
