/*
 * IDispatch contract for Sollecito records: upsert returning an int, removal by id, validation
 * messages as strings, and lookup by id.
 */
using System.Runtime.InteropServices;
using VelroVel.DTO;
using VelroVel.DTO.BaseCollections;

namespace MitaVik
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IComSollecitoService
    {
        int UpdateOrInsert(CDTOSollecito dtoEntity);
        bool Remove(int dtoSollecitoID);
        ComCollstring TryValidate(CDTOSollecito dtoEntity);
        CDTOSollecito GetByID(int id);
    }
}
