using System;
using System.Collections.Generic;
using VelroVel.DTO;
using VelroVel.DTO.EnumeratoriDTO;
using VelroVel.ORM;

namespace VelroVel.Service.Documento.BarcodeProcessor
{
    /// <summary>
    /// Lets a handler change a scanned barcode, the operation, or fill the list of barcodes to use
    /// instead.
    /// </summary>
    public delegate void TrasformazioneEvent(ref DTOStrutturaAcquisizioneBarcode datoin, ref EnumTipoOperazioneTrasformazioneBarcode operazione,
        TipoRigaDocumento tipoRiga, ref CollDtoStrutturaAcquisizioneBarcode retList);

    public class BarcodePreprocessorService : BaseDALService
    {
        public BarcodePreprocessorService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        public event TrasformazioneEvent Trasformazione;

        public DTORisultatoTrasformazioneBarcode TrasformaBarcode(List<DTOStrutturaAcquisizioneBarcode> barcodes, int idTransazione, TipoRigaDocumento tipoRiga, int idListino, int idMagazzino)
        {
            throw new NotImplementedException("issue 5");
        }
    }
}
