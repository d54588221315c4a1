/*
 * Pairs an amount with an integer key; both are non-nullable and default to zero.
 */
namespace ExportGIS
{
    public class ExtraImponibileCentroCosto
    {
        public double ExtraImponibile { get; set; }

        public int CentroCosto { get; set; }
    }
}
