/*
 * IDispatch contract with a fixed IID for a Trasformazione callback. All four arguments are passed
 * by ref, so an implementation can replace the input barcode, operation, row type and result list,
 * and the caller sees those replacements.
 */
using System.Runtime.InteropServices;
using VelroVel.DTO;
using EnumeratoriDTO = VelroVel.DTO.EnumeratoriDTO;
using VelroVel.DTO.BaseCollections;

namespace MitaVik
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("8EB16B5C-D483-4964-8E82-FAEC38B9DA9F")]
    public interface IComEventsBarcodePreprocessorService
    {
       void Trasformazione(ref DTOStrutturaAcquisizioneBarcode datoin, ref EnumeratoriDTO.EnumTipoOperazioneTrasformazioneBarcode operazione, ref EnumeratoriDTO.TipoRigaDocumento tipoRiga, ref CollDtoStrutturaAcquisizioneBarcode retList);
    }
}
