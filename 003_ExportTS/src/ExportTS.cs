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

        public ExportTS(int codiceDitta, string connectionString, bool prezzonettoiva)
        {
            _codiceDitta = codiceDitta;
            _connectionString = connectionString;
            _prezzonettoiva = prezzonettoiva;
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

                    // Each line is split into taxable amount and VAT with its own rate: a line's
                    // own flag says whether its total is net of VAT, a null flag takes the global
                    // setting.
                    var righe = (from d in context.tabDettaglioFatture.Where(x => x.IdTestata == idTestata).ToList()
                                 join a in aliquote on d.CodiceIva equals a.Codice
                                 let netto = d.IsPrioritaPrezziNettoIva ?? _prezzonettoiva
                                 let totale = d.TotaleNettoSconto ?? 0
                                 let imponibile = netto ? totale : Math.Round(totale / (1 + (a.AliquotaIva ?? 0) / 100), 2)
                                 select new { Riga = d, Aliquota = a, Imponibile = imponibile, Iva = netto ? Math.Round(totale * (a.AliquotaIva ?? 0) / 100, 2) : totale - imponibile }).ToList();
                    foreach (var gruppo in righe.GroupBy(x => x.Aliquota.CodiceContabilita))
                    {
                        sb.AppendLine("I;" + FVal(gruppo.Key, 3) + FVal(gruppo.Sum(x => x.Imponibile)) + FVal(gruppo.Sum(x => x.Iva)));
                    }
                    foreach (var gruppo in righe.GroupBy(x => x.Riga.idConto))
                    {
                        var codiceConto = context.tabConti.Where(x => x.ID == gruppo.Key).Select(x => x.CodiceContabilita).FirstOrDefault();
                        sb.AppendLine("C;" + FVal(codiceConto, 7) + FVal(gruppo.Sum(x => x.Imponibile)));
                    }
                }
            }
            return sb.ToString();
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
