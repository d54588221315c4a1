/*
 * IDispatch event sink with a fixed IID. NuovaPromo passes header and detail ids together with
 * both DTOs, and Step reports progress. NuovaPromoEvent mirrors the NuovaPromo signature.
 */
using System.Runtime.InteropServices;
using VelroVel.DTO;

namespace MitaVik
{

    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("9FDC7CD5-85FD-45AC-9BBB-A91E2EA56BA9")]
    public interface IMotorePromoEvents
    {
        void NuovaPromo(int idTestataPromo, string idDettaglioPromo, DTOOffertaPromozioneDettaglio dettaglio, DTOOffertaPromozione testata);
        void Step(int numStep, int maxStep, string description);
    }

    public delegate void NuovaPromoEvent(int idTestataPromo, string idDettaglioPromo,
        DTOOffertaPromozioneDettaglio dettaglio, DTOOffertaPromozione testata);
}
