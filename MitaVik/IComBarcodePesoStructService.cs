/*
 * IDispatch contract with a fixed IID over DTOBarcodePesoStruct records: listing, view text, add
 * returning an int, update, remove, lookup by id or by barcode string, and barcode types.
 */
using System.Runtime.InteropServices;
using VelroVel.DTO;
using VelroVel.DTO.BaseCollections;

namespace MitaVik
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("13BC8782-608C-432F-96F0-6D059E4AD0AD")]
    public interface IComBarcodePesoStructService
    {
        ComCollDTOTipoBcBilancia GetTipiBcPeso();
        ComCollDTOBarcodePesoStruct GetAll();
        string GetView();
        int Add(DTOBarcodePesoStruct item);
        void Remove(DTOBarcodePesoStruct item);
        void Update(DTOBarcodePesoStruct item);
        DTOBarcodePesoStruct GetMatch(string barcode);
        DTOBarcodePesoStruct GetById(int id);
    }
}
