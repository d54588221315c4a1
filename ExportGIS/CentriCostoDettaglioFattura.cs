/*
 * Holds values only, with no logic; every property except IdTestata reads as null until assigned.
 */
namespace ExportGIS
{
    public class CentriCostoDettaglioFattura
    {
        public double? Imponibile { get; set; }

        public double? Iva { get; set; }

        public int? idConto { get; set; }

        /// <summary>
        /// Unlike its neighbours, this is non-nullable, so it reads 0 when never set.
        /// </summary>
        public int IdTestata { get; set; }

        public int? IDCausale { get; set; }

        public string Bollettario { get; set; }

        public double? AliquotaIva { get; set; }

        public bool? IsPrioritaPrezziNettoIva { get; set; }
    }
}
