/*
 * Declares the IDispatch COM contract for promotion data. It covers promotion headers, their
 * string-keyed detail rows, and required or visible field descriptors. It also covers baskets and
 * lookups by barcode or item id. Several results come back as COM collection types rather than
 * .NET lists.
 */
using System.Runtime.InteropServices;
using VelroVel.DTO;
using EnumeratoriDTO = VelroVel.DTO.EnumeratoriDTO;
using VelroVel.DTO.BaseCollections;
using MitaVik.Anagrafiche;

namespace MitaVik
{
    /// <summary>
    /// Fixed Guid identifies this interface to COM clients, so changing it breaks existing callers.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("DD23D453-74A8-4C99-9AF0-B14A40361D0D")]
    public interface IAnagraficaPromozioni
    {
        string GetViewTipiPromo();
        CollDTOTestataPromo AltreTestateAttiveCheContengonoPromo(DTOOffertaPromozioneDettaglio dati);
        CollDTOTipoPromozioni GetTipiPromo();
        CollDTOTestataPromo GetElencoPromo();
        DTOOffertaPromozione GetTestatapromo(int idTestata);
        int SetTestataPromo(DTOOffertaPromozione testata, int idTestata);
        CollDTOStatoPromozioni getStatiPromo();
        ComCollDTODatiElaborazionePromo GetDettagli(int idTestata);
        /// <summary>
        /// Detail rows are keyed by the pair of header id and string detail id.
        /// </summary>
        bool SetDettaglioPromo(int idTestataPromo, string idDettaglioPromo, DTOOffertaPromozioneDettaglio dati);
        bool DeleteDettaglioPromo(int idTestataPromo, string idDettaglioPromo);
        ComCollDTOCampiObbligatoriPromo getCampiObbligatori(EnumeratoriDTO.TipoPromo tipoPromo);
        /// <summary>
        /// Reads one field of a detail row, chosen by a field descriptor, as a string.
        /// </summary>
        string GetValoreByNomeCampo(DTOOffertaPromozioneDettaglio dati, DTOCampiObbligatoriPromo campo);
        /// <summary>
        /// The write counterpart of GetValoreByNomeCampo takes the new value as a string and
        /// reports the outcome as a bool.
        /// </summary>
        bool SetValoreByNomeCampo(DTOOffertaPromozioneDettaglio dati, DTOCampiObbligatoriPromo campo, string valore);
        /// <summary>
        /// Looks up a single detail row by header id plus a string key.
        /// </summary>
        DTOOffertaPromozioneDettaglio GetDettaglioById(int idTestata, string primaryHash);
        string getView(int idtestata);
        bool EsisteDettaglioIdentico(int idTestataPromo, string idDettaglioPromo, DTOOffertaPromozioneDettaglio dati);
        bool IsDettaglioPresenteInAltrePromoAttive(DTOOffertaPromozioneDettaglio dati);
        ComCollDTOCampiObbligatoriPromo getCampiVisibili();
        bool EliminaPromo(int idtestata);
        DTOOffertaPromozioneDettaglio GetDettaglioByBarcode(int idTestataPromo, string Barcode);
        /// <summary>
        /// Per-warehouse quantities come back as one string, not as a collection.
        /// </summary>
        string GetDettaglioQtaPerMagazzino(string idDettaglioPromo);
        ComCollstring GetPanieri(int idtestata, EnumeratoriDTO.TipoPromo tipopromo);
        /// <summary>
        /// Basket data is read as a detail DTO, selected by header id, basket code and promotion
        /// type.
        /// </summary>
        DTOOffertaPromozioneDettaglio GetDatiPaniere(int idTestata, string codicePaniere, EnumeratoriDTO.TipoPromo tipoPromo);
        /// <summary>
        /// Returns the barcode keys of items with active promotions between the two dates for the
        /// given warehouse.
        /// </summary>
        ComCollDTOChiaveBarcode ArticoliConPromoAttiveNelPeriodo(System.DateTime datainizio, System.DateTime datafine, int idMagazzino, string queryArticoli);
        CollDTOTestataPromo GetPromozioniByIdArticolo(int idArticolo);
    }
}
