using System.Collections.Generic;
using System.Linq;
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

    /// <summary>
    /// Turns the barcodes scanned at the point of sale into document-line data.
    /// </summary>
    public class BarcodePreprocessorService : BaseDALService
    {
        public BarcodePreprocessorService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        public event TrasformazioneEvent Trasformazione;

        /// <summary>
        /// For each barcode, after the Trasformazione handlers: a scale barcode gives its article
        /// with the weight as quantity or the price read from it; any other barcode gives the
        /// article that owns it, at its price in list idListino, with its stock in warehouse
        /// idMagazzino (-1: the default warehouse). A barcode that matches nothing gives a message.
        /// </summary>
        public DTORisultatoTrasformazioneBarcode TrasformaBarcode(List<DTOStrutturaAcquisizioneBarcode> barcodes, int idTransazione, TipoRigaDocumento tipoRiga, int idListino, int idMagazzino)
        {
            var risultato = new DTORisultatoTrasformazioneBarcode();
            var bilance = new BarcodePesoStructService(OptionManagerIdentifier, true);
            using (var context = GetVelroVelModelContext(GlobalSettings.ConnStringPuntoCassa))
            {
                if (idMagazzino == -1)
                    idMagazzino = context.tabMagazzini.Where(x => x.Predefinito).Select(x => x.IdMagazzino).FirstOrDefault();
                foreach (var scansione in barcodes)
                {
                    var dato = scansione;
                    var operazione = EnumTipoOperazioneTrasformazioneBarcode.Trasforma;
                    var ritorno = new CollDtoStrutturaAcquisizioneBarcode();
                    Trasformazione?.Invoke(ref dato, ref operazione, tipoRiga, ref ritorno);
                    if (operazione == EnumTipoOperazioneTrasformazioneBarcode.Ignora)
                        continue;
                    var daTrasformare = operazione == EnumTipoOperazioneTrasformazioneBarcode.UsaListaRitorno ? ritorno.ListaOggetti : new List<DTOStrutturaAcquisizioneBarcode> { dato };
                    foreach (var elemento in daTrasformare)
                    {
                        var riga = Trasforma(context, bilance, elemento, idListino, idMagazzino);
                        if (riga == null)
                            risultato.Messaggi.Add("Barcode " + elemento.Barcode + " non trovato");
                        else
                            risultato.Righe.Add(riga);
                    }
                }
            }
            return risultato;
        }

        private static DTORigaBarcode Trasforma(VelroVelModelContext context, BarcodePesoStructService bilance, DTOStrutturaAcquisizioneBarcode dato, int idListino, int idMagazzino)
        {
            var bilancia = bilance.GetMatch(dato.Barcode);
            var articolo = bilancia != null
                ? context.tabArticoli.FirstOrDefault(x => x.Codice == bilancia.CodiceArticolo)
                : context.tabArticoli.FirstOrDefault(a => context.tabBarcode.Any(b => b.IdArticolo == a.IdArticolo && b.Barcode == dato.Barcode));
            if (articolo == null)
                return null;
            var riga = new DTORigaBarcode
            {
                Barcode = dato.Barcode, idArticolo = articolo.IdArticolo, CodiceArticolo = articolo.Codice, Descrizione = articolo.Descrizione, Quantita = dato.Quantita,
                Prezzo = context.tabListiniArticoli.Where(x => x.IdListino == idListino && x.IdArticolo == articolo.IdArticolo).Select(x => x.Prezzo).FirstOrDefault(),
                Giacenza = context.tabGiacenze.Where(x => x.IdMagazzino == idMagazzino && x.IdArticolo == articolo.IdArticolo).Select(x => x.Giacenza).FirstOrDefault()
            };
            if (bilancia?.idTipo == BarcodePesoStructService.TipoPeso)
                riga.Quantita = bilancia.Valore;
            else if (bilancia?.idTipo == BarcodePesoStructService.TipoPrezzo)
                riga.Prezzo = bilancia.Valore;
            return riga;
        }
    }
}
