/*
 * Exposes promotion data to COM clients. Each public method forwards to one of two promotion
 * services and converts the result with Convert or a COM collection wrapper, so it can cross the
 * COM boundary. Most methods catch any exception, log it through GlobalSettings.Log and return a
 * sentinel: null, false or -1. Methods without a try/catch let the exception reach the caller. Two
 * methods instead project rows onto the small internal classes at the end of the namespace and
 * serialize them as a recordset string.
 */
using System;
using System.EnterpriseServices;
using System.Runtime.InteropServices;
using VelroVel.DTO;
using VelroVel.Service;
using VelroVel.ORM;
using VelroVel.DTO.BaseCollections;
using System.Linq;
using VelroVel.DTO.DtoForCom;
using VelroVel.DTO.EnumeratoriDTO;

namespace MitaVik
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("A6DDF19C-0EA3-4085-B3FD-03CDBB6800B4")]
    public class AnagraficaPromozioni : ServicedComponent,IAnagraficaPromozioni
    {
        
        /// <summary>
        /// Both services are built once per instance with the shared option manager identifier, and
        /// the public setters let a caller swap them. offertaPromozioneService serves only the
        /// lookup by article; promoService serves every other method.
        /// </summary>
        public OffertaPromozioneService offertaPromozioneService { get; set; } = new OffertaPromozioneService(ExtOptionManageridentifier.GetSingleOptionManagerIdentifier);
        public OffertaPromozioneDettaglioService promoService { get; set; } = new OffertaPromozioneDettaglioService(ExtOptionManageridentifier.GetSingleOptionManagerIdentifier);

        /// <summary>
        /// There is no try/catch here, so a service failure reaches the COM caller as an exception
        /// rather than as a null collection.
        /// </summary>
        public CollDTOTestataPromo GetPromozioniByIdArticolo(int idArticolo)
        {
            return offertaPromozioneService.GetByIdArticolo(idArticolo).Convert();
        }

        public CollDTOTipoPromozioni GetTipiPromo()
        {
            try
            {
                return promoService.GetTipiPromo().Convert();
            }
            catch (Exception ex)
            {
                // A failure is logged and becomes null, so callers must test for null and not only
                // for an empty collection.
                GlobalSettings.Log.Error(ex);
                return null;
            }
        }

        public string GetViewTipiPromo()
        {
            // Each promo type is flattened to a viewTipoPromo, so the recordset carries only the
            // id, cast to int from idTipoPromo, and the description text.
            var coll = promoService.GetTipiPromo().Select(x => new viewTipoPromo() { IdTipoPromo = (int)x.idTipoPromo, Tipo = x.Descrizione });
            return new ComSerializer<viewTipoPromo>().SerializeAsRecordset(coll);
        }

        public CollDTOTestataPromo GetElencoPromo()
        {
            try
            {
              
                return promoService.GetElencoPromo().Convert();
            }
            catch (Exception ex)
            {
                GlobalSettings.Log.Error(ex);
                return null;
            }
        }

        public DTOOffertaPromozione GetTestatapromo(int idTestata)
        {
            try
            {
                return promoService.GetTestatapromo(idTestata);
            }
            catch (Exception ex)
            {
                GlobalSettings.Log.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// On success the service's own return value is passed through. -1 is returned only after a
        /// logged exception, so callers should read -1 as failure.
        /// </summary>
        public int SetTestataPromo(DTOOffertaPromozione testata, int idTestata)
        {
            try
            {
                return promoService.SetTestataPromo(testata, idTestata);
            }
            catch (Exception ex)
            {
                GlobalSettings.Log.Error(ex);
                return -1;
            }
        }

        /// <summary>
        /// true means the service call finished without throwing; false means an exception was
        /// logged. SetDettaglioPromo, DeleteDettaglioPromo and SetValoreByNomeCampo follow the same
        /// convention.
        /// </summary>
        public bool EliminaPromo(int idtestata)
        {
            try
            {
                promoService.EliminaPromo(idtestata);
                return true;
            }
            catch (Exception ex)
            {
                GlobalSettings.Log.Error(ex);
                return false;
            }
        }

        public CollDTOStatoPromozioni getStatiPromo()
        {
            try
            {
                return promoService.getStatiPromo().Convert();
            }
            catch (Exception ex)
            {
                GlobalSettings.Log.Error(ex);
                return null;
            }
        }

        public DTOOffertaPromozioneDettaglio GetDettaglioById(int idTestata, string primaryHash)
        {
            try
            {
                return promoService.GetDettaglioById(idTestata, primaryHash);
            }
            catch (Exception ex)
            {
                GlobalSettings.Log.Error(ex);
            }
            // Reached only when the service threw, because a successful call returns from inside
            // the try.
            return null;
        }

        /// <summary>
        /// Like GetPanieri, GetDatiPaniere, getCampiVisibili, getCampiObbligatori and
        /// GetValoreByNomeCampo, this has no try/catch, so exceptions propagate to the COM caller.
        /// </summary>
        public string getView(int idtestata)
        {
            return promoService.getView(idtestata);
        }
        public ComCollstring GetPanieri(int idtestata, TipoPromo tipopromo)
        {
            var ret = new ComCollstring();
            // The list from GetPanieriCreati is placed in ListaOggetti so it can be returned as a
            // COM collection.
            ret.ListaOggetti = promoService.GetPanieriCreati(idtestata, tipopromo);
            return ret;
        }

        public ComCollDTODatiElaborazionePromo GetDettagli(int idTestata)
        {
            try
            {
                return promoService.GetDettagli(idTestata).Convert();
            }
            catch (Exception ex)
            {
                GlobalSettings.Log.Error(ex);
                return null;
            }
        }

        public DTOOffertaPromozioneDettaglio GetDatiPaniere(int idTestata, string codicePaniere, TipoPromo tipoPromo)
        {
            return promoService.GetDatiPaniere(idTestata, codicePaniere, tipoPromo);
        }

        public bool EsisteDettaglioIdentico(int idTestataPromo, string idDettaglioPromo, DTOOffertaPromozioneDettaglio dati)
        {
            try
            {
                return promoService.EsisteDettaglioIdentico(idTestataPromo, idDettaglioPromo, dati);
            }
            catch (Exception ex)
            {
                GlobalSettings.Log.Error(ex);
                // A logged failure also gives false, the same value as finding no identical
                // detail.
                return false;
            }
        }

        public DTOOffertaPromozioneDettaglio GetDettaglioByBarcode(int idTestataPromo, string Barcode)
        {
            try
            {
                return promoService.GetDettaglioByBarcode(idTestataPromo, Barcode);
            }
            catch (Exception ex)
            {
                GlobalSettings.Log.Error(ex);
                return null;
            }
        }

        public bool SetDettaglioPromo(int idTestataPromo, string idDettaglioPromo,
            DTOOffertaPromozioneDettaglio dati)
        {
            try
            {
                promoService.SetDettaglioPromo(idTestataPromo, idDettaglioPromo, dati);
                return true;
            }
            catch (Exception ex)
            {
                GlobalSettings.Log.Error(ex);
                return false;
            }
        }

        public bool DeleteDettaglioPromo(int idTestataPromo, string idDettaglioPromo)
        {
            try
            {
                promoService.DeleteDettaglioPromo(idTestataPromo, idDettaglioPromo);
                return true;
            }
            catch (Exception ex)
            {
                GlobalSettings.Log.Error(ex);
                return false;
            }
        }

        public ComCollDTOCampiObbligatoriPromo getCampiVisibili()
        {
            return promoService.getCampiVisibili().Convert();
        }

        public ComCollDTOCampiObbligatoriPromo getCampiObbligatori(TipoPromo tipoPromo)
        {
            return promoService.getCampiObbligatori(tipoPromo).Convert();
        }

        public string GetValoreByNomeCampo(DTOOffertaPromozioneDettaglio dati, DTOCampiObbligatoriPromo campo)
        {
            return promoService.GetValoreByNomeCampo(dati, campo);
        }

        public bool SetValoreByNomeCampo(DTOOffertaPromozioneDettaglio dati, DTOCampiObbligatoriPromo campo, string valore)
        {
            try
            {
                promoService.SetValoreByNomeCampo(dati, campo, valore);
                return true;
            }
            catch (Exception ex)
            {
                GlobalSettings.Log.Error(ex);
                return false;
            }
        }
        public string GetDettaglioQtaPerMagazzino(string idDettaglioPromo)
        {
            // Both services are created fresh on each call rather than taken from the instance
            // properties.
            var promoMag = new PromoQtaPerMagazzinoService(ExtOptionManageridentifier.GetSingleOptionManagerIdentifier);
            var magService = new MagazzinoService(ExtOptionManageridentifier.GetSingleOptionManagerIdentifier);
            // Quantity rows are filtered by detail id, then each row's warehouse is looked up by
            // idMagazzino, one GetById per row. If no warehouse is found, ?. leaves Magazzino null
            // while QuantitaScaricata still carries x.Quantita.
            var coll = promoMag.GetByCondition(x => x.idDettaglioPromo == idDettaglioPromo).Select(x=> new magazzinoQta() { Magazzino = magService.GetById(x.idMagazzino)?.Magazzino, QuantitaScaricata = x.Quantita });

            return new ComSerializer<magazzinoQta>().SerializeAsRecordset(coll);
        }

        public ComCollDTOChiaveBarcode ArticoliConPromoAttiveNelPeriodo(DateTime datainizio, DateTime datafine, int idMagazzino,
            string queryArticoli)
        {
            try
            {
                // ToList materializes the sequence inside the try, so errors raised while it is
                // enumerated are also caught and logged here.
                return new ComCollDTOChiaveBarcode() { ListaOggetti = promoService.GetProdottiConPromoAttiveNelPeriodo(datainizio, datafine,idMagazzino, queryArticoli).ToList() };
            }
            catch (Exception ex)
            {
                GlobalSettings.Log.Error(ex);
                return null;
            }
        }

        public bool IsDettaglioPresenteInAltrePromoAttive(DTOOffertaPromozioneDettaglio dati)
        {
            try
            {
               var testate = promoService.AltreTestateAttiveCheContengonoPromo(dati);
               // true only for a non-null sequence with at least one header. A null result, an
               // empty result and a logged failure all give false.
               return testate != null && testate.Any();
            }
            catch (Exception ex)
            {
                GlobalSettings.Log.Error(ex);
                return false;
            }
        }

        public CollDTOTestataPromo AltreTestateAttiveCheContengonoPromo(DTOOffertaPromozioneDettaglio dati)
        {
            try
            {
                var testate = promoService.AltreTestateAttiveCheContengonoPromo(dati);
                // ToList on a null sequence throws, which lands in the catch below and yields
                // null, the same as any other failure.
                return new CollDTOTestataPromo()
                    {ListaOggetti = testate.ToList()};
            }
            catch (Exception ex)
            {
                GlobalSettings.Log.Error(ex);
                return null;
            }
        }
    }

    /// <summary>
    /// One row of the recordset from GetDettaglioQtaPerMagazzino: the warehouse name, which may be
    /// null, and the quantity.
    /// </summary>
    internal class magazzinoQta
    {
        public string Magazzino { get; set; }
        public double QuantitaScaricata { get; set; }
    }

    /// <summary>
    /// One row of the recordset from GetViewTipiPromo: the numeric type id and its description.
    /// </summary>
    internal class viewTipoPromo
    {
        public int IdTipoPromo { get; set; }
        public string Tipo { get; set; }
    }
}
