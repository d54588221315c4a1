using System;
using System.Runtime.InteropServices;
using VelroVel.DTO;
using VelroVel.DTO.EnumeratoriDTO;
using VelroVel.Service.Documento.BarcodeProcessor;

namespace MitaVik 
{
    /// <summary>
    /// Servizio per la gestione dei dati di preprocessamento dei barcode letti dai registratori di cassa
    /// </summary>
    [Guid("652F88EC-88CA-4ABD-90AC-3EE8C0E2B45A")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [ComSourceInterfaces(typeof(IComEventsBarcodePreprocessorService))]
    public class ComBarcodePreprocessorService : IComBarcodePreprocessorService {
        BarcodePreprocessorService _Myservice;
        public event EventTrasformazione Trasformazione;

        /// <summary>
        /// Each assignment adds a handler to the new service. Assigning the same service twice
        /// makes the event fire twice, and assigning null throws.
        /// </summary>
        public BarcodePreprocessorService MyService {
            get => _Myservice;
            set {
                _Myservice = value;
                _Myservice.Trasformazione += _Myservice_Trasformazione;
            }
        }

        /// <summary>
        /// tipoRiga is passed by value here but by ref to the COM delegate, so any change a client
        /// makes to it is lost.
        /// </summary>
        private void _Myservice_Trasformazione(ref DTOStrutturaAcquisizioneBarcode datoin, ref EnumTipoOperazioneTrasformazioneBarcode operazione, TipoRigaDocumento tipoRiga, ref CollDtoStrutturaAcquisizioneBarcode retList) {
            if (Trasformazione != null)
                Trasformazione(ref datoin, ref operazione, ref tipoRiga, ref retList);
        }

        /// <summary>
        /// idUtente is accepted for COM compatibility but is not passed to the service. idMagazzino
        /// defaults to -1.
        /// </summary>
        public DTORisultatoTrasformazioneBarcode CTrasformaBarcode(CollDtoStrutturaAcquisizioneBarcode barcodes, int idTransazione, TipoRigaDocumento tipoDoc, int idUtente, int idListino, int idMagazzino = -1) {
            return MyService.TrasformaBarcode(barcodes.ListaOggetti, idTransazione, tipoDoc, idListino, idMagazzino);
        }

        /// <summary>
        /// Delegate che realizza gli eventi per la gestione della trasformazione degli oggetti
        /// </summary>
        /// <param name="datoin">parametro trasformato</param>
        /// <param name="operazione">operazine da eseguire sul dato</param>
        /// <param name="tipoRiga">tipo della rica di documento</param>
        /// <param name="retList">lista oggetti da restituire nel caso si richiedano azioni diverse dalla trasformazione del dato</param>
        public delegate void EventTrasformazione(ref DTOStrutturaAcquisizioneBarcode datoin, ref EnumTipoOperazioneTrasformazioneBarcode operazione, ref TipoRigaDocumento tipoRiga, ref CollDtoStrutturaAcquisizioneBarcode retList);

    }
}
