/*
 * Holds values only, with no behaviour; the nullable numeric and flag properties stay null until
 * assigned.
 */
namespace ExportGIS
{
    public class IvaDettaglioFattura
    {
        public double? Totale { get; set; }

        public double? Imponibile { get; set; }

        public double? TotaleNettoSconto { get; set; }
        public double? Iva { get; set; }

        public string Codice { get; set; }
        
        public string CodiceContabilita { get; set; }

        public double? AliquotaIva { get; set; }

        /// <summary>
        /// This is non-nullable, so an instance that never had it set reads 0 here.
        /// </summary>
        public int IdTestata { get; set; }
        public bool? IsPrioritaPrezziNettoIva { get; set; }
    }
}
