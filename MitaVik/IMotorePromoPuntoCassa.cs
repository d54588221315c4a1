/*
 * IDispatch contract with a fixed IID for applying promotions. LoadData, apply, removal and
 * reapplication by header, promo or detail id all return a bool, and ScatenaEventoCambioPromo is a
 * read-write flag.
 */
using System.Runtime.InteropServices;
using VelroVel.DTO.BaseCollections;
using VelroVel.DTO.DtoForCom;

namespace MitaVik
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("E974948E-2EBD-41A8-A57E-0EA7469C9536")]
    public interface IMotorePromoPuntoCassa
    {
        bool LoadData();
        bool ApplicaPromo(int idTestata);
        bool RimuoviPromozioniByIdTestata(int idTestata);
        bool RiapplicaPromoByIdTestata(int idTestata);
        bool RiapplicaPromoByIdPromo(int idTestata, int idPromo);
        bool RiapplicaPromoByIdDettaglio(int idTestata, int idDettaglio);
        bool ScatenaEventoCambioPromo { get; set; }

    }

}
