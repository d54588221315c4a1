/*
 * IDispatch contract with a fixed IID over DTOStatoArticolo: list, lookup by id, upsert and remove
 * returning a bool, and validation returning string messages.
 */
using System.Runtime.InteropServices;
using VelroVel.DTO;
using VelroVel.DTO.BaseCollections;

namespace MitaVik
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("B3E07381-6BF1-4CB9-81D7-5D695E016472")]
    public interface IComStatoArticoloService
    {
        ComCollDTOStatoArticolo GetAll();
        DTOStatoArticolo GetById(int id);
        bool UpdateOrInsert(DTOStatoArticolo stato);
        bool Remove(int id);
        ComCollstring Valida(DTOStatoArticolo stato);


    }
}
