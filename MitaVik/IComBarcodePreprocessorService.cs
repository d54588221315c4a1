/*
 * IDispatch contract with a fixed IID and one operation over a collection of acquired barcodes
 * plus transaction, row type, user and list ids. idMagazzino becomes -1 when the caller omits it.
 */
using System.Runtime.InteropServices;
using VelroVel.DTO;
using EnumeratoriDTO = VelroVel.DTO.EnumeratoriDTO;
using VelroVel.DTO.BaseCollections;

namespace MitaVik
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("909061C8-B4C9-411D-A74B-B8CEA01D03CD")]
    public interface IComBarcodePreprocessorService
    {
        DTORisultatoTrasformazioneBarcode CTrasformaBarcode(CollDtoStrutturaAcquisizioneBarcode barcodes , int idTransazione, EnumeratoriDTO.TipoRigaDocumento tipoDoc, int idUtente, int idListino, int idMagazzino = -1);
    }
}
