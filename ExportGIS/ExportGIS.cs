/*
 * Exports a chosen set of invoices as semicolon-separated text files. The constructor reads a few
 * settings and copies the lookup tables into in-memory lists once. Export then loads the chosen
 * invoice headers, their detail rows and their customers, and writes five files under the given
 * path prefix: customers, invoice headers, VAT summary rows, per-account rows and payment rows.
 * The VAT and account rows come from grouping the detail rows and folding each header's stamp,
 * collection and transport charges into them, with net-of-VAT or VAT-inclusive arithmetic chosen
 * per row. SaveCSV sends each record through WriteLineGeneric to a type-specific WriteLine, which
 * builds the fields with the FVal overloads, each field ending in a semicolon.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace ExportGIS
{
    public class ExportGIS
    {
        /// <summary>
        /// Company code, written as the first field of every record in all five files.
        /// </summary>
        private readonly int _codiceDitta;
        /// <summary>
        /// The constructor always overwrites the initial values of this field and _cpClienti with
        /// its arguments.
        /// </summary>
        private readonly string _sigla = "SIGLADEMO";
        private readonly string _cpClienti = "02800101";
        /// <summary>
        /// Last-resort account code for account rows, used when neither the bollettario, the
        /// customer's account nor the row's own account supplies a non-empty code.
        /// </summary>
        private readonly string _contoRicavoDefault;
        private readonly string _connectionString;
        /// <summary>
        /// Joined to each file name by plain concatenation in SaveCSV, so a folder path needs its
        /// trailing separator: "C:\out" plus "IMANAGRA.csv" gives "C:\outIMANAGRA.csv".
        /// </summary>
        private string _path;

        /// <summary>
        /// Lookup lists filled once by the constructor. tabClientis and tabDettaglioFatture are
        /// filled instead by each Export call, and the writers read them from these fields.
        /// </summary>
        List<tabTipoPagamenti> tabTipoPagamentis;
        List<tabCausali> tabCausalis;
        List<tabClienti> tabClientis;
        List<tabConti> tabConti;
        List<tabDettaglioFatture> tabDettaglioFatture;
        List<tabAliquoteIva> tabAliquoteIva;
        List<tabComuni> tabComuni;
        List<tabDichiarazioneIntenti> tabDichiarazioneIntentis;
        List<tabBollettari> tabBollettari;
        /// <summary>
        /// Account ids for the three charge types. They stay -1 when the setting row is missing.
        /// int.TryParse sets them to 0 when the stored value does not parse.
        /// </summary>
        private int _idContoSpeseTrasporto = -1;
        private int _idContoSpeseBollo = -1;
        private int _idContoSpeseIncasso = -1;
        /// <summary>
        /// True only when the setting exists and its value is exactly "1". It is the net-of-VAT
        /// default for rows whose own flag is null.
        /// </summary>
        private readonly bool _prezzonettoiva;

        /// <summary>
        /// Reads the settings and copies the lookup tables into lists, so later lookups run in
        /// memory. These lists are snapshots: table changes made after construction are not seen by
        /// this instance.
        /// </summary>
        public ExportGIS(int codiceDitta, string sigla, string cpClienti, string contoRicavoDefault, string connectionString)
        {
            _connectionString = connectionString;
            _codiceDitta = codiceDitta;
            _sigla = sigla;
            _cpClienti = cpClienti;
            _contoRicavoDefault = contoRicavoDefault;
            var dataContext = new DataClassesDueDataContext(_connectionString);

            // With the setting missing, ?. yields null, and null == "1" gives false, so prices
            // count as VAT-inclusive.
            _prezzonettoiva = dataContext.tabImpostazionis.FirstOrDefault(ci => ci.descrizione == "prezziFatturaNettoIva")?.Valore == "1";
            var SpeseTrasporto = dataContext.tabImpostazionis.FirstOrDefault(ci => ci.descrizione == "Opzioni_idVoceDiConto_SpeseTrasporto");
            if(SpeseTrasporto != null)
            {
                int.TryParse(SpeseTrasporto.Valore,out _idContoSpeseTrasporto);
            }
            var SpeseBollo = dataContext.tabImpostazionis.FirstOrDefault(ci => ci.descrizione == "Opzioni_idVoceDiConto_SpeseBollo");
            if (SpeseBollo != null)
            {
                int.TryParse(SpeseBollo.Valore, out _idContoSpeseBollo);
            }
            var SpeseIncasso = dataContext.tabImpostazionis.FirstOrDefault(ci => ci.descrizione == "Opzioni_idVoceDiConto_SpeseIncasso");
            if (SpeseIncasso != null)
            {
                int.TryParse(SpeseIncasso.Valore, out _idContoSpeseIncasso);
            }
            tabTipoPagamentis = dataContext.tabTipoPagamentis.ToList();
            tabCausalis = dataContext.tabCausalis.ToList();
            tabConti = dataContext.tabContis.ToList();
            tabAliquoteIva = dataContext.tabAliquoteIvas.ToList();
            tabComuni = dataContext.tabComunis.ToList();
            tabDichiarazioneIntentis = dataContext.tabDichiarazioneIntentis.ToList();
            tabBollettari = dataContext.tabBollettaris.ToList();
        }
        /// <summary>
        /// Steps run in a fixed order because later writers read fields filled earlier: customers
        /// are loaded before headers are written, since the header writer finds each customer with
        /// Single. Requested ids with no header row are skipped without error. Each call overwrites
        /// the five files under the new path.
        /// </summary>
        public void Export(List<int> codiciTestateFatture, string path)
        {
            _path = path;
            var dataContext = new DataClassesDueDataContext(_connectionString);
            var tabTestateFattures = dataContext.tabTestateFattures.Where(ci => codiciTestateFatture.Contains(ci.IdTestata)).ToList();
            // Kept in a field because the header writer and the account-row step read it later.
            tabDettaglioFatture = dataContext.tabDettaglioFattures.Where(ci => codiciTestateFatture.Contains(ci.IdTestata.Value)).ToList();
            // Only customers referenced by a loaded header. A customer with several invoices
            // appears once, because the filter runs over the customer table.
            tabClientis = dataContext.tabClientis.Where(ci => tabTestateFattures.Select(ti=>ti.IdCliente).Contains(ci.IdCLiente)).ToList();
            // The row-count argument is ignored, as noted further down, and each writer chooses
            // its own fields.
            SaveCSV(104, tabClientis, "IMANAGRA.csv");
            SaveCSV(34, tabTestateFattures, "IMFATTES.csv");

            List<IvaDettaglioFattura> iva = new List<IvaDettaglioFattura>();
            foreach (var testata in tabTestateFattures)
            {
                // For one invoice, the detail rows are inner-joined to their VAT rate, so rows
                // whose CodiceIva has no rate are dropped. They are grouped by code, accounting
                // code, rate and the row's own net-of-VAT flag, and the four amounts are summed.
                // Example: two rows at one code with the flag null and one with the flag true give
                // two summary rows for that code.
                var ivaDettaglioFattura = (from g in tabDettaglioFatture join t in tabAliquoteIva on new { Codice = g.CodiceIva } equals new { t.Codice } where g.IdTestata == testata.IdTestata select new { tabAliquoteIvas = t, tabDettaglioFattures = g }).GroupBy(g => new { g.tabAliquoteIvas.Codice, g.tabAliquoteIvas.CodiceContabilita, g.tabAliquoteIvas.AliquotaIva, g.tabDettaglioFattures.IsPrioritaPrezziNettoIva })
                    .Select(g => new IvaDettaglioFattura() { Totale = g.Sum(p => p.tabDettaglioFattures.Totale), Imponibile = g.Sum(p => p.tabDettaglioFattures.Imponibile), TotaleNettoSconto = g.Sum(p => p.tabDettaglioFattures.TotaleNettoSconto), Iva = g.Sum(p => p.tabDettaglioFattures.Iva), Codice = g.Key.Codice, CodiceContabilita = g.Key.CodiceContabilita, AliquotaIva = g.Key.AliquotaIva, IdTestata = testata.IdTestata, IsPrioritaPrezziNettoIva = g.Key.IsPrioritaPrezziNettoIva });
                iva.AddRange(ivaDettaglioFattura);
            }
            foreach (var testata in tabTestateFattures)
            {
                // VAT codes that already have a summary row for this invoice.
                var codiciDaoggiungere = iva.Where(ci => ci.IdTestata == testata.IdTestata).Select(ci=>ci.Codice).ToList();
                List<string> codici = new List<string>();
                // Only charges greater than zero need a row for their VAT code.
                if (testata.SpeseBollo != null && testata.SpeseBollo > 0)
                    codici.Add(testata.CodiceIvaSpeseBollo);
                if (testata.SpeseIncasso != null && testata.SpeseIncasso > 0)
                    codici.Add(testata.CodiceIvaSpeseIncasso);
                if (testata.SpeseTrasporto != null && testata.SpeseTrasporto > 0)
                    codici.Add(testata.CodiceIvaSpeseTrasporto);
                // Except returns distinct codes, so two charges that share a code missing from the
                // details add just one placeholder.
                var result = codici.Except(codiciDaoggiungere);
                foreach (var codiceMancante in result)
                {
                    // Single throws if the charge's code matches no rate, or more than one.
                    var elCodice = tabAliquoteIva.Single(ci => ci.Codice == codiceMancante);
                    // Zero-amount row, so the next loop has somewhere to put a charge whose VAT
                    // code appears on no detail line. Its flag follows the global setting.
                    IvaDettaglioFattura dettaglioPlaceholder = new IvaDettaglioFattura();
                    dettaglioPlaceholder.Totale = 0;
                    dettaglioPlaceholder.Imponibile = 0;
                    dettaglioPlaceholder.TotaleNettoSconto = 0;
                    dettaglioPlaceholder.Iva = 0;
                    dettaglioPlaceholder.Codice = codiceMancante;
                    dettaglioPlaceholder.CodiceContabilita = elCodice.CodiceContabilita;
                    dettaglioPlaceholder.AliquotaIva = elCodice.AliquotaIva;
                    dettaglioPlaceholder.IdTestata = testata.IdTestata;
                    dettaglioPlaceholder.IsPrioritaPrezziNettoIva = _prezzonettoiva;

                    iva.Add(dettaglioPlaceholder);
                }
            }
            // Each charge is added to the invoice's first VAT row carrying its code, so it counts
            // once even when the code was split by the net-of-VAT flag into two rows.
            foreach (var dettaglioFattura in iva)
            {
                // The charges and their VAT, collected for this row only.
                double tCosttoDettaglioPerCodiceIVA = 0;
                double totaleIva = 0;
                // Every summary row was built from a header in this list, so Single finds exactly
                // one.
                var testata = tabTestateFattures.Single(ci => ci.IdTestata == dettaglioFattura.IdTestata);
                var primaDelCodice = dettaglioFattura == iva.First(ci => ci.IdTestata == dettaglioFattura.IdTestata && ci.Codice == dettaglioFattura.Codice);
                if (primaDelCodice && testata.CodiceIvaSpeseBollo == dettaglioFattura.Codice)
                {
                    if(testata.SpeseBollo != null)
                    {
                        tCosttoDettaglioPerCodiceIVA += testata.SpeseBollo.Value;
                        if(dettaglioFattura.AliquotaIva != null)
                            totaleIva += Math.Round((testata.SpeseBollo.Value * dettaglioFattura.AliquotaIva.Value) / 100,2);
                    }
                }
                if (primaDelCodice && testata.CodiceIvaSpeseIncasso == dettaglioFattura.Codice)
                {
                    if (testata.SpeseIncasso != null)
                    {
                        tCosttoDettaglioPerCodiceIVA += testata.SpeseIncasso.Value;
                        if (dettaglioFattura.AliquotaIva != null)
                            totaleIva += Math.Round((testata.SpeseIncasso.Value * dettaglioFattura.AliquotaIva.Value) / 100,2);
                    }
                }
                if (primaDelCodice && testata.CodiceIvaSpeseTrasporto == dettaglioFattura.Codice)
                {
                    if (testata.SpeseTrasporto != null)
                    {
                        tCosttoDettaglioPerCodiceIVA += testata.SpeseTrasporto.Value;
                        if (dettaglioFattura.AliquotaIva != null)
                            totaleIva += Math.Round((testata.SpeseTrasporto.Value * dettaglioFattura.AliquotaIva.Value) / 100, 2);
                    }
                }

                // A set row flag wins, true or false. Only null falls back to the setting.
                var usaPrezziNettoIVA = false;
                if (dettaglioFattura.IsPrioritaPrezziNettoIva == null)
                    usaPrezziNettoIVA = _prezzonettoiva;
                else if(dettaglioFattura.IsPrioritaPrezziNettoIva == true)
                    usaPrezziNettoIVA = true;

                // Here the totals are taxable amounts. The charges add to the taxable base, and
                // VAT is the rate on that base, which already covers the charges.
                if (usaPrezziNettoIVA)
                {
                    dettaglioFattura.Imponibile += tCosttoDettaglioPerCodiceIVA;

                    // Example: base 100 plus charge 2 gives 102; at rate 22 the VAT is 22.44. A
                    // null rate makes the product null, and .Value then throws.
                    dettaglioFattura.Iva = Math.Round(((dettaglioFattura.Imponibile * dettaglioFattura.AliquotaIva) / 100.0).Value, 2);
                }
                else
                {
                    // Here the totals include VAT, so the charges and their VAT are added and the
                    // base is recovered by dividing by 1 + rate/100. Example: 122 plus charge 2
                    // plus 0.44 is 124.44; divided by 1.22 that gives 102.00.
                    dettaglioFattura.Imponibile = Math.Round(((dettaglioFattura.TotaleNettoSconto + tCosttoDettaglioPerCodiceIVA + totaleIva) / (1 + (dettaglioFattura.AliquotaIva / 100).Value)).Value, 2);

                    // VAT is taken as the remainder, not rounded separately, so base plus VAT
                    // equals the gross sum: 124.44 - 102.00 = 22.44.
                    dettaglioFattura.Iva = (dettaglioFattura.TotaleNettoSconto + tCosttoDettaglioPerCodiceIVA + totaleIva) - dettaglioFattura.Imponibile;
                }
            }
            // The row count argument to SaveCSV is not read there. Each writer sets its own
            // columns.
            SaveCSV(8, iva, "IMFATIVA.csv");

            // Account rows for all invoices. Each row holds the taxable amount booked to one
            // account.
            List<CentriCostoDettaglioFattura> centrocosto = new List<CentriCostoDettaglioFattura>();
            foreach (var testata in tabTestateFattures)
            {
                // Positive charges, each tagged with its account id from the settings, which can
                // be -1 (setting missing) or 0 (value unparsable).
                List<ExtraImponibileCentroCosto> extraImponibile = new List<ExtraImponibileCentroCosto>();
                if(testata.SpeseBollo != null && testata.SpeseBollo > 0)
                {
                    extraImponibile.Add(new ExtraImponibileCentroCosto { ExtraImponibile = testata.SpeseBollo.Value, CentroCosto = _idContoSpeseBollo });
                }
                if (testata.SpeseIncasso != null && testata.SpeseIncasso > 0)
                {
                    extraImponibile.Add(new ExtraImponibileCentroCosto { ExtraImponibile = testata.SpeseIncasso.Value, CentroCosto = _idContoSpeseIncasso });
                }
                if (testata.SpeseTrasporto != null && testata.SpeseTrasporto > 0)
                {
                    extraImponibile.Add(new ExtraImponibileCentroCosto { ExtraImponibile = testata.SpeseTrasporto.Value, CentroCosto = _idContoSpeseTrasporto });
                }

                // Account -1 becomes 0 so both group together. This changes the shared detail
                // list, every loaded row and not only this invoice's, and it runs again on each
                // pass.
                foreach (var el in tabDettaglioFatture.Where(ci => ci.idConto == -1))
                {
                    el.idConto = 0;
                }
                // Sums TotaleNettoSconto by account, rate and flag, so the rate-dependent
                // conversion below can run on each rate before the accounts are merged.
                var totaliCentriCostoPerIVA = (from g in tabDettaglioFatture
                                               join t in tabAliquoteIva on new { Codice = g.CodiceIva } equals new { t.Codice }
                                               where g.IdTestata == testata.IdTestata
                                               select new { tabDettaglioFattures = g, tabAliquoteIvas = t }).GroupBy(g => new { g.tabDettaglioFattures.idConto, g.tabAliquoteIvas.AliquotaIva, g.tabDettaglioFattures.IsPrioritaPrezziNettoIva })
                                            .Select(g => new CentriCostoDettaglioFattura()
                                            {
                                                Imponibile = g.Sum(p => p.tabDettaglioFattures.TotaleNettoSconto),
                                                idConto = g.Key.idConto,
                                                IdTestata = testata.IdTestata,
                                                IDCausale = testata.IdCausale,
                                                Bollettario = testata.Bollettario,
                                                AliquotaIva = g.Key.AliquotaIva,
                                                IsPrioritaPrezziNettoIva = g.Key.IsPrioritaPrezziNettoIva
                                            }).ToList();
                foreach (var TotaliCCPIVA in totaliCentriCostoPerIVA)
                {
                    // Same precedence as for the VAT rows: the row flag wins, and null falls back
                    // to the setting.
                    var usaPrezziNettoIVA = false;
                    if (TotaliCCPIVA.IsPrioritaPrezziNettoIva == null)
                        usaPrezziNettoIVA = _prezzonettoiva;
                    else if (TotaliCCPIVA.IsPrioritaPrezziNettoIva == true)
                        usaPrezziNettoIVA = true;

                    if (usaPrezziNettoIVA)                    
                    {
                        TotaliCCPIVA.Imponibile = TotaliCCPIVA.Imponibile;
                    }
                    else
                    {
                        // Gross amounts become taxable by dividing by 1 + rate/100: 122 at rate 22
                        // gives 100.00. A null rate makes .Value throw.
                        TotaliCCPIVA.Imponibile = Math.Round(((TotaliCCPIVA.Imponibile) / (1 + (TotaliCCPIVA.AliquotaIva / 100)).Value).Value, 2);
                    }
                }
                foreach (var elExtraCentroCosto in extraImponibile)
                {
                    // A charge joins the first row with the same account, whatever its rate, and
                    // is added as is, with no VAT conversion. A charge account of 0 therefore
                    // merges with rows whose account was -1 or 0.
                    var forSearch = totaliCentriCostoPerIVA.FirstOrDefault(ci => ci.idConto == elExtraCentroCosto.CentroCosto);
                    if (forSearch == null)
                    {
                        // This row goes straight into centrocosto and misses the merge below. Two
                        // charges on an account absent from the details therefore give two
                        // separate rows.
                        var moveDescription = new CentriCostoDettaglioFattura() { Imponibile = elExtraCentroCosto.ExtraImponibile, idConto = elExtraCentroCosto.CentroCosto, IdTestata = testata.IdTestata, IDCausale = testata.IdCausale, Bollettario = testata.Bollettario, AliquotaIva = 0.0 };
                        centrocosto.Add(moveDescription);
                    }
                    else
                    {
                        forSearch.Imponibile += elExtraCentroCosto.ExtraImponibile;
                    }
                }
                // Merges the rate and flag groups into one row per account. Rate and flag are not
                // carried over. Example: account 5 with 100 at 22 and 50 at 10 gives one row of
                // 150.
                totaliCentriCostoPerIVA = totaliCentriCostoPerIVA.GroupBy(totaliCentriCostos => totaliCentriCostos.idConto, totaliCentriCostos => new { totaliCentriCostos }).
                Select(g => new CentriCostoDettaglioFattura
                {
                    Imponibile = g.Sum(v => v.totaliCentriCostos.Imponibile),
                    idConto = g.Key,
                    IdTestata = testata.IdTestata,
                    IDCausale = testata.IdCausale,
                    Bollettario = testata.Bollettario
                }).ToList();
                centrocosto.AddRange(totaliCentriCostoPerIVA);
            }
            // Drops rows whose amount is exactly zero, such as placeholder-free accounts whose
            // lines cancel out.
            centrocosto.RemoveAll(ci => ci.Imponibile == 0.0);
            SaveCSV(11, centrocosto, "IMFATCPT.csv");
            // Payment rows only for headers whose payment type has SaldaScadenza true. The inner
            // join drops headers whose IdPagamento matches no payment type.
            var testateDaScadere = tabTestateFattures.Join(tabTipoPagamentis, test => test.IdPagamento, tipoPag => tipoPag.IdPagamento, (test, tipoPag) => new { test, tipoPag }).Where(g => g.tipoPag.SaldaScadenza == true).Select(g => g.test);
            // extra = true sends headers to the payment-row writer instead of the header writer.
            SaveCSV(8, testateDaScadere, "IMFATPGC.csv",true);


        }

        /// <summary>
        /// Writes one line per record, with no header line, and skips records whose writer returned
        /// an empty string. File.WriteAllText replaces any existing file with that name.
        /// </summary>
        private void SaveCSV<T>(int lenght, IEnumerable<T> enumerable, string FileName, bool extra=false) 
        {
            StringBuilder sb = new StringBuilder();

            // creazione righe
            foreach (var el in enumerable)
            {
                var s = WriteLineGeneric(el, extra);
                if (!string.IsNullOrEmpty(s))
                    sb.AppendLine(s);
            }
            System.IO.File.WriteAllText(_path + FileName, sb.ToString());
        }

        /// <summary>
        /// Appends the numbers 1 to maxVal, each followed by a semicolon, then a newline: maxVal 3
        /// gives "1;2;3;".
        /// </summary>
        private static void CreaIntestazione(StringBuilder sb, int maxVal)
        {
            for (int i = 1; i <= maxVal; i++)
            {
                sb.Append(i + ";");
            }

            sb.Append(Environment.NewLine);
        }

        /// <summary>
        /// Sends each record to the writer for its type. Unknown types give an empty string, which
        /// SaveCSV skips.
        /// </summary>
        private string WriteLineGeneric(object argument, bool extra)
        {
            if (argument is tabClienti)
                return WriteLine((tabClienti)argument);
            else if (argument is tabTestateFatture)
            {
                // extra matters only for headers. The other record types ignore it.
                if (extra)
                {
                    return WriteLine((tabTestateFatture)argument, extra);
                }
                else
                {
                    return WriteLine((tabTestateFatture)argument);
                }
            }
            else if (argument is IvaDettaglioFattura)
                return WriteLine((IvaDettaglioFattura)argument);
            else if (argument is CentriCostoDettaglioFattura)
                return WriteLine((CentriCostoDettaglioFattura)argument);
            else
                return String.Empty;
        }


        /// <summary>
        /// Account row: company, invoice id, an empty field, account code, amount, a D/A letter,
        /// filler, "S" and two empty fields. The account code is chosen by precedence: the default,
        /// then the bollettario's code, then the customer's account code, then the row's own
        /// account code, with each later non-empty value winning.
        /// </summary>
        private string WriteLine(CentriCostoDettaglioFattura centrocosto)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(FVal(_codiceDitta, 6));
            sb.Append(FVal(centrocosto.IdTestata, 9));            
            sb.Append(FVal(string.Empty, 3));
            string contoRicavo = _contoRicavoDefault;

            // Unlike the other lookups, the customer's account is read from the database, using a
            // new context for each row written.
            var dataContext = new DataClassesDueDataContext(_connectionString);

            // SingleOrDefault throws if two bollettari share the value. If none matches, the
            // default is kept.
            contoRicavo = tabBollettari.SingleOrDefault(ci => ci.Bollettario == centrocosto.Bollettario)?.CodiceContabilita ?? contoRicavo;

            // Null when the invoice or customer is not found, or when the customer has no account.
            var idContoIDCliente = (from test in dataContext.tabTestateFattures
                                    join clie in dataContext.tabClientis on test.IdCliente equals clie.IdCLiente
                                    where test.IdTestata == centrocosto.IdTestata select clie.IdConto).FirstOrDefault();
            if (idContoIDCliente != null)
            {
                var codiceContoEsistente = tabConti.Where(ci => ci.ID == idContoIDCliente.Value).Select(ci => ci.CodiceContabilita).SingleOrDefault();
                if (!string.IsNullOrEmpty(codiceContoEsistente))
                {
                    contoRicavo = codiceContoEsistente;
                }
            }

            // Accounts 0 or -1 usually match no account id, which leaves the previous choice in
            // place.
            var codiceConto = tabConti.Where(ci => ci.ID == centrocosto.idConto).Select(ci => ci.CodiceContabilita).SingleOrDefault();
            if (!string.IsNullOrEmpty(codiceConto))
            {
                contoRicavo = codiceConto;
            }
            sb.Append(FVal(contoRicavo, 9));
            sb.Append(FVal(centrocosto.Imponibile, 14));

            // Code 3 from CausaleCodice (an invoice, not a sale, StatFatturato -1) writes "D".
            // Every other code writes "A". A null IDCausale makes .Value throw.
            var codiceCausaleGIS = CausaleCodice(centrocosto.IDCausale.Value, out string CausaleEsterna, out string Causale);
            if(codiceCausaleGIS == 3)
            {
                sb.Append(FVal("D", 1));
            }
            else
            {
                sb.Append(FVal("A", 1));
            }
            sb.Append(FVal(string.Empty,30));
            sb.Append(FVal("S",1));
            sb.Append(FVal(string.Empty));
            sb.Append(FVal(string.Empty));
            return sb.ToString();
        }

        /// <summary>
        /// VAT row: company, invoice id, the rate's accounting code cut to 3 characters, two empty
        /// fields, taxable base, VAT and "B".
        /// </summary>
        private string WriteLine(IvaDettaglioFattura ivaDettaglio)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(FVal(_codiceDitta, 6));
            sb.Append(FVal(ivaDettaglio.IdTestata, 9));
            sb.Append(FVal(ivaDettaglio.CodiceContabilita, 3));
            sb.Append(FVal(string.Empty));
            sb.Append(FVal(string.Empty));
            sb.Append(FVal(ivaDettaglio.Imponibile, 14));
            sb.Append(FVal(ivaDettaglio.Iva, 14));
            sb.Append(FVal("B",1));

            return sb.ToString();
        }
        /// <summary>
        /// Customer record made of a long fixed run of fields, placed by position only. Adding or
        /// removing any FVal call shifts every later column. Town and province are written twice,
        /// and so is the natural-person flag.
        /// </summary>
        public string WriteLine(tabClienti cliente)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(FVal(_codiceDitta, 6));
            sb.Append(FVal("C", 1));
            sb.Append(FVal(cliente.IdCLiente, 20));
            sb.Append(FVal(_sigla, 20));
            sb.Append(FVal(cliente.CodiceFiscale, 16));
            sb.Append(FVal(cliente.PartitaIva, 11));
            sb.Append(FVal(cliente.RagioneSociale1, 40));
            sb.Append(FVal(cliente.RagioneSociale2, 40));
            sb.Append(FVal(string.Empty, 40));
            sb.Append(FVal(cliente.PersonaFisica == true));
            sb.Append(FVal(cliente.PersonaFisica == true));
            sb.Append(FVal(string.Empty));
            sb.Append(FVal(string.Empty));
            sb.Append(FVal(string.Empty));
            sb.Append(FVal(cliente.DataNascita));
            sb.Append(FVal(string.Empty, 4));
            sb.Append(FVal(cliente.Paese, 30));
            sb.Append(FVal(cliente.Provincia, 2));
            sb.Append(FVal(string.Empty));
            sb.Append(FVal(cliente.Indirizzo, 40));
            // The first municipality whose description equals Paese exactly. If none matches, the
            // field is empty.
            var codiceComune = tabComuni.FirstOrDefault(ci => ci.Descrizione == cliente.Paese)?.Codice;
            sb.Append(FVal(codiceComune, 4));
            sb.Append(FVal(cliente.CAP, 5));
            sb.Append(FVal(cliente.Paese, 30));
            sb.Append(FVal(cliente.Provincia, 2));
            sb.Append(FVal(string.Empty));
            sb.Append(FVal(cliente.Telefono, 12));
            sb.Append(FVal(string.Empty));
            sb.Append(FVal(cliente.Telefono2, 12));
            sb.Append(FVal(string.Empty));
            sb.Append(FVal(string.Empty));
            sb.Append(FVal(string.Empty));
            sb.Append(FVal(cliente.Fax, 12));
            sb.Append(FVal(string.Empty));
            sb.Append(FVal(cliente.Email, 80));
            sb.Append(FVal(cliente.SitoInternet, 60));
            sb.Append(FVal(true));
            sb.Append(FVal(string.Empty));
            sb.Append(FVal(string.Empty));
            sb.Append(FVal(string.Empty));
            sb.Append(FVal(string.Empty));
            sb.Append(FVal(string.Empty));
            sb.Append(FVal(string.Empty));
            sb.Append(FVal(string.Empty));
            sb.Append(FVal(string.Empty));
            sb.Append(FVal(string.Empty));
            sb.Append(FVal(string.Empty));
            sb.Append(FVal(string.Empty));
            sb.Append(FVal(string.Empty));
            sb.Append(FVal(string.Empty));
            sb.Append(FVal(string.Empty));
            sb.Append(FVal(string.Empty));
            sb.Append(FVal(string.Empty));
            sb.Append(FVal(string.Empty));
            sb.Append(FVal(string.Empty));
            sb.Append(FVal(string.Empty));
            sb.Append(FVal(string.Empty));
            sb.Append(FVal(string.Empty));
            sb.Append(FVal(string.Empty));
            sb.Append(FVal(string.Empty));
            sb.Append(FVal(string.Empty));
            sb.Append(FVal(string.Empty));
            sb.Append(FVal(string.Empty));
            sb.Append(FVal(false));
            sb.Append(FVal(string.Empty));
            sb.Append(FVal(string.Empty));
            sb.Append(FVal(string.Empty));
            sb.Append(FVal(string.Empty));
            sb.Append(FVal(string.Empty));
            sb.Append(FVal(string.Empty));
            sb.Append(FVal(string.Empty));
            sb.Append(FVal(string.Empty));
            sb.Append(FVal(string.Empty));
            sb.Append(FVal(string.Empty));
            sb.Append(FVal(string.Empty));
            sb.Append(FVal(string.Empty));
            sb.Append(FVal(string.Empty));
            sb.Append(FVal(string.Empty));
            sb.Append(FVal(string.Empty));
            sb.Append(FVal(string.Empty));
            sb.Append(FVal(string.Empty));
            sb.Append(FVal(string.Empty));
            sb.Append(FVal(string.Empty));
            sb.Append(FVal(string.Empty));
            sb.Append(FVal(string.Empty));
            sb.Append(FVal(string.Empty));
            sb.Append(FVal(string.Empty));
            sb.Append(FVal(string.Empty));
            sb.Append(FVal(_cpClienti));
            sb.Append(FVal(string.Empty));
            sb.Append(FVal(string.Empty));
            // The SingleOrDefault lookups here return null (an empty field) when nothing matches,
            // and throw when an id or code matches more than one entry.
            var codiceContabilita = tabConti.SingleOrDefault(ci => ci.ID == cliente.IdConto)?.CodiceContabilita;
            sb.Append(FVal(codiceContabilita, 9)); // Conto
            var pagamento = tabTipoPagamentis.SingleOrDefault(ci => ci.IdPagamento == cliente.IdPagamento)?.CodiceContabilita;
            sb.Append(FVal(pagamento, 3));
            sb.Append(FVal(string.Empty));
            sb.Append(FVal(string.Empty));
            sb.Append(FVal(string.Empty));
            sb.Append(FVal(string.Empty));
            sb.Append(FVal(string.Empty));
            sb.Append(FVal(string.Empty));
            sb.Append(FVal(string.Empty));
            sb.Append(FVal(string.Empty));
            sb.Append(FVal(string.Empty));
            var ivaCodice = tabAliquoteIva.SingleOrDefault(ci => ci.Codice == cliente.CodiceIvaCliente)?.CodiceContabilita;
            sb.Append(FVal(ivaCodice, 3));
            // The most recent declaration by registration date for this customer. Under descending
            // order, null dates sort after every real date.
            var biIntento = tabDichiarazioneIntentis.OrderByDescending(ci => ci.DataRegistrazione).FirstOrDefault(ci => ci.IdCliente == cliente.IdCLiente);
            string dichiarazione = string.Empty;
            string annoDichiarazione = string.Empty;
            if(biIntento != null)
            {
                dichiarazione = biIntento.NumRegistrazione.ToString();
                // Only the four-digit year is written. A null date leaves the field empty.
                annoDichiarazione = biIntento.DataRegistrazione?.ToString("yyyy");
            }
            sb.Append(FVal(dichiarazione, 10));
            sb.Append(FVal(annoDichiarazione, 4));
            return sb.ToString();
        }        

        /// <summary>
        /// Payment row, written only for causals with both Fatture and FlagVendita set, which are
        /// the ones CausaleCodice maps to 2. Other headers return empty and SaveCSV skips them. The
        /// payment type and account are literal values. The row ends with two empty fields. A null
        /// DataDocumento makes .Value throw.
        /// </summary>
        private string WriteLine(tabTestateFatture testata, bool extra)
        {
            var causale = tabCausalis.Single(ci => ci.IdCausale == testata.IdCausale);
            if(causale.Fatture && causale.FlagVendita)
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(FVal(_codiceDitta, 6));
                sb.Append(FVal(testata.IdTestata, 9));
                var tipoPagamento = "03";
                sb.Append(FVal(tipoPagamento, 3));
                var codiceContoFisso = "3405001";
                sb.Append(FVal(codiceContoFisso));
                sb.Append(FVal(testata.TotIvato, 14));
                sb.Append(FVal(testata.DataDocumento.Value));
                sb.Append(";");
                sb.Append(";");
                return sb.ToString();
            }

            return string.Empty;
        }

        /// <summary>
        /// Header record: company, invoice id, causal code, document number, document date twice,
        /// customer and payment data. The last field is "S" when any detail line uses a rate with
        /// IdTipoAliquota 5.
        /// </summary>
        private string WriteLine(tabTestateFatture testata)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(FVal(_codiceDitta, 6));
            sb.Append(FVal(testata.IdTestata, 9));
            var cliente = tabClientis.Single(ci => ci.IdCLiente == testata.IdCliente);
            string CausaleEsterna, Causale;
            int codiceCausaleGIS = CausaleCodice(testata.IdCausale.Value, out CausaleEsterna, out Causale);
            sb.Append(FVal(codiceCausaleGIS, 9));
            // The bollettario is appended after a slash when present: number 125 with bollettario
            // "A" gives "125/A". The result is cut to 15 characters.
            sb.Append(FVal(testata.NumeroDocumento+ (string.IsNullOrEmpty(testata.Bollettario) ? "" : "/" + testata.Bollettario), 15));
            sb.Append(FVal(testata.DataDocumento.Value));
            sb.Append(FVal(testata.DataDocumento.Value));
            sb.Append(FVal("C", 1));
            sb.Append(FVal(cliente.IdCLiente,20));            
            sb.Append(FVal(string.Empty));
            sb.Append(FVal(string.Empty));
            sb.Append(FVal(Causale));
            sb.Append(FVal(CausaleEsterna));
            sb.Append(FVal(1, 2));
            sb.Append(FVal(string.Empty));
            sb.Append(FVal(string.Empty));
            sb.Append(FVal(testata.TotIvato, 14));
            sb.Append(FVal(string.Empty));
            sb.Append(FVal(string.Empty));
            sb.Append(FVal(string.Empty));
            sb.Append(FVal(string.Empty));
            sb.Append(FVal(string.Empty));
            sb.Append(FVal(string.Empty));
            var codiceTipoPagamentoFattura = tabTipoPagamentis.SingleOrDefault(ci => ci.IdPagamento == testata.IdPagamento)?.CodiceContabilita;
            sb.Append(FVal(codiceTipoPagamentoFattura, 3));
            sb.Append(FVal(string.Empty));
            sb.Append(FVal(testata.ABI));
            sb.Append(FVal(testata.CAB));
            sb.Append(FVal(string.Empty));
            sb.Append(FVal(string.Empty));
            sb.Append(FVal(string.Empty));
            sb.Append(FVal(string.Empty));
            sb.Append(FVal(string.Empty));
            sb.Append(FVal(string.Empty));
            sb.Append(FVal(string.Empty));
            // Reads the tabDettaglioFatture field, so it depends on Export having loaded it for
            // these invoices.
            var isex = (from g in tabDettaglioFatture join t in tabAliquoteIva on new { Codice = g.CodiceIva } equals new { t.Codice } where g.IdTestata == testata.IdTestata && t.IdTipoAliquota == 5 select g.IdDettaglio).Any();

            sb.Append(FVal(isex?"S":string.Empty));
            
            return sb.ToString();
        }

        /// <summary>
        /// Maps a causal's flags to a numeric code: sale invoices give 2; non-sale invoices give 4
        /// when StatFatturato is 1 and 3 when it is -1; anything else gives 0. Sale is tested
        /// first. Single throws for an unknown id. The two out values pass the causal's texts back
        /// to the caller.
        /// </summary>
        private int CausaleCodice(int IDCausale, out string CausaleEsterna,out string Causale)
        {
            var el = tabCausalis.Single(ci => ci.IdCausale == IDCausale);
            CausaleEsterna = el.CausaleEsterna;
            Causale = el.Causale;
            if (el.Fatture && el.FlagVendita)
                return 2;
            if (el.Fatture && !el.FlagVendita && el.StatFatturato == 1)
                return 4;
            if (el.Fatture && !el.FlagVendita && el.StatFatturato == -1)
                return 3;
            return 0;
        }

        private string FVal(DateTime? value)
        {
            // A missing date gives an empty field. Otherwise the date is written as yyyyMMdd.
            if (!value.HasValue) return ";";
            return String.Format("{0:yyyyMMdd}", value) + ";";
        }

        private string FVal(String value)
        {
            // A null string concatenates as empty, giving just ";".
            return value + ";";
        }

        private string FVal(Boolean value)
        {
            return (value ? "S" : "N") + ";";
        }

        private string FVal(Int32 value, Int32 lenght)
        {
            // Keeps the leading characters: 1234567 with length 6 gives "123456;". A minus sign
            // counts as one character.
            return value.ToString().Substring(0, Math.Min(lenght, value.ToString().Length)) + ";";
        }

        private string FVal(String value, Int32 lenght)
        {
            // Null and empty both give an empty field. Longer values keep their first characters.
            if (string.IsNullOrEmpty(value)) return ";";
            return value.Substring(0, Math.Min(lenght, value.Length)) + ";";
        }

        private string FVal(Double? value, Int32 lenght)
        {
            // A missing amount is written as "0;", not as an empty field. Values are rounded to
            // two decimals and formatted with the current culture, with no trailing zeros: 12.50
            // becomes "12.5". The text is then cut to the given length.
            if (!value.HasValue) return "0;";
            value = Math.Round(value.Value, 2);
            return value.ToString().Substring(0, Math.Min(lenght, value.ToString().Length)) + ";";
        }
    }
}
