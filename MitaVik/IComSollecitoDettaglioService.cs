/*
 * IDispatch contract for SollecitoDettaglio rows: upsert returning an int, removal by id,
 * validation messages as strings, and listing by header id.
 */
using System.Runtime.InteropServices;
using VelroVel.DTO;
using VelroVel.DTO.BaseCollections;

namespace MitaVik
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IComSollecitoDettaglioService
    {
        int UpdateOrInsert(CDTOSollecitoDettaglio dtoEntity);
        bool Remove(int dtoSollecitoID);
        ComCollstring TryValidate(CDTOSollecitoDettaglio dtoEntity);
        ComCollCDTOSollecitoDettaglio GetByIDTestata(int idTestata);
    }
}
