/*
 * Tests point-of-sale services on a TestDatabase: barcode transformation, document books, table
 * orders, parcels, article states, customers, users with permissions and cash drawer movements.
 * Rows are inserted straight into the point-of-sale or back-office database, the service is
 * fetched from db.Wrapper, and its results or the stored rows are checked. Ids of rows inserted
 * without one are taken to start at 1 in each empty table, and the tests refer to them that way.
 */
using System;
using System.Linq;
using VelroVel.DTO;
using VelroVel.DTO.EnumeratoriDTO;
using VelroVel.ORM;
using Xunit;

namespace MitaVik.Tests
{
    public class PuntoCassaTests
    {
        /// <summary>
        /// Every scan has quantity 2, so an article line shows 2 unless a scale barcode supplies
        /// its own quantity.
        /// </summary>
        private static CollDtoStrutturaAcquisizioneBarcode Scansioni(params string[] barcodes) =>
            new CollDtoStrutturaAcquisizioneBarcode { ListaOggetti = barcodes.Select(b => new DTOStrutturaAcquisizioneBarcode { Barcode = b, Quantita = 2 }).ToList() };

        /// <summary>
        /// Article 1, "Mele", has barcode 8001 and costs 2.4 in list 1 and 9 in list 2. Warehouse
        /// 1, "Negozio", holds 7; warehouse 2, "Sede", is the default and holds 40.
        /// </summary>
        private static void Articolo(TestDatabase db)
        {
            db.Add(db.PuntoCassa, new tabArticoli { Codice = "12345", Descrizione = "Mele" });
            db.Add(db.PuntoCassa, new tabBarcode { IdArticolo = 1, Barcode = "8001" });
            db.Add(db.PuntoCassa, new tabListiniArticoli { IdListino = 1, IdArticolo = 1, Prezzo = 2.4 }, new tabListiniArticoli { IdListino = 2, IdArticolo = 1, Prezzo = 9 });
            db.Add(db.PuntoCassa, new tabMagazzini { Magazzino = "Negozio" }, new tabMagazzini { Magazzino = "Sede", Predefinito = true });
            db.Add(db.PuntoCassa, new tabGiacenze { IdMagazzino = 2, IdArticolo = 1, Giacenza = 40 }, new tabGiacenze { IdMagazzino = 1, IdArticolo = 1, Giacenza = 7 });
        }

        [SqliteFact]
        public void CTrasformaBarcode_GivesArticleLinesAndScaleWeights()
        {
            using (var db = new TestDatabase())
            {
                Articolo(db);
                // Scale barcodes start with 21 and are 13 characters long: five code characters
                // from position 3, and a five-digit value from position 8 with three decimals.
                db.Wrapper.GetServizioBarcodeBilanciaPCassa().Add(new DTOBarcodePesoStruct
                {
                    Prefisso = "21", LunghezzaBarcode = 13, InizioCodice = 3, LunghezzaCodice = 5, InizioValore = 8, LunghezzaValore = 5, Decimali = 3, idTipo = 1
                });

                // 2112345012508 gives code 12345, the article's Codice, and value 01250, read as
                // 1.250, which replaces the scan quantity 2. The last argument, 1, selects price
                // list 1 (2.4). No warehouse is passed, and the stock of 40 is that of the default
                // warehouse.
                var risultato = db.Wrapper.GetBarcodePreprocessor().CTrasformaBarcode(Scansioni("8001", "2112345012508", "999"), 1, TipoRigaDocumento.rdDocumento, 0, 1);

                Assert.Equal(new[] { 2.0, 1.25 }, risultato.Righe.Select(x => x.Quantita).ToArray());
                Assert.All(risultato.Righe, x => Assert.Equal("Mele", x.Descrizione));
                Assert.Equal(2.4, risultato.Righe[0].Prezzo);
                Assert.Equal(40, risultato.Righe[0].Giacenza);
                // The unknown barcode 999 yields no line, only a message.
                Assert.Equal(new[] { "Barcode 999 non trovato" }, risultato.Messaggi.ToArray());
            }
        }

