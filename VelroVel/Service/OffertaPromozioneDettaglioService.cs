using System;
using System.Collections.Generic;
using VelroVel.DTO;
using VelroVel.DTO.EnumeratoriDTO;
using VelroVel.MotorePromo.Services;
using VelroVel.ORM;

namespace VelroVel.Service
{
    public class OffertaPromozioneDettaglioService : BaseDALService
    {
        public OffertaPromozioneDettaglioService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        public event StepEvent Step;
        public event ApplicatoDettaglioPromoEvent ApplicatoDettaglioPromo;

        public bool EsistonoPromoAggiornate() { throw new NotImplementedException("issue 4"); }
        public void AggiornaListinoPromo() { throw new NotImplementedException("issue 4"); }
        public void SincronizzaPromo() { throw new NotImplementedException("issue 4"); }
        public void LoadData() { throw new NotImplementedException("issue 4"); }
        public void ApplicaPromo(int idTestata) { throw new NotImplementedException("issue 4"); }
        public DTOOffertaPromozione GetTestatapromo(int idTestata) { throw new NotImplementedException("issue 4"); }
        public int SetTestataPromo(DTOOffertaPromozione testata, int idTestata) { throw new NotImplementedException("issue 4"); }
        public void EliminaPromo(int idTestata) { throw new NotImplementedException("issue 4"); }
        public string getView(int idTestata) { throw new NotImplementedException("issue 4"); }
        public DTOOffertaPromozioneDettaglio GetDettaglioById(int idTestata, string idDettaglio) { throw new NotImplementedException("issue 4"); }
        public DTOOffertaPromozioneDettaglio GetDatiPaniere(int idTestata, string codicePaniere, TipoPromo tipoPromo) { throw new NotImplementedException("issue 4"); }
        public bool EsisteDettaglioIdentico(int idTestata, string idDettaglio, DTOOffertaPromozioneDettaglio dati) { throw new NotImplementedException("issue 4"); }
        public DTOOffertaPromozioneDettaglio GetDettaglioByBarcode(int idTestata, string barcode) { throw new NotImplementedException("issue 4"); }
        public void SetDettaglioPromo(int idTestata, string idDettaglio, DTOOffertaPromozioneDettaglio dati) { throw new NotImplementedException("issue 4"); }
        public void DeleteDettaglioPromo(int idTestata, string idDettaglio) { throw new NotImplementedException("issue 4"); }
        public string GetValoreByNomeCampo(DTOOffertaPromozioneDettaglio dati, DTOCampiObbligatoriPromo campo) { throw new NotImplementedException("issue 4"); }
        public void SetValoreByNomeCampo(DTOOffertaPromozioneDettaglio dati, DTOCampiObbligatoriPromo campo, string valore) { throw new NotImplementedException("issue 4"); }
        public IEnumerable<DTOTipoPromozioni> GetTipiPromo() { throw new NotImplementedException("issue 4"); }
        public IEnumerable<DTOOffertaPromozione> GetElencoPromo() { throw new NotImplementedException("issue 4"); }
        public IEnumerable<DTOStatoPromozioni> getStatiPromo() { throw new NotImplementedException("issue 4"); }
        public IEnumerable<DTOOffertaPromozioneDettaglio> GetDettagli(int idTestata) { throw new NotImplementedException("issue 4"); }
        public IEnumerable<DTOCampiObbligatoriPromo> getCampiVisibili() { throw new NotImplementedException("issue 4"); }
        public IEnumerable<DTOCampiObbligatoriPromo> getCampiObbligatori(TipoPromo tipoPromo) { throw new NotImplementedException("issue 4"); }
        public List<string> GetPanieriCreati(int idTestata, TipoPromo tipoPromo) { throw new NotImplementedException("issue 4"); }
        public IEnumerable<DTOChiaveBarcode> GetProdottiConPromoAttiveNelPeriodo(DateTime dataInizio, DateTime dataFine, int idMagazzino, string queryArticoli) { throw new NotImplementedException("issue 4"); }
        public IEnumerable<DTOOffertaPromozione> AltreTestateAttiveCheContengonoPromo(DTOOffertaPromozioneDettaglio dati) { throw new NotImplementedException("issue 4"); }
    }
}
