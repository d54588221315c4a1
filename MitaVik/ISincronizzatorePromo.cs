/*
 * IDispatch contract with a fixed IID: checking for updated promotions, synchronizing them and
 * updating the promo price list, each returning a bool.
 */
using System.Runtime.InteropServices;

namespace MitaVik
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("7E9CEE1E-3DB4-4B6E-A299-60654B4674E1")]
    public interface ISincronizzatorePromo
    {
        bool EsistonoPromoAggiornate();
        bool SincronizzaPromo();

        bool AggiornaListinoPromo();
        }

}