        [SqliteFact]
        public void CTrasformaBarcode_HandlerChangesTheBarcode()
        {
            using (var db = new TestDatabase())
            {
                Articolo(db);
                var preprocessor = db.Wrapper.GetBarcodePreprocessor();
                // The handler gets the scan by reference. Replacing dato turns VECCHIO into
                // barcode 8001 with quantity 1, and setting operazione to Ignora drops every other
                // barcode without a line or a message.
                preprocessor.Trasformazione += (ref DTOStrutturaAcquisizioneBarcode dato, ref EnumTipoOperazioneTrasformazioneBarcode operazione, ref TipoRigaDocumento tipo, ref CollDtoStrutturaAcquisizioneBarcode ritorno) =>
                {
                    if (dato.Barcode == "VECCHIO")
                        dato = new DTOStrutturaAcquisizioneBarcode { Barcode = "8001", Quantita = 1 };
                    else
                        operazione = EnumTipoOperazioneTrasformazioneBarcode.Ignora;
                };

                // Price list 2 gives 9 here, and the extra argument 1 selects warehouse 1, whose
                // stock is 7.
                var risultato = preprocessor.CTrasformaBarcode(Scansioni("VECCHIO", "999"), 1, TipoRigaDocumento.rdDocumento, 0, 2, 1);

                Assert.Equal("8001", risultato.Righe.Single().Barcode);
                Assert.Equal(9, risultato.Righe.Single().Prezzo);
                Assert.Equal(7, risultato.Righe.Single().Giacenza);
                Assert.Empty(risultato.Messaggi);
            }
        }

        [SqliteFact]
        public void GetBollettario_GivesTheBookOfTheKindWithItsNextNumber_OrTheForcedOne()
        {
            // Runs once without and once with the forced book, each time on a new database.
            foreach (var forzato in new[] { "0", "1" })
            {
                using (var db = new TestDatabase(bollettarioForzato: forzato))
                {
                    db.Add(db.BackOffice, new ExportGIS.tabBollettari { ID = 1, Bollettario = "A" }, new ExportGIS.tabBollettari { ID = 2, Bollettario = "MAN" });
                    db.Add(db.BackOffice, new tabNumeratori { TipoDocumento = "FAT", Anno = 2026, IdBollettario = 1, UltimoNumero = 41 });
                    db.SetOption("IdBollettarioForzato", "2");

                    var bollettario = db.Wrapper.GetBollettarioService().GetBollettario(new DTOSearchBollettario { TipoDocumento = "FAT", Data = new DateTime(2026, 3, 1) });

                    // Without forcing, the FAT numerator of book A for the search date's year
                    // holds last number 41, so the next number is 42. With forcing, the option's
                    // book id 2, MAN, is returned with next number 0.
                    Assert.Equal(forzato == "1" ? "MAN" : "A", bollettario.Bollettario);
                    Assert.Equal(forzato == "1" ? 0 : 42, bollettario.ProssimoNumero);
                }
            }
        }

        [SqliteFact]
        public void TrasformaComandaBancoAlTavolo_MovesTheOrderToTheTable()
        {
            using (var db = new TestDatabase())
            {
                // Order 1 is empty and order 2 has one line.
                db.Add(db.PuntoCassa, new tabComande { IdComanda = 1 }, new tabComande { IdComanda = 2 });
                db.Add(db.PuntoCassa, new tabComandeDettagli { IdComanda = 2, IdArticolo = 5, Quantita = 1 });
                var service = db.Wrapper.GetComandaService();

                // Both calls return 1: the first moves order 1 onto itself, the second moves order
                // 2 onto order 1. Afterwards a single order remains, with table 7, and the line of
                // order 2 belongs to order 1.
                Assert.Equal(1, service.TrasformaComandaBancoAlTavolo(1, 1, 7, 3));
                Assert.Equal(1, service.TrasformaComandaBancoAlTavolo(2, 1, 7, 3));
                using (var context = GlobalSettings.GetVelroVelModelContext(db.PuntoCassa))
                {
                    Assert.Equal(1, context.tabComandeDettagli.Single().IdComanda);
                    Assert.Equal(7, context.tabComande.Single().IdTavolo);
                }
            }
        }

