/*
 * Keeps promotions in two databases. The registry methods read and write headers and details
 * through the default context, which the sync code treats as the back office. SincronizzaPromo
 * copies them wholesale into the point-of-sale database, and the engine reads only that copy.
 * LoadData fills a static cache of the active promotions that ApplicaPromo reads, loading it
 * itself when the cache is empty. ApplicaPromo writes new prices onto the document lines, then
 * adds the used quantities to the per-warehouse counters and raises ApplicatoDettaglioPromo for
 * each applied line. Step reports progress while sync and load walk the headers.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using VelroVel.DTO;
using VelroVel.DTO.EnumeratoriDTO;
using VelroVel.MotorePromo.Services;
using VelroVel.ORM;

namespace VelroVel.Service
{
    /// <summary>
    /// Promotions: the registry on the back office, the engine that applies them to the lines of a
    /// point-of-sale document, and their sync from the back office to the point of sale.
    /// </summary>
    public class OffertaPromozioneDettaglioService : BaseDALService
    {
        public OffertaPromozioneDettaglioService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
            // A new service reads the promotions again on first use.
            promoCaricate = null;
        }

        /// <summary>
        /// Raised through OnStep once per header in SincronizzaPromo and LoadData, with a 1-based
        /// counter, the header count and the header's description.
        /// </summary>
        public event StepEvent Step;
        /// <summary>
        /// Raised in ApplicaPromo after the lines are saved, once per applied line, with the header
        /// id, the detail id, the line's quantity, the detail and its header.
        /// </summary>
        public event ApplicatoDettaglioPromoEvent ApplicatoDettaglioPromo;

        /// <summary>
        /// The promotions of the point of sale in an active state, with their details, as LoadData
        /// last read them; shared by every instance.
        /// </summary>
        private static List<PromoCaricata> promoCaricate;

        /// <summary>
        /// Pairs a header with its details, so ApplicaPromo can filter on the header's warehouse
        /// and dates and then scan the details without querying the database.
        /// </summary>
        private class PromoCaricata
        {
            public DTOOffertaPromozione Testata;
            public List<DTOOffertaPromozioneDettaglio> Dettagli;
        }

        #region Sync

        /// <summary>
        /// Whether the back office has promotions changed since the point of sale took them: a
        /// newer change, or another set of headers.
        /// </summary>
        public bool EsistonoPromoAggiornate()
        {
            using (var backOffice = GetVelroVelModelContext())
            using (var puntoCassa = GetVelroVelModelContext(GlobalSettings.ConnStringPuntoCassa))
            {
                // Only the id and DataAgg are read from each side, and the comparison runs in
                // memory.
                var testateBo = backOffice.tabOffertePromozioni.Select(x => new { x.idTestata, x.DataAgg }).ToList();
                var testatePc = puntoCassa.tabOffertePromozioni.Select(x => new { x.idTestata, x.DataAgg }).ToList();
                // This is the newest point-of-sale DataAgg, or DateTime.MinValue when there are no
                // headers there, so any back-office header then counts as newer.
                var ultimaPc = testatePc.Select(x => x.DataAgg).DefaultIfEmpty(DateTime.MinValue).Max();
                // Example: back-office ids {1,2} and point-of-sale ids {1,2,3}, with no newer
                // date, still give true because the id sets differ; this catches headers removed
                // on the back office, and SetEquals ignores order and duplicates.
                return testateBo.Any(x => x.DataAgg > ultimaPc)
                    || !new HashSet<int>(testateBo.Select(x => x.idTestata)).SetEquals(testatePc.Select(x => x.idTestata));
            }
        }

        /// <summary>
        /// Replaces the promotions of the point of sale with those of the back office.
        /// </summary>
        public void SincronizzaPromo()
        {
            using (var backOffice = GetVelroVelModelContext())
            using (var puntoCassa = GetVelroVelModelContext(GlobalSettings.ConnStringPuntoCassa))
            using (var transazione = puntoCassa.Database.BeginTransaction())
            {
                // AsNoTracking gives entities that no context tracks, so they can be handed to the
                // point-of-sale context through Add.
                var testate = backOffice.tabOffertePromozioni.AsNoTracking().ToList();
                // The deletes are saved before any insert, so rows coming back with the same ids
                // do not meet pending deletions in the change tracker.
                puntoCassa.tabOffertePromozioni.RemoveRange(puntoCassa.tabOffertePromozioni);
                puntoCassa.tabOffertePromozioniDettagli.RemoveRange(puntoCassa.tabOffertePromozioniDettagli);
                puntoCassa.SaveChanges();
                for (var i = 0; i < testate.Count; i++)
                {
                    OnStep(i + 1, testate.Count, testate[i].Descrizione);
                    var idTestata = testate[i].idTestata;
                    puntoCassa.tabOffertePromozioni.Add(testate[i]);
                    // The details are queried from the back office one header at a time, which
                    // means one query per header.
                    puntoCassa.tabOffertePromozioniDettagli.AddRange(backOffice.tabOffertePromozioniDettagli.AsNoTracking().Where(x => x.idTestata == idTestata));
                }
                // One SaveChanges writes every header and detail after all Step events have fired,
                // so the last Step does not mean the data is already stored.
                puntoCassa.SaveChanges();
                transazione.Commit();
            }
        }

        /// <summary>
        /// Reloads the promotions the point of sale applies.
        /// </summary>
        public void AggiornaListinoPromo()
        {
            LoadData();
        }

        #endregion

        #region Engine

        /// <summary>
        /// Loads the promotions of the point of sale in an active state, a Step for each.
        /// </summary>
        public void LoadData()
        {
            using (var context = GetVelroVelModelContext(GlobalSettings.ConnStringPuntoCassa))
            {
                // The ids of the active states are read into a list first, so the header query can
                // filter with Contains, which EF turns into an IN list.
                var attivi = context.tabStatiPromozioni.Where(x => x.Attivo).Select(x => x.idStato).ToList();
                var testate = context.tabOffertePromozioni.Where(x => attivi.Contains(x.idStato)).ToList();
                var caricate = new List<PromoCaricata>();
                for (var i = 0; i < testate.Count; i++)
                {
                    OnStep(i + 1, testate.Count, testate[i].Descrizione);
                    var idTestata = testate[i].idTestata;
                    caricate.Add(new PromoCaricata
                    {
                        Testata = Mappatura.Converti<DTOOffertaPromozione>(testate[i]),
                        Dettagli = context.tabOffertePromozioniDettagli.Where(x => x.idTestata == idTestata).ToList().Select(Mappatura.Converti<DTOOffertaPromozioneDettaglio>).ToList()
                    });
                }
                // The cache is replaced only after every header has loaded, so if a query throws,
                // the previous cache stays in place.
                promoCaricate = caricate;
            }
        }

        /// <summary>
        /// Applies the loaded promotions, valid on the document's date and warehouse, to its lines
        /// that have none: a discount or a promotional price to the lines of its article, a basket
        /// price to the lines of the basket's articles once their quantity reaches the basket's.
        /// </summary>
        public void ApplicaPromo(int idTestata)
        {
            // The cache is loaded only on first use, with Step events. Once loaded it is used as
            // it is, even if the point-of-sale tables have changed, until LoadData runs again or a
            // new service is built.
            if (promoCaricate == null)
                LoadData();
            var applicate = new List<Tuple<tabDettaglio, PromoCaricata, DTOOffertaPromozioneDettaglio>>();
            int idMagazzino;
            using (var context = GetVelroVelModelContext(GlobalSettings.ConnStringPuntoCassa))
            {
                // Single throws when no document has this id.
                var documento = context.tabTestata.Single(x => x.IdTestata == idTestata);
                idMagazzino = documento.idMagazzino;
                // A promotion is valid when its warehouse matches the document's and the
                // document's date, without its time, lies within DataInizio..DataFine inclusive,
                // so a document on the last day at any hour still matches.
                var valide = promoCaricate.Where(x => x.Testata.idMagazzino == documento.idMagazzino
                    && x.Testata.DataInizio <= documento.Data.Date && documento.Data.Date <= x.Testata.DataFine).ToList();
                // righeDocumento keeps every line, including those already promoted, because
                // baskets count them; righe keeps only the free lines that may receive a
                // promotion.
                var righeDocumento = context.tabDettaglio.Where(x => x.IdTestata == idTestata).ToList();
                var righe = righeDocumento.Where(x => x.idPromoAttivata == null).ToList();
                foreach (var riga in righe)
                {
                    // First pass: for each free line, take the first non-basket detail for its
                    // article, scanning promotions and then details in cache order. A line gets at
                    // most one such detail, and any later match is ignored.
                    var trovata = valide.SelectMany(p => p.Dettagli.Where(d => d.TipoPromo != TipoPromo.Paniere && d.idArticolo == riga.IdArticolo)
                        .Select(d => Tuple.Create(riga, p, d))).FirstOrDefault();
                    if (trovata != null)
                        applicate.Add(trovata);
                }
                // Second pass: within each valid promotion, the basket details are grouped by
                // CodicePaniere and each basket is tried on its own.
                foreach (var promo in valide)
                {
                    foreach (var paniere in promo.Dettagli.Where(d => d.TipoPromo == TipoPromo.Paniere).GroupBy(d => d.CodicePaniere))
                    {
                        // Only lines absent from applicate join a basket, and applicate grows as
                        // baskets match, so a line given to an earlier basket is not counted
                        // again.
                        var righePaniere = righe.Where(r => applicate.All(a => a.Item1 != r)
                            && paniere.Any(d => d.idArticolo == r.IdArticolo)).ToList();
                        // The lines that already carry this basket count towards its quantity too.
                        var giaNelPaniere = righeDocumento.Where(r => r.idPromoAttivata == promo.Testata.idTestata
                            && paniere.Any(d => d.idDettaglio == r.idDettaglioPromo)).Sum(r => r.Quantita);
                        // The threshold is the Quantita of the basket's first detail. Example: a
                        // basket needs 3, two free lines have quantity 1 each and one line already
                        // carries this basket with 1, so 1+1+1 = 3 and both free lines get the
                        // basket price. Below the threshold, none of the basket's free lines
                        // change.
                        if (righePaniere.Sum(r => r.Quantita) + giaNelPaniere >= paniere.First().Quantita)
                            applicate.AddRange(righePaniere.Select(r => Tuple.Create(r, promo, paniere.First(d => d.idArticolo == r.IdArticolo))));
                    }
                }
                foreach (var applicata in applicate)
                {
                    var riga = applicata.Item1;
                    var dettaglio = applicata.Item3;
                    // The pre-promotion price is kept in PrezzoListino before Prezzo is replaced.
                    riga.PrezzoListino = riga.Prezzo;
                    // ScontoPercentuale cuts the current price by Sconto percent, rounded to 2
                    // decimals: 19.99 with Sconto 15 gives 19.99*85/100 = 16.9915, which becomes
                    // 16.99. Every other type, baskets included, sets the detail's fixed Prezzo.
                    riga.Prezzo = dettaglio.TipoPromo == TipoPromo.ScontoPercentuale
                        ? Math.Round(riga.Prezzo * (100 - dettaglio.Sconto) / 100, 2)
                        : dettaglio.Prezzo;
                    // These two ids mark the line, so a later ApplicaPromo skips it as a free line
                    // and counts it toward its basket.
                    riga.idPromoAttivata = dettaglio.idTestata;
                    riga.idDettaglioPromo = dettaglio.idDettaglio;
                }
                // The line changes are saved before the counters and events run, and those run
                // after this context is disposed; RegistraQuantita uses its own context, so the
                // two writes are not in one transaction.
                context.SaveChanges();
            }
            foreach (var applicata in applicate)
            {
                // Each applied line adds its quantity under the document's warehouse, with one
                // save per line.
                RegistraQuantita(applicata.Item3.idDettaglio, idMagazzino, applicata.Item1.Quantita);
                ApplicatoDettaglioPromo?.Invoke(applicata.Item3.idTestata, applicata.Item3.idDettaglio, applicata.Item1.Quantita, applicata.Item3, applicata.Item2.Testata);
            }
        }

        /// <summary>
        /// Adds the quantity used by a promotion detail on a warehouse (negative: given back).
        /// </summary>
        internal void RegistraQuantita(string idDettaglioPromo, int idMagazzino, double quantita)
        {
            using (var context = GetVelroVelModelContext())
            {
                // The counter is keyed by detail id and warehouse, and the row is created on first
                // use.
                var riga = context.tabPromoQtaPerMagazzino.FirstOrDefault(x => x.idDettaglioPromo == idDettaglioPromo && x.idMagazzino == idMagazzino);
                if (riga == null)
                    riga = context.tabPromoQtaPerMagazzino.Add(new tabPromoQtaPerMagazzino { idDettaglioPromo = idDettaglioPromo, idMagazzino = idMagazzino });
                // Example: a counter at 5 with quantita -2 ends at 3.
                riga.Quantita += quantita;
                context.SaveChanges();
            }
        }

        /// <summary>
        /// Derived classes can override this to report progress without subscribing to Step.
        /// </summary>
        protected virtual void OnStep(int numStep, int maxStep, string description)
        {
            Step?.Invoke(numStep, maxStep, description);
        }

        #endregion

        #region Registry: headers

        public IEnumerable<DTOTipoPromozioni> GetTipiPromo()
        {
            // Gives one entry per TipoPromo value, in value order, with the text from
            // GetDescription.
            return Enum.GetValues(typeof(TipoPromo)).Cast<TipoPromo>().Select(x => new DTOTipoPromozioni { idTipoPromo = x, Descrizione = x.GetDescription() }).ToList();
        }

        public IEnumerable<DTOStatoPromozioni> getStatiPromo()
        {
            using (var context = GetVelroVelModelContext())
                return context.tabStatiPromozioni.ToList().Select(Mappatura.Converti<DTOStatoPromozioni>).ToList();
        }

        public IEnumerable<DTOOffertaPromozione> GetElencoPromo()
        {
            using (var context = GetVelroVelModelContext())
                return context.tabOffertePromozioni.OrderBy(x => x.idTestata).ToList().Select(Mappatura.Converti<DTOOffertaPromozione>).ToList();
        }

        public DTOOffertaPromozione GetTestatapromo(int idTestata)
        {
            using (var context = GetVelroVelModelContext())
            {
                var testata = context.tabOffertePromozioni.Find(idTestata);
                // Gives null when no header has this id.
                return testata == null ? null : Mappatura.Converti<DTOOffertaPromozione>(testata);
            }
        }

        /// <summary>
        /// Saves a header under idTestata, or under a new id when there is none; gives the id.
        /// </summary>
        public int SetTestataPromo(DTOOffertaPromozione testata, int idTestata)
        {
            using (var context = GetVelroVelModelContext())
            {
                // When Find finds no row, the passed id is dropped and the next id is the current
                // maximum plus 1, or 1 on an empty table; for example, ids 3 and 7 give 8.
                var riga = context.tabOffertePromozioni.Find(idTestata);
                if (riga == null)
                {
                    idTestata = context.tabOffertePromozioni.Select(x => x.idTestata).DefaultIfEmpty(0).Max() + 1;
                    riga = context.tabOffertePromozioni.Add(new tabOffertePromozioni());
                }
                // Copia runs before idTestata and DataAgg are set, so values from the DTO cannot
                // override them.
                Mappatura.Copia(testata, riga);
                riga.idTestata = idTestata;
                // EsistonoPromoAggiornate compares DataAgg, so every save marks the header as
                // changed for the point of sale.
                riga.DataAgg = DateTime.Now;
                context.SaveChanges();
                return idTestata;
            }
        }

        public void EliminaPromo(int idTestata)
        {
            using (var context = GetVelroVelModelContext())
            {
                // The details and the header go in one SaveChanges; an unknown id removes nothing.
                context.tabOffertePromozioniDettagli.RemoveRange(context.tabOffertePromozioniDettagli.Where(x => x.idTestata == idTestata));
                context.tabOffertePromozioni.RemoveRange(context.tabOffertePromozioni.Where(x => x.idTestata == idTestata));
                context.SaveChanges();
            }
        }

        /// <summary>
        /// Headers other than the detail's own, in an active state and running today, that hold
        /// the detail's article.
        /// </summary>
        public IEnumerable<DTOOffertaPromozione> AltreTestateAttiveCheContengonoPromo(DTOOffertaPromozioneDettaglio dati)
        {
            // Today is taken without time, and a header counts when DataInizio <= today <=
            // DataFine. Unlike GetProdottiConPromoAttiveNelPeriodo, no warehouse is checked.
            var oggi = DateTime.Today;
            using (var context = GetVelroVelModelContext())
            {
                return (from t in context.tabOffertePromozioni
                        join s in context.tabStatiPromozioni on t.idStato equals s.idStato
                        where s.Attivo && t.idTestata != dati.idTestata && t.DataInizio <= oggi && t.DataFine >= oggi
                              && context.tabOffertePromozioniDettagli.Any(d => d.idTestata == t.idTestata && d.idArticolo == dati.idArticolo)
                        select t).ToList().Select(Mappatura.Converti<DTOOffertaPromozione>).ToList();
            }
        }

        /// <summary>
        /// Barcodes of the articles with a promotion in an active state on the warehouse and
        /// overlapping the period; queryArticoli, when given, is a query of article ids that
        /// limits them.
        /// </summary>
        public IEnumerable<DTOChiaveBarcode> GetProdottiConPromoAttiveNelPeriodo(DateTime dataInizio, DateTime dataFine, int idMagazzino, string queryArticoli)
        {
            using (var context = GetVelroVelModelContext())
            {
                // Overlap test: a header counts when it starts on or before dataFine and ends on
                // or after dataInizio, so one running across either edge of the period is
                // included. Details with a null idArticolo are left out.
                var articoli = (from t in context.tabOffertePromozioni
                                join s in context.tabStatiPromozioni on t.idStato equals s.idStato
                                join d in context.tabOffertePromozioniDettagli on t.idTestata equals d.idTestata
                                where s.Attivo && t.idMagazzino == idMagazzino && t.DataInizio <= dataFine && t.DataFine >= dataInizio && d.idArticolo != null
                                select d.idArticolo.Value).Distinct().ToList();
                if (!string.IsNullOrEmpty(queryArticoli))
                    articoli = articoli.Intersect(context.Database.SqlQuery<int>(queryArticoli).ToList()).ToList();
                // Every barcode of each article is returned, ordered by barcode text; an article
                // with no barcode adds nothing.
                return context.tabBarcode.Where(x => articoli.Contains(x.IdArticolo)).OrderBy(x => x.Barcode).ToList()
                    .Select(x => new DTOChiaveBarcode { idArticolo = x.IdArticolo, Barcode = x.Barcode }).ToList();
            }
        }

        #endregion

        #region Registry: details

        public IEnumerable<DTOOffertaPromozioneDettaglio> GetDettagli(int idTestata)
        {
            return Dettagli(x => x.idTestata == idTestata);
        }

        public DTOOffertaPromozioneDettaglio GetDettaglioById(int idTestata, string idDettaglio)
        {
            return Dettagli(x => x.idTestata == idTestata && x.idDettaglio == idDettaglio).FirstOrDefault();
        }

        public DTOOffertaPromozioneDettaglio GetDettaglioByBarcode(int idTestata, string barcode)
        {
            return Dettagli(x => x.idTestata == idTestata && x.Barcode == barcode).FirstOrDefault();
        }

        /// <summary>
        /// The data of a basket: its first detail of the type.
        /// </summary>
        public DTOOffertaPromozioneDettaglio GetDatiPaniere(int idTestata, string codicePaniere, TipoPromo tipoPromo)
        {
            return Dettagli(x => x.idTestata == idTestata && x.CodicePaniere == codicePaniere && x.TipoPromo == tipoPromo).FirstOrDefault();
        }

        public List<string> GetPanieriCreati(int idTestata, TipoPromo tipoPromo)
        {
            // Null basket codes are left out, and the codes come back distinct and sorted.
            return Dettagli(x => x.idTestata == idTestata && x.TipoPromo == tipoPromo && x.CodicePaniere != null)
                .Select(x => x.CodicePaniere).Distinct().OrderBy(x => x).ToList();
        }

        /// <summary>
        /// Whether another detail of the header has the same type, article, barcode and basket.
        /// </summary>
        public bool EsisteDettaglioIdentico(int idTestata, string idDettaglio, DTOOffertaPromozioneDettaglio dati)
        {
            // The detail being edited is skipped by its idDettaglio, so it never matches itself.
            // The other fields are compared in memory, where null equals null.
            return Dettagli(x => x.idTestata == idTestata && x.idDettaglio != idDettaglio && x.TipoPromo == dati.TipoPromo)
                .Any(x => x.idArticolo == dati.idArticolo && x.Barcode == dati.Barcode && x.CodicePaniere == dati.CodicePaniere);
        }

        public string getView(int idTestata)
        {
            return new ComSerializer<DTOOffertaPromozioneDettaglio>().SerializeAsRecordset(GetDettagli(idTestata));
        }

        /// <summary>
        /// Saves a detail under its header and id; refused when a required field of its type is
        /// missing.
        /// </summary>
        public void SetDettaglioPromo(int idTestata, string idDettaglio, DTOOffertaPromozioneDettaglio dati)
        {
            // A required field counts as missing when its invariant text is null, empty or "0".
            // For example, a ScontoPercentuale detail with Sconto 0 is refused, and the message
            // lists descriptions such as "Sconto %".
            var mancanti = getCampiObbligatori(dati.TipoPromo).Where(c => new[] { null, "", "0" }.Contains(GetValoreByNomeCampo(dati, c))).ToList();
            if (mancanti.Any())
                throw new ArgumentException("Campi obbligatori mancanti: " + string.Join(", ", mancanti.Select(x => x.Descrizione)));
            using (var context = GetVelroVelModelContext())
            {
                // The row is looked up by header and detail id, and a new row is added when none
                // matches.
                var riga = context.tabOffertePromozioniDettagli.FirstOrDefault(x => x.idTestata == idTestata && x.idDettaglio == idDettaglio)
                    ?? context.tabOffertePromozioniDettagli.Add(new tabOffertePromozioniDettagli());
                // The row's ID is saved before Copia and put back afterwards, so the DTO cannot
                // change the key of an existing row.
                var id = riga.ID;
                Mappatura.Copia(dati, riga);
                riga.ID = id;
                riga.idTestata = idTestata;
                riga.idDettaglio = idDettaglio;
                // The header must exist, because its DataAgg is set through Find's result.
                // Touching DataAgg lets EsistonoPromoAggiornate see the change.
                context.tabOffertePromozioni.Find(idTestata).DataAgg = DateTime.Now;
                context.SaveChanges();
            }
        }

        public void DeleteDettaglioPromo(int idTestata, string idDettaglio)
        {
            using (var context = GetVelroVelModelContext())
            {
                context.tabOffertePromozioniDettagli.RemoveRange(context.tabOffertePromozioniDettagli.Where(x => x.idTestata == idTestata && x.idDettaglio == idDettaglio));
                // As in SetDettaglioPromo, the header must exist, and its DataAgg marks the change
                // for the point of sale.
                context.tabOffertePromozioni.Find(idTestata).DataAgg = DateTime.Now;
                context.SaveChanges();
            }
        }

        #endregion

        #region Registry: fields

        /// <summary>
        /// Each NomeCampo must match a property of DTOOffertaPromozioneDettaglio, because the
        /// reflection helpers below look properties up by that name.
        /// </summary>
        private static readonly DTOCampiObbligatoriPromo[] campi =
        {
            new DTOCampiObbligatoriPromo { NomeCampo = "idArticolo", Descrizione = "Articolo" },
            new DTOCampiObbligatoriPromo { NomeCampo = "Barcode", Descrizione = "Barcode" },
            new DTOCampiObbligatoriPromo { NomeCampo = "CodicePaniere", Descrizione = "Codice paniere" },
            new DTOCampiObbligatoriPromo { NomeCampo = "Quantita", Descrizione = "Quantità" },
            new DTOCampiObbligatoriPromo { NomeCampo = "Sconto", Descrizione = "Sconto %" },
            new DTOCampiObbligatoriPromo { NomeCampo = "Prezzo", Descrizione = "Prezzo" }
        };

        public IEnumerable<DTOCampiObbligatoriPromo> getCampiVisibili()
        {
            return campi;
        }

        public IEnumerable<DTOCampiObbligatoriPromo> getCampiObbligatori(TipoPromo tipoPromo)
        {
            // ScontoPercentuale needs article and discount, PrezzoFisso needs article and price,
            // and every other type, baskets included, needs article, basket code, quantity and
            // price.
            var nomi = tipoPromo == TipoPromo.ScontoPercentuale ? new[] { "idArticolo", "Sconto" }
                : tipoPromo == TipoPromo.PrezzoFisso ? new[] { "idArticolo", "Prezzo" }
                : new[] { "idArticolo", "CodicePaniere", "Quantita", "Prezzo" };
            return campi.Where(x => nomi.Contains(x.NomeCampo)).ToList();
        }

        public string GetValoreByNomeCampo(DTOOffertaPromozioneDettaglio dati, DTOCampiObbligatoriPromo campo)
        {
            // Reads the property through reflection and renders it with the invariant culture, so
            // a Prezzo of 2.5 becomes "2.5" whatever the machine's culture.
            return Convert.ToString(typeof(DTOOffertaPromozioneDettaglio).GetProperty(campo.NomeCampo).GetValue(dati), CultureInfo.InvariantCulture);
        }

        public void SetValoreByNomeCampo(DTOOffertaPromozioneDettaglio dati, DTOCampiObbligatoriPromo campo, string valore)
        {
            var proprieta = typeof(DTOOffertaPromozioneDettaglio).GetProperty(campo.NomeCampo);
            var tipo = Nullable.GetUnderlyingType(proprieta.PropertyType) ?? proprieta.PropertyType;
            // Nullable properties receive null for empty text. Otherwise the text is converted to
            // the underlying type with the invariant culture, so "2.5" sets 2.5, while "abc" for a
            // number throws FormatException.
            proprieta.SetValue(dati, string.IsNullOrEmpty(valore) && tipo != proprieta.PropertyType ? null : Convert.ChangeType(valore, tipo, CultureInfo.InvariantCulture));
        }

        #endregion

        /// <summary>
        /// All detail reads go through here. The condition is an Expression, so the filter runs in
        /// SQL, and ordering by ID decides which row FirstOrDefault gives to the callers.
        /// </summary>
        private List<DTOOffertaPromozioneDettaglio> Dettagli(System.Linq.Expressions.Expression<Func<tabOffertePromozioniDettagli, bool>> condizione)
        {
            using (var context = GetVelroVelModelContext())
                return context.tabOffertePromozioniDettagli.Where(condizione).OrderBy(x => x.ID).ToList().Select(Mappatura.Converti<DTOOffertaPromozioneDettaglio>).ToList();
        }
    }
}
