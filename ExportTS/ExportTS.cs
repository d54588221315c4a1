using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using ExportGIS;
using VelroVel.ORM;

namespace ExportTS
{
    /// <summary>
    /// Writes invoices for the Gamma accounting package: per invoice a header record (T), one
    /// record per VAT rate (I) and one per revenue account (C), fields separated by ';'.
    /// </summary>
    public class ExportTS
    {
        private readonly int _codiceDitta;
        private readonly string _connectionString;
        private readonly bool _prezzonettoiva;
        private readonly int _idContoSpeseTrasporto;
        private readonly int _idContoSpeseBollo;
        private readonly int _idContoSpeseIncasso;

        public ExportTS(int codiceDitta, string connectionString, bool prezzonettoiva)
        {
            _codiceDitta = codiceDitta;
            _connectionString = connectionString;
            _prezzonettoiva = prezzonettoiva;
            using (var context = VelroVelModelContext.Create(_connectionString))
            {
                _idContoSpeseTrasporto = IdConto(context, "Opzioni_idVoceDiConto_SpeseTrasporto");
                _idContoSpeseBollo = IdConto(context, "Opzioni_idVoceDiConto_SpeseBollo");
                _idContoSpeseIncasso = IdConto(context, "Opzioni_idVoceDiConto_SpeseIncasso");
            }
        }

        /// <summary>
        /// The account id in the setting of the name; -1 when it is missing or not a number.
        /// </summary>
        private static int IdConto(VelroVelModelContext context, string nome)
        {
            int idConto;
            return int.TryParse(context.tabImpostazioni.Where(x => x.descrizione == nome).Select(x => x.Valore).FirstOrDefault(), out idConto) ? idConto : -1;
        }

        /// <summary>
        /// The records of the invoices, in the order given.
        /// </summary>
        public string Export(List<int> idTestate)
        {
            StringBuilder sb = new StringBuilder();
            using (var context = VelroVelModelContext.Create(_connectionString))
            {
                var aliquote = context.tabAliquoteIva.ToList();
                foreach (var idTestata in idTestate)
                {
                    var testata = context.tabTestateFatture.Single(x => x.IdTestata == idTestata);
                    var cliente = context.tabClienti.Single(x => x.IdCLiente == testata.IdCliente);
                    sb.AppendLine("T;" + FVal(_codiceDitta, 6)
                        + FVal(context.tabBollettari.Where(x => x.Bollettario == testata.Bollettario).Select(x => x.CodiceContabilita).FirstOrDefault(), 2)
                        + testata.NumeroDocumento + ";" + String.Format("{0:yyyyMMdd}", testata.DataDocumento) + ";" + testata.IdCliente + ";"
                        + FVal(context.tabStati.Where(x => x.ID == cliente.IdStato).Select(x => x.CodiceContabilita).FirstOrDefault(), 4)
                        + FVal(context.tabTipoPagamenti.Where(x => x.IdPagamento == testata.IdPagamento).Select(x => x.CodiceContabilita).FirstOrDefault(), 4)
                        + FVal(testata.TotIvato));

                    // The header charges are taxable amounts, each on its own VAT code and account.
                    var spese = new[]
                    {
                        new { CodiceIva = testata.CodiceIvaSpeseBollo, Totale = testata.SpeseBollo ?? 0, idConto = (int?)_idContoSpeseBollo, Netto = true },
                        new { CodiceIva = testata.CodiceIvaSpeseIncasso, Totale = testata.SpeseIncasso ?? 0, idConto = (int?)_idContoSpeseIncasso, Netto = true },
                        new { CodiceIva = testata.CodiceIvaSpeseTrasporto, Totale = testata.SpeseTrasporto ?? 0, idConto = (int?)_idContoSpeseTrasporto, Netto = true }
                    }.Where(x => x.Totale > 0);
                    // A line's own flag says whether its total is net of VAT, a null flag takes the
                    // global setting.
                    var righe = context.tabDettaglioFatture.Where(x => x.IdTestata == idTestata).ToList()
                        .Select(d => new { d.CodiceIva, Totale = d.TotaleNettoSconto ?? 0, d.idConto, Netto = d.IsPrioritaPrezziNettoIva ?? _prezzonettoiva })
                        .Concat(spese)
                        .Join(aliquote, d => d.CodiceIva, a => a.Codice, (d, a) => new { Riga = d, Aliquota = a }).ToList();
                    // Taxable amount and VAT are split on the total of each VAT code and flag.
                    foreach (var gruppo in (from x in righe
                                            group x by new { x.Aliquota, x.Riga.Netto } into g
                                            let totale = g.Sum(x => x.Riga.Totale)
                                            let imponibile = Imponibile(totale, g.Key.Aliquota.AliquotaIva, g.Key.Netto)
                                            select new { g.Key.Aliquota, Imponibile = imponibile, Iva = g.Key.Netto ? Math.Round(totale * (g.Key.Aliquota.AliquotaIva ?? 0) / 100, 2) : totale - imponibile })
                                           .GroupBy(x => x.Aliquota.CodiceContabilita))
                    {
                        sb.AppendLine("I;" + FVal(gruppo.Key, 3) + FVal(gruppo.Sum(x => x.Imponibile)) + FVal(gruppo.Sum(x => x.Iva)));
                    }
                    foreach (var gruppo in righe.GroupBy(x => new { x.Riga.idConto, x.Aliquota.AliquotaIva, x.Riga.Netto })
                        .Select(g => new { g.Key.idConto, Imponibile = Imponibile(g.Sum(x => x.Riga.Totale), g.Key.AliquotaIva, g.Key.Netto) })
                        .GroupBy(x => x.idConto))
                    {
                        var codiceConto = context.tabConti.Where(x => x.ID == gruppo.Key).Select(x => x.CodiceContabilita).FirstOrDefault();
                        sb.AppendLine("C;" + FVal(codiceConto, 7) + FVal(gruppo.Sum(x => x.Imponibile)));
                    }
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// The taxable amount of a total: the total itself when net of VAT, else split out at the rate.
        /// </summary>
        private static double Imponibile(double totale, double? aliquotaIva, bool netto)
        {
            return netto ? totale : Math.Round(totale / (1 + (aliquotaIva ?? 0) / 100), 2);
        }

        /// <summary>
        /// A number padded with zeros on the left to the length.
        /// </summary>
        private string FVal(Int32 value, Int32 lenght)
        {
            return value.ToString().PadLeft(lenght, '0') + ";";
        }

        /// <summary>
        /// A numeric code padded with zeros on the left to the length; empty when missing.
        /// </summary>
        private string FVal(String value, Int32 lenght)
        {
            if (string.IsNullOrEmpty(value)) return ";";
            return value.PadLeft(lenght, '0') + ";";
        }

        /// <summary>
        /// An amount with two decimals and a point; null is 0.
        /// </summary>
        private string FVal(Double? value)
        {
            return Math.Round(value ?? 0, 2).ToString("0.00", CultureInfo.InvariantCulture) + ";";
        }
    }
}
