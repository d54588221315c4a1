/*
 * Tests the promotion registry, its synchronisation to the point-of-sale database and the engine
 * that reprices point-of-sale lines, each test on its own TestDatabase. Headers and details are
 * created through AnagraficaPromozioni with dates relative to today, while point-of-sale documents
 * are inserted directly as rows. Motore runs the synchronisation and then the load before any
 * ApplicaPromo call. Results are read back from tabDettaglio in insertion order, so each expected
 * array lists one value per document line. Every line costs 10, which keeps outcomes easy to
 * trace: a 20% discount gives 8 and a 50% one gives 5.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VelroVel.DTO;
using VelroVel.DTO.EnumeratoriDTO;
using VelroVel.ORM;
using Xunit;

namespace MitaVik.Tests
{
    public class PromozioniTests
    {
        /// <summary>
        /// Read once when the class is first used; every validity window and document time is an
        /// offset from it, so the tests don't depend on the calendar.
        /// </summary>
        private static readonly DateTime Oggi = DateTime.Today;

        /// <summary>
        /// With the default offsets the header runs from yesterday to tomorrow and is active today;
        /// two negative offsets give an expired header, two positive ones a future one. The
        /// description carries the warehouse number, which the Sync test sees again as the step
        /// text "Promo 1". Returns the id that SetTestataPromo assigns.
        /// </summary>
        private static int NuovaTestata(AnagraficaPromozioni anagrafica, int idMagazzino = 1, int giorniInizio = -1, int giorniFine = 1)
        {
            return anagrafica.SetTestataPromo(new DTOOffertaPromozione
            {
                Descrizione = "Promo " + idMagazzino, DataInizio = Oggi.AddDays(giorniInizio), DataFine = Oggi.AddDays(giorniFine), idMagazzino = idMagazzino, idStato = 1
            }, 0);
        }

        /// <summary>
        /// The barcode is "B" plus the article id, so article 5 gives "B5", which is how
        /// GetDettaglioByBarcode finds the line.
        /// </summary>
        private static DTOOffertaPromozioneDettaglio Sconto(int idArticolo, double sconto) =>
            new DTOOffertaPromozioneDettaglio { TipoPromo = TipoPromo.ScontoPercentuale, idArticolo = idArticolo, Barcode = "B" + idArticolo, Sconto = sconto };

        /// <summary>
        /// All basket lines share code P1, quantity 3 and price 1.5, so lines for different
        /// articles join one basket that needs three units in all before the price 1.5 applies.
        /// </summary>
        private static DTOOffertaPromozioneDettaglio Paniere(int idArticolo) =>
            new DTOOffertaPromozioneDettaglio { TipoPromo = TipoPromo.Paniere, idArticolo = idArticolo, CodicePaniere = "P1", Quantita = 3, Prezzo = 1.5 };

        /// <summary>
        /// A point-of-sale document of warehouse 1 with one line per article at price 10.
        /// </summary>
        private static void Documento(TestDatabase db, int idTestata, params int[] articoli)
        {
            // Dated at three in the afternoon of today, which falls inside the default window.
            // Warehouse 1 matches NuovaTestata's default, so only headers of other warehouses are
            // left out.
            db.Add(db.PuntoCassa, new tabTestata { IdTestata = idTestata, Data = Oggi.AddHours(15), idMagazzino = 1 });
            // Each article passed becomes its own line of quantity 1, so repeating an article, as
            // in 6, 7, 7, gives separate lines.
            db.Add(db.PuntoCassa, articoli.Select(a => new tabDettaglio { IdTestata = idTestata, IdArticolo = a, Quantita = 1, Prezzo = 10 }).ToArray());
        }

        private static List<tabDettaglio> Righe(TestDatabase db, int idTestata)
        {
            // A fresh context is opened on each call, so rows changed by the engine are read from
            // the database; ordering by idDettaglio keeps the order in which the lines were added.
            using (var context = GlobalSettings.GetVelroVelModelContext(db.PuntoCassa))
                return context.tabDettaglio.Where(x => x.IdTestata == idTestata).OrderBy(x => x.idDettaglio).ToList();
        }

        private static MotorePromoPuntoCassa Motore(TestDatabase db)
        {
            // Synchronisation runs first so that the point-of-sale side holds the promotions
            // created so far. Both steps are asserted, so a failure shows up here rather than
            // later as wrong prices.
            Assert.True(db.Wrapper.GetSincronizzatorePromo().SincronizzaPromo());
            var motore = db.Wrapper.GetMotorePromoPuntoCassa();
            Assert.True(motore.LoadData());
            return motore;
        }

        [SqliteFact]
        public void Registry_HeadersAndDetails()
        {
            using (var db = new TestDatabase())
            {
                var anagrafica = db.Wrapper.GetAnagraficaPromozioni();
                var id = NuovaTestata(anagrafica);
                // Two headers in a row get distinct ids.
                Assert.NotEqual(id, NuovaTestata(anagrafica));
                Assert.True(anagrafica.SetDettaglioPromo(id, "D1", Sconto(5, 20)));
                Assert.True(anagrafica.SetDettaglioPromo(id, "D2", Paniere(6)));
                Assert.True(anagrafica.SetDettaglioPromo(id, "D3", Paniere(7)));

                Assert.Equal(20, anagrafica.GetDettaglioById(id, "D1").Sconto);
                Assert.Equal("D1", anagrafica.GetDettaglioByBarcode(id, "B5").idDettaglio);
                Assert.Equal(3, anagrafica.GetDettagli(id).ListaOggetti.Count);
                Assert.Contains("idDettaglio=\"D2\"", anagrafica.getView(id));
                // D2 and D3 are both in basket P1, yet the code appears only once in the list.
                Assert.Equal(new[] { "P1" }, anagrafica.GetPanieri(id, TipoPromo.Paniere).ListaOggetti.ToArray());
                Assert.Equal(1.5, anagrafica.GetDatiPaniere(id, "P1", TipoPromo.Paniere).Prezzo);
                // D9 doesn't exist and article 5 already has the percentage line D1, so a line
                // with a different discount still counts as identical. Passing D1 itself leaves it
                // out of the comparison and gives false.
                Assert.True(anagrafica.EsisteDettaglioIdentico(id, "D9", Sconto(5, 30)));
                Assert.False(anagrafica.EsisteDettaglioIdentico(id, "D1", Sconto(5, 30)));
                Assert.Equal(new[] { id }, anagrafica.GetPromozioniByIdArticolo(6).ListaOggetti.Select(x => x.idTestata).ToArray());
                // There are two headers because the assertion above made a second one through
                // NuovaTestata.
                Assert.Equal(2, anagrafica.GetElencoPromo().ListaOggetti.Count);
                Assert.Contains(anagrafica.GetTipiPromo().ListaOggetti, x => x.Descrizione == "Paniere");
                Assert.Contains("Tipo=\"Prezzo promozionale\"", anagrafica.GetViewTipiPromo());
                Assert.Equal(new[] { "Attiva", "Sospesa" }, anagrafica.getStatiPromo().ListaOggetti.Select(x => x.Descrizione).ToArray());

                // Deleting D3 leaves D1 and D2. EliminaPromo then removes the header together with
                // its details.
                Assert.True(anagrafica.DeleteDettaglioPromo(id, "D3"));
                Assert.Equal(2, anagrafica.GetDettagli(id).ListaOggetti.Count);
                Assert.True(anagrafica.EliminaPromo(id));
                Assert.Null(anagrafica.GetTestatapromo(id));
                Assert.Empty(anagrafica.GetDettagli(id).ListaOggetti);
            }
        }

        [SqliteFact]
        public void Registry_FieldsByNameAndRequiredFields()
        {
            using (var db = new TestDatabase())
            {
                var anagrafica = db.Wrapper.GetAnagraficaPromozioni();
                var id = NuovaTestata(anagrafica);
                var dettaglio = new DTOOffertaPromozioneDettaglio { TipoPromo = TipoPromo.PrezzoFisso };
                // Fields are looked up by NomeCampo among the visible ones and are then set from
                // strings.
                var prezzo = anagrafica.getCampiVisibili().ListaOggetti.Single(x => x.NomeCampo == "Prezzo");
                var articolo = anagrafica.getCampiVisibili().ListaOggetti.Single(x => x.NomeCampo == "idArticolo");
                // A fixed price requires the article and the price, in that order.
                Assert.Equal(new[] { "idArticolo", "Prezzo" }, anagrafica.getCampiObbligatori(TipoPromo.PrezzoFisso).ListaOggetti.Select(x => x.NomeCampo).ToArray());

                Assert.True(anagrafica.SetValoreByNomeCampo(dettaglio, prezzo, "2.5"));
                Assert.Equal("2.5", anagrafica.GetValoreByNomeCampo(dettaglio, prezzo));
                // Prezzo alone isn't enough: with idArticolo still unset, the save fails.
                Assert.False(anagrafica.SetDettaglioPromo(id, "D1", dettaglio));

                // The string "8" is stored as the integer article id, as the read-back below
                // shows.
                Assert.True(anagrafica.SetValoreByNomeCampo(dettaglio, articolo, "8"));
                Assert.True(anagrafica.SetDettaglioPromo(id, "D1", dettaglio));
                Assert.Equal(8, anagrafica.GetDettaglioById(id, "D1").idArticolo);
            }
        }

        [SqliteFact]
        public void Registry_ActivePromotionsOfArticlesAndPeriods()
        {
            using (var db = new TestDatabase())
            {
                // The barcodes are in the back-office database, and
                // ArticoliConPromoAttiveNelPeriodo reports articles by these codes.
                db.Add(db.BackOffice, new tabBarcode { IdArticolo = 5, Barcode = "800005" }, new tabBarcode { IdArticolo = 6, Barcode = "800006" });
                var anagrafica = db.Wrapper.GetAnagraficaPromozioni();
                var prima = NuovaTestata(anagrafica);
                var seconda = NuovaTestata(anagrafica);
                // Valid from day 10 to day 20 after today, so it is inactive today but falls
                // inside a period that reaches day 15.
                var futura = NuovaTestata(anagrafica, giorniInizio: 10, giorniFine: 20);
                anagrafica.SetDettaglioPromo(prima, "A", Sconto(5, 10));
                anagrafica.SetDettaglioPromo(seconda, "B", Sconto(5, 20));
                anagrafica.SetDettaglioPromo(futura, "C", Sconto(6, 20));

                // Article 5 is in both active headers, so A is also present elsewhere. The list of
                // other headers leaves out A's own header.
                Assert.True(anagrafica.IsDettaglioPresenteInAltrePromoAttive(anagrafica.GetDettaglioById(prima, "A")));
                Assert.Equal(new[] { seconda }, anagrafica.AltreTestateAttiveCheContengonoPromo(anagrafica.GetDettaglioById(prima, "A")).ListaOggetti.Select(x => x.idTestata).ToArray());
                // Article 6 appears only in the future header, which doesn't count as active.
                Assert.False(anagrafica.IsDettaglioPresenteInAltrePromoAttive(anagrafica.GetDettaglioById(futura, "C")));

                // Over today alone, article 5 is listed once even though two headers hold it. An
                // empty string here and null in the next call both apply no filter.
                Assert.Equal(new[] { "800005" }, anagrafica.ArticoliConPromoAttiveNelPeriodo(Oggi, Oggi, 1, "").ListaOggetti.Select(x => x.Barcode).ToArray());
                Assert.Equal(new[] { "800005", "800006" }, anagrafica.ArticoliConPromoAttiveNelPeriodo(Oggi, Oggi.AddDays(15), 1, null).ListaOggetti.Select(x => x.Barcode).ToArray());
                // The last argument is a query that narrows the articles; here it yields only
                // article 6.
                Assert.Equal(new[] { "800006" }, anagrafica.ArticoliConPromoAttiveNelPeriodo(Oggi, Oggi.AddDays(15), 1, "SELECT 6").ListaOggetti.Select(x => x.Barcode).ToArray());
                // Warehouse 2 has no headers, since all of them were made for warehouse 1.
                Assert.Empty(anagrafica.ArticoliConPromoAttiveNelPeriodo(Oggi, Oggi, 2, "").ListaOggetti);
            }
        }

        [SqliteFact]
        public void Engine_AppliesOnlyPromotionsOfThePeriodAndWarehouse()
        {
            using (var db = new TestDatabase())
            {
                // The warehouse name shown by GetDettaglioQtaPerMagazzino comes from this
                // back-office row.
                db.Add(db.BackOffice, new tabMagazzini { IdMagazzino = 1, Magazzino = "Centrale" });
                var anagrafica = db.Wrapper.GetAnagraficaPromozioni();
                // Four headers: a 20% discount on article 5, a fixed price of 7 on article 6, a
                // 50% discount in warehouse 2 on article 7, and an expired one on article 8. Only
                // the first two match today's document of warehouse 1.
                anagrafica.SetDettaglioPromo(NuovaTestata(anagrafica), "S20", Sconto(5, 20));
                anagrafica.SetDettaglioPromo(NuovaTestata(anagrafica), "F", new DTOOffertaPromozioneDettaglio { TipoPromo = TipoPromo.PrezzoFisso, idArticolo = 6, Prezzo = 7 });
                anagrafica.SetDettaglioPromo(NuovaTestata(anagrafica, idMagazzino: 2), "W", Sconto(7, 50));
                anagrafica.SetDettaglioPromo(NuovaTestata(anagrafica, giorniInizio: -10, giorniFine: -1), "OLD", Sconto(8, 50));
                Documento(db, 1, 5, 6, 7, 8);
                var motore = Motore(db);
                var applicati = new List<string>();
                // The handler is attached before ApplicaPromo and records the detail id of each
                // applied promotion, in line order.
                db.Wrapper.GetPromoService(0).ApplicatoDettaglioPromo += (t, d, q, det, tes) => applicati.Add(d);

                Assert.True(motore.ApplicaPromo(1));

                // 10 less 20% gives 8, and the fixed price replaces 10 with 7. Articles 7 and 8
                // keep 10 and carry no promotion id.
                Assert.Equal(new[] { 8.0, 7.0, 10.0, 10.0 }, Righe(db, 1).Select(x => x.Prezzo).ToArray());
                Assert.Equal(new[] { "S20", "F", null, null }, Righe(db, 1).Select(x => x.idDettaglioPromo).ToArray());
                Assert.Equal(new[] { "S20", "F" }, applicati.ToArray());
                // The single line of article 5 counts as one unit discharged in warehouse
                // Centrale.
                Assert.Contains("Magazzino=\"Centrale\" QuantitaScaricata=\"1\"", anagrafica.GetDettaglioQtaPerMagazzino("S20"));
            }
        }

        [SqliteFact]
        public void Engine_BasketNeedsItsQuantityCountingItsLines()
        {
            using (var db = new TestDatabase())
            {
                var anagrafica = db.Wrapper.GetAnagraficaPromozioni();
                var id = NuovaTestata(anagrafica);
                anagrafica.SetDettaglioPromo(id, "P6", Paniere(6));
                anagrafica.SetDettaglioPromo(id, "P7", Paniere(7));
                // Document 1 has one unit each of 6 and 7, two in all, which is short of the
                // basket quantity 3. Document 2 has 6, 7 and 7, exactly three.
                Documento(db, 1, 6, 7);
                Documento(db, 2, 6, 7, 7);
                var motore = Motore(db);

                motore.ApplicaPromo(1);
                motore.ApplicaPromo(2);

                Assert.Equal(new[] { 10.0, 10.0 }, Righe(db, 1).Select(x => x.Prezzo).ToArray());
                // All three lines of document 2 take the basket price 1.5, while document 1 stays
                // at 10.
                Assert.Equal(new[] { 1.5, 1.5, 1.5 }, Righe(db, 2).Select(x => x.Prezzo).ToArray());

                // One more line of a complete basket gets the basket price.
                db.Add(db.PuntoCassa, new tabDettaglio { IdTestata = 2, IdArticolo = 6, Quantita = 1, Prezzo = 10 });
                motore.ApplicaPromo(2);
                Assert.Equal(new[] { 1.5, 1.5, 1.5, 1.5 }, Righe(db, 2).Select(x => x.Prezzo).ToArray());
            }
        }

        [SqliteFact]
        public void Engine_RemoveRestoresPricesAndNuovaPromoFiresForNewOrGrownOnly()
        {
            using (var db = new TestDatabase())
            {
                var anagrafica = db.Wrapper.GetAnagraficaPromozioni();
                anagrafica.SetDettaglioPromo(NuovaTestata(anagrafica), "S20", Sconto(5, 20));
                Documento(db, 1, 5);
                var motore = Motore(db);
                var nuove = new List<string>();
                motore.ScatenaEventoCambioPromo = true;
                // Each NuovaPromo event is recorded as detail id and discount, for example
                // "S20:20".
                motore.NuovaPromo += (t, d, det, tes) => nuove.Add(d + ":" + det?.Sconto);

                motore.ApplicaPromo(1);
                // The second call finds the line already discounted and raises nothing. The third
                // call comes after a second line of article 5 is added and raises again, so there
                // are two events in all.
                motore.ApplicaPromo(1);
                db.Add(db.PuntoCassa, new tabDettaglio { IdTestata = 1, IdArticolo = 5, Quantita = 1, Prezzo = 10 });
                motore.ApplicaPromo(1);
                Assert.Equal(new[] { "S20:20", "S20:20" }, nuove.ToArray());

                // Removal puts each price back to 10, clears idPromoAttivata and returns the
                // discharged quantity to 0.
                Assert.True(motore.RimuoviPromozioniByIdTestata(1));
                Assert.All(Righe(db, 1), x => Assert.Equal(10.0, x.Prezzo));
                Assert.All(Righe(db, 1), x => Assert.Null(x.idPromoAttivata));
                Assert.Contains("QuantitaScaricata=\"0\"", anagrafica.GetDettaglioQtaPerMagazzino("S20"));

                // Reapplying by the first line's id discounts both lines of the document to 8
                // again.
                Assert.True(motore.RiapplicaPromoByIdDettaglio(1, Righe(db, 1)[0].idDettaglio));
                Assert.Equal(new[] { 8.0, 8.0 }, Righe(db, 1).Select(x => x.Prezzo).ToArray());
            }
        }

        [SqliteFact]
        public void LoadAndSync_AfterAFailureEachStepIsRaisedOnce()
        {
            using (var db = new TestDatabase())
            {
                // A single header means a successful run has exactly one step.
                NuovaTestata(db.Wrapper.GetAnagraficaPromozioni());
                var sincronizzatore = db.Wrapper.GetSincronizzatorePromo();
                var motore = db.Wrapper.GetMotorePromoPuntoCassa();
                var passi = new List<string>();
                sincronizzatore.Step += (n, max, descrizione) => passi.Add("sync " + n);
                motore.Step += (n, max, descrizione) => passi.Add("load " + n);
                // This is the path of the point-of-sale database file. Moving it away makes both
                // calls fail, and moving it back lets them succeed.
                var file = SqliteReplacement.SqliteConnectionFactory.FilePath(db.Folder, db.PuntoCassa.DatabaseName);

                System.IO.File.Move(file, file + ".via");
                Assert.False(sincronizzatore.SincronizzaPromo());
                Assert.False(motore.LoadData());
                System.IO.File.Move(file + ".via", file);

                Assert.True(sincronizzatore.SincronizzaPromo());
                Assert.True(motore.LoadData());
                // Only the successful runs appear, one step each, so the failed calls added none.
                Assert.Equal(new[] { "sync 1", "load 1" }, passi.ToArray());
            }
        }

        [SqliteFact]
        public void Sync_CopiesChangedPromotionsToThePointOfSale()
        {
            using (var db = new TestDatabase())
            {
                var anagrafica = db.Wrapper.GetAnagraficaPromozioni();
                var sincronizzatore = db.Wrapper.GetSincronizzatorePromo();
                var id = NuovaTestata(anagrafica);
                anagrafica.SetDettaglioPromo(id, "S20", Sconto(5, 20));
                var passi = new List<string>();
                // Each step reports its number, the total and the header description.
                sincronizzatore.Step += (n, max, descrizione) => passi.Add(n + "/" + max + " " + descrizione);

                Assert.True(sincronizzatore.EsistonoPromoAggiornate());
                Assert.True(sincronizzatore.SincronizzaPromo());
                Assert.False(sincronizzatore.EsistonoPromoAggiornate());
                // One header gives step 1 of 1, with the description "Promo 1" set by
                // NuovaTestata.
                Assert.Equal(new[] { "1/1 Promo 1" }, passi.ToArray());

                // Saving S20 again with 50% marks the promotion as changed.
                anagrafica.SetDettaglioPromo(id, "S20", Sconto(5, 50));
                Assert.True(sincronizzatore.EsistonoPromoAggiornate());
                sincronizzatore.SincronizzaPromo();
                Assert.True(sincronizzatore.AggiornaListinoPromo());
                Documento(db, 1, 5);
                // A newly obtained engine, with no LoadData call here, applies the new 50%, so 10
                // becomes 5.
                Assert.True(db.Wrapper.GetMotorePromoPuntoCassa().ApplicaPromo(1));
                Assert.Equal(5.0, Righe(db, 1)[0].Prezzo);
            }
        }
    }
}
