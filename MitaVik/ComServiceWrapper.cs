using System;
using System.Collections.Generic;
using System.EnterpriseServices;
using System.Runtime.InteropServices;
using VelroVel.DTO;
using VelroVel.DTO.EnumeratoriDTO;
using VelroVel.LogNet;
using VelroVel.ORM;
using VelroVel.Service;
using VelroVel.Service.Articolo;
using VelroVel.Service.CrystalReport;
using VelroVel.Service.Documento.BarcodeProcessor;
using VelroVel.Service.MovimentiCassetto;
using MitaVik.Easypos.Comanda;
using MitaVik.Core;

namespace MitaVik {
    /// <summary>
    ///     Class wrapper o otherwise known as "the great wrapperer"
    ///     here goes the explanation of this class of wrappers
    ///     This class is the entity we use to smoothly manage our comunication with
    ///     COM aware components like vbScript, vb6 c.
    ///     It's basically a COM object that returns us other COM objects.   tadààà
    ///     decorator pattern with a bit of factory ?
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("B6DE998C-126E-424A-99F5-33A15A619E14")]
    [ComSourceInterfaces(typeof(IComServiceWrapperEvents))]
    public class ComServiceWrapper : ServicedComponent, IComServiceWrapper
    {
        #region Fileds
        private static readonly object _lockObject = new object();
        private ComBollettarioService _bollettarioService;
        Due_UtenteCollector.ClsUtente utente = new Due_UtenteCollector.ClsUtente();

        #endregion Fileds




        /// <summary>
        /// Logger applicativo 
        /// </summary>
        public Logger Log { get; set; }

        /// <summary>
        /// Metodi di accesso ai parametri applicativi salvati in db
        /// </summary>
        public OptionManagerService OptionManager { get; set; }
        public int IdUtente
        {
            get
            {
                return utente.get_idUtente();
            }
            set
            {
                // A negative value clears the shared user id to null, while the legacy user object
                // still receives the raw value.
                if (value >= 0)
                {
                    ExtOptionManageridentifier.GetSingleOptionManagerIdentifier.IdUtente = value;
                }
                else
                {
                    ExtOptionManageridentifier.GetSingleOptionManagerIdentifier.IdUtente = null;
                }

                utente.set_idUtente(value);
            }
        }

        public event ComStepEvent Step;

        /// <summary>
        /// Inizializza le stringhe di connessione e i parametri del punto cassa
        /// </summary>
        /// <param name="_connStringBackOffice">Stringa di connessione al database di backoffice</param>
        /// <param name="_connStringPos">Stringa di connessione al database del punto cassa</param>
        /// <param name="logFile">Path al file di log</param>
        /// <param name="puntoCassa_RecuperaDistintabase">0=disattivo, 1=attivo ricerca per codice base, </param>
        /// <param name="giacenzaPerCodice">0=usa giacenza magazzino dell'articolo, 1=usa giacenza per codice</param>
        /// <param name="printAliquotavenditaProdotti">0=non stampa le aliquote IVA sul CF/Fattura, 1=stampa le aliquote IVA sul CF/Fattura</param>
        /// <param name="prefissoAliquotaIvaVendita">Simbolo che deve precedere le aliquote IVA sul CF/Fattura.</param>
        /// <param name="postfissoAliquotaIvaVendita">Simbolo che deve seguire le aliquote IVA sul CF/Fattura.</param>
        /// <param name="bollettarioForzato">0=gestione bollettari normale, 1=usa GetBollettarioForzato per le vendite e gestisce la numerazione a mano</param>
        public void Inizializza(DTOConnToken _connStringBackOffice, DTOConnToken _connStringPos, string logFile, int puntoCassa_RecuperaDistintabase,
            int giacenzaPerCodice, int printAliquotavenditaProdotti, string prefissoAliquotaIvaVendita,
            string postfissoAliquotaIvaVendita, string bollettarioForzato)
        {
            // The logger is created first so that failures in the steps below can be logged.
            GlobalSettings.Log = new Logger(logFile, true);

            // imposta i valori di setup statici nella classe GlobalSettings
            GlobalSettings.InizializzaLegacy(puntoCassa_RecuperaDistintabase,
                giacenzaPerCodice, printAliquotavenditaProdotti, prefissoAliquotaIvaVendita,
                postfissoAliquotaIvaVendita, bollettarioForzato);

            // These connection tokens are static and shared by every wrapper and sync in the
            // process.
            GlobalSettings.ConnStringBackoffice = _connStringBackOffice;
            GlobalSettings.ConnStringPuntoCassa = _connStringPos;


            //connesione a db dati per distinta
            _tester = new TestConnection();
            // The test runs once now, and the timer then repeats it.
            _tester.ExecuteTest();
            _tester.SetTimer();


            OptionManager = new OptionManagerService(ExtOptionManageridentifier.GetSingleOptionManagerIdentifier);

            // Clearing the static caches makes the next request rebuild the services with the new
            // settings.
            lock (_lockObject)
            {
                bcProcessorService = null;
                promoService = null;
            }
        }

        #region RideInitialization
        /// <summary>
        /// This cache is static, so every wrapper instance in the process shares one preprocessor.
        /// </summary>
        private static BarcodePreprocessorService bcProcessorService;
        public BarcodePreprocessorService _GetBarcodePreprocessor()
        {
            lock (_lockObject)
            {
                if (bcProcessorService == null)
                    bcProcessorService = new BarcodePreprocessorService(ExtOptionManageridentifier.GetSingleOptionManagerIdentifier);

                return bcProcessorService;
            }
        }

        /// <summary>
        /// index must be 0, 1 or 2: 0 is used by the promo engine, 1 by the promotion registry and
        /// 2 by the sync. Any other value throws IndexOutOfRangeException.
        /// </summary>
        public OffertaPromozioneDettaglioService GetPromoService(int index)
        {
            lock (_lockObject)
            {
                if (promoService == null)
                {
                    promoService = new OffertaPromozioneDettaglioService[3];
                    // Three separate instances keep the progress state of the engine, the registry
                    // and the sync apart. Every instance forwards its Step events through this
                    // wrapper.
                    for (var idx = 0; idx <= 2; idx++)
                    {
                        promoService[idx] = new OffertaPromozioneDettaglioService(ExtOptionManageridentifier.GetSingleOptionManagerIdentifier);
                        promoService[idx].Step += ServiceWrapper_Step;
                    }
                }
                return promoService[index];
            }
        }

        /// <summary>
        /// The service's progress is raised again as this object's COM event so that script clients
        /// can sink it.
        /// </summary>
        private void ServiceWrapper_Step(int numStep, int maxStep, string description) {
            Step?.Invoke(numStep, maxStep, description);
        }

        /// <summary>
        /// This array is static and shared by all instances, but the Step handlers point at the
        /// wrapper that first created it.
        /// </summary>
        private static OffertaPromozioneDettaglioService[] promoService;
        private MotorePromoPuntoCassa _motorePromoCassa;
        private MitaVik.Export.ExportDocumentiService exportdocumentiservice;
        #endregion //Inizializz
        public bool IsInitialized
        {
            get
            {
                return GlobalSettings.IsLegacyInitialized;
            }
            set
            {
                GlobalSettings.IsLegacyInitialized = value;
            }
        }


        /// <summary>
        /// Restituisce il BarcodePreprocessorService  permette di accedere al BarcodePreprocessor
        /// </summary>
        /// <returns></returns>
        public ComBarcodePreprocessorService GetBarcodePreprocessor() {
            // A new COM wrapper is made on each call, but all of them wrap the same shared
            // preprocessor. Each wrapper adds another handler to its events.
            return new ComBarcodePreprocessorService() {
                MyService = _GetBarcodePreprocessor()
            };
        }

        /// <summary>
        /// A new list is built on each access; add new synchronizers here so that
        /// SincronizzaServizi runs them.
        /// </summary>
        private List<Core.ISincronizzatoreDati> Sincronizzatori => new List<Core.ISincronizzatoreDati>() {
            new ComSyncBarcodePesoStruct()
        };

        /// <summary>
        /// restituisce il servizio di calcolo dei listini (Vendita e promozioni)
        /// </summary>
        /// <returns></returns>
        public MotorePromoPuntoCassa GetMotorePromoPuntoCassa() {
            // This is cached per wrapper without a lock and always uses promo service slot 0.
            if (_motorePromoCassa == null) {
                _motorePromoCassa = new MotorePromoPuntoCassa {
                    promoService = GetPromoService(0)
                };
            }
            return _motorePromoCassa;
        }

        /// <summary>
        /// Restituisce il servizio di importazioni Promozioni
        /// </summary>
        /// <returns></returns>
        public AnagraficaPromozioni GetAnagraficaPromozioni() {
            return new AnagraficaPromozioni {
                promoService = this.GetPromoService(1)
            };
        }

        /// <summary>
        /// Restituisce il servizio di Sincronizzazione con backoffice
        /// </summary>
        /// <returns></returns>
        public SincronizzatorePromo GetSincronizzatorePromo() {
            return new SincronizzatorePromo {
                promoService = this.GetPromoService(2)
            };
        }

        /// <summary>
        /// restituisce il servizio di accesso alle informazioni relative alla lettura dei barcode delle bilance
        /// </summary>
        /// <returns></returns>
        public ComBarcodePesoStructService GetServizioBarcodeBilancia() {
            return this._pesoBilanciaService ?? (this._pesoBilanciaService = new ComBarcodePesoStructService());
        }

        public Export.ExportDocumentiService GetServizioExport() {
            return this.exportdocumentiservice ?? (this.exportdocumentiservice = new Export.ExportDocumentiService());
        }

        /// <summary>
        /// restituisce il servizio di accesso alle informazioni relative alla lettura dei barcode delle bilance per punto cassa
        /// </summary>
        /// <returns></returns>
        public ComBarcodePesoStructService GetServizioBarcodeBilanciaPCassa() {
            // This is cached separately from the back-office instance because isPuntoCassa must be
            // true before the first use.
            return this._pesoBilanciaServicePCassa ?? (this._pesoBilanciaServicePCassa = new ComBarcodePesoStructService() {
                isPuntoCassa = true
            });
        }

        /// <summary>
        /// Permette di sincronizzare i dati sul pdc e sul bo
        /// </summary>
        public void SincronizzaServizi() {
            // The synchronizers run in list order, and the first exception stops the rest.
            foreach (var sinc in this.Sincronizzatori) {
                sinc.Sincronizza();
            }
        }

        /// <summary>
        /// Restituisce il servizio per la gestione del bollettario
        /// </summary>
        /// <returns></returns>
        public ComBollettarioService GetBollettarioService()
        {
            return _bollettarioService ?? (_bollettarioService = new ComBollettarioService());
        }
        ComComandaService _comandaService;

        private ComBarcodePesoStructService _pesoBilanciaService;
        private ComBarcodePesoStructService _pesoBilanciaServicePCassa;

        public ComComandaService GetComandaService() {
            return this._comandaService ?? (this._comandaService = new ComComandaService());
        }

        #region InzializzazioneParametriPuntioCassa

        /// <summary>
        /// accede al servizio di gestione delle opzioni applicative
        /// </summary>
        /// <returns></returns>
        public OptionManagerService GetOptionManagerService() {
            return this._optionManager ?? (this._optionManager = new OptionManagerService(ExtOptionManageridentifier.GetSingleOptionManagerIdentifier));
        }

        public BribeRel GetNewBribeRel()
        {
            return new BribeRel();
        }

        public OptionManagerIdentifier OptionManagerIdentifier => ExtOptionManageridentifier.GetSingleOptionManagerIdentifier;

        private TestConnection _tester;
        private OptionManagerService _optionManager;

        public ComMovimentiCassettoService GetNewMovimentiCassettoService(bool isPuntoCassaDue)
        {
            {
                // The choice of service decides which database is written, the point-of-sale one
                // or the back-office one.
                return isPuntoCassaDue
              ? new ComMovimentiCassettoService()
              {
                  Service = new MovimentiCassettoServicePcassa(ExtOptionManageridentifier.GetSingleOptionManagerIdentifier)
              }
              : new ComMovimentiCassettoService()
              {
                  Service = new MovimentiCassettoService(ExtOptionManageridentifier.GetSingleOptionManagerIdentifier)
              };
            }
        }

        #endregion

        /// <summary>
        /// This is static and lazily created without a lock, so it is shared by all wrapper
        /// instances.
        /// </summary>
        private static ComPermessoService permessoService;
        public ComPermessoService GetPermessoService()
        {
            if (permessoService == null)
            {
                permessoService = new ComPermessoService();
            }

            return permessoService;
        }

        public ComFatturaService GetFatturaService()
        {
            return new ComFatturaService();
        }

        public ComMovimentoMagazzinoService GetMovimentoMagazzinoService()
        {
            return new ComMovimentoMagazzinoService();
        }

        public ComUtenteService getUtenteService()
        {
            return new ComUtenteService();
        }

        public ComColloService GetColloService()
        {
            return new ComColloService();
        }

        public ComStatoArticoloService GetStatoArticoloService()
        {
            return new ComStatoArticoloService();
        }

        public Anagrafiche.ComTipoSollecitoService GetTipoSollecitoService()
        {
            return new Anagrafiche.ComTipoSollecitoService();
        }

        public ComSollecitoService GetSollecitoService()
        {
            return new ComSollecitoService();
        }

        public ComSollecitoDettaglioService GetSollecitoDettaglioService()
        {
            return new ComSollecitoDettaglioService();
        }

        public ComClienteService GetClienteService()
        {
            return new ComClienteService();
        }
    }
}