        [SqliteFact]
        public void InsertCollo_GivesTheStoredParcel()
        {
            using (var db = new TestDatabase())
            {
                var collo = db.Wrapper.GetColloService().InsertCollo(new ComDTOCollo { DTOCollo = new DTOCollo { idTestata = 4, Descrizione = "Scatola", Peso = 3.5 } });
                // The returned DTO carries the id assigned on insert.
                Assert.True(collo.DTOCollo.ID > 0);
                Assert.Equal("Scatola", collo.DTOCollo.Descrizione);
            }
        }

        [SqliteFact]
        public void StatoArticolo_ValidatesAndStores()
        {
            using (var db = new TestDatabase())
            {
                var service = db.Wrapper.GetStatoArticoloService();
                // A state without Codice fails validation with exactly one message; once Codice is
                // set, it passes.
                Assert.Equal(new[] { "Il codice dello stato articolo è obbligatorio" }, service.Valida(new DTOStatoArticolo { Descrizione = "Nuovo" }).ListaOggetti.ToArray());
                var stato = new DTOStatoArticolo { Codice = "N", Descrizione = "Nuovo" };
                Assert.Empty(service.Valida(stato).ListaOggetti);

                // The first call inserts. The second call, on the row read back with its ID,
                // updates it, so GetAll still finds a single row.
                service.UpdateOrInsert(stato);
                var letto = service.GetAll().ListaOggetti.Single();
                letto.Descrizione = "Novità";
                service.UpdateOrInsert(letto);
                Assert.Equal("Novità", service.GetById(letto.ID).Descrizione);
                service.Remove(letto.ID);
                Assert.Empty(service.GetAll().ListaOggetti);
            }
        }

        [SqliteFact]
        public void CustomersUsersAndPermissions()
        {
            using (var db = new TestDatabase())
            {
                // Each row is the first in its table and gets id 1, which every lookup below uses.
                // RagioneSociale1 in the table is read back as RagioneSociale in the DTO.
                db.Add(db.BackOffice, new ExportGIS.tabClienti { RagioneSociale1 = "Rossi srl", Fido = 500 });
                db.Add(db.BackOffice, new tabUtenti { Nome = "Anna" });
                // Only ModificaPrezzo is granted, so AnnullaDocumento is denied.
                db.Add(db.BackOffice, new tabPermessiUtenti { IdUtente = 1, IdPermesso = (int)PermessiUtente.ModificaPrezzo });

                Assert.Equal("Rossi srl", db.Wrapper.GetClienteService().GetById(1).DTOCliente.RagioneSociale);
                Assert.Equal("Anna", db.Wrapper.getUtenteService().GetNomeUtente(1));
                Assert.True(db.Wrapper.GetPermessoService().PossiedePermesso(1, PermessiUtente.ModificaPrezzo));
                Assert.False(db.Wrapper.GetPermessoService().PossiedePermesso(1, PermessiUtente.AnnullaDocumento));
            }
        }

        [SqliteFact]
        public void MovimentiCassetto_InsertAndSincronizzaOnce()
        {
            using (var db = new TestDatabase())
            {
                var movimento = new DTOMovimentoCassetto { ID = -1, Data = DateTime.Today, Importo = 50, Causale = "Fondo cassa" };
                // The ID of -1 is replaced by the id that Insert returns, and Sincronizza then
                // works with that id.
                movimento.ID = db.Wrapper.GetNewMovimentiCassettoService(true).Insert(movimento);
                var service = db.Wrapper.GetNewMovimentiCassettoService(false);

                // The second call must not add another back-office row, since Single fails on two.
                // The point-of-sale row ends up flagged as exported.
                service.Sincronizza(movimento);
                service.Sincronizza(movimento);

                using (var backOffice = GlobalSettings.GetVelroVelModelContext(db.BackOffice))
                using (var puntoCassa = GlobalSettings.GetVelroVelModelContext(db.PuntoCassa))
                {
                    Assert.Equal(50, backOffice.tabMovimentiCassetto.Single().Importo);
                    Assert.True(puntoCassa.tabMovimentiCassetto.Single().FlagExport);
                }
                // An id that was never inserted throws ArgumentException.
                Assert.Throws<ArgumentException>(() => service.Sincronizza(new DTOMovimentoCassetto { ID = 99 }));
            }
        }
    }
}
