/*
 * IDispatch contract implemented by ComTipoSollecitoService, whose ClassInterfaceType.None means
 * late-bound COM clients see only these members, called by name.
 */
using System.Runtime.InteropServices;
using VelroVel.DTO;
using VelroVel.DTO.BaseCollections;

namespace MitaVik.Anagrafiche
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IComTipoSollecitoService
    {
        int UpdateOrInsert(CDTOTipoSollecito dtoEntity);
        bool Remove(int dtoSollecitoID);
        ComCollstring TryValidate(CDTOTipoSollecito dtoEntity);
        ComCollCDTOTipoSollecito GetAll();
        CDTOTipoSollecito GetByID(int id);
    }
}
