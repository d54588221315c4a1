/*
 * IDispatch entry point for COM clients. Inizializza takes backoffice and POS connection tokens, a
 * log file path and several settings, and IsInitialized is a read-write flag. The getters return
 * concrete service classes rather than their COM interfaces. IComServiceWrapperEvents is a
 * separate dispatch interface that delivers Step progress callbacks, and ComStepEvent mirrors the
 * Step signature on the .NET side.
 */
using System.Runtime.InteropServices;
using MitaVik.Anagrafiche;
using VelroVel.DTO;
using VelroVel.ORM;
using VelroVel.Service;
using MitaVik.Easypos.CDP;
using MitaVik.Easypos.Comanda;
using MitaVik.Export;

namespace MitaVik
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("2B6B27E3-054D-4A25-8B63-64E88EED2450")]
    public interface IComServiceWrapper
    {
        bool IsInitialized { get; set; }
        void Inizializza(DTOConnToken _connStringBackOffice, DTOConnToken _connStringPos, string logFile, int puntoCassa_RecuperaDistintabase, int giacenzaPerCodice, int printAliquotavenditaProdotti, string prefissoAliquotaIvaVendita, string postfissoAliquotaIvaVendita, string bollettarioForzato);
        ComBarcodePreprocessorService GetBarcodePreprocessor();
        MotorePromoPuntoCassa GetMotorePromoPuntoCassa();
        AnagraficaPromozioni GetAnagraficaPromozioni();
        SincronizzatorePromo GetSincronizzatorePromo();
        ComBarcodePesoStructService GetServizioBarcodeBilancia();
        ComBarcodePesoStructService GetServizioBarcodeBilanciaPCassa();
        ExportDocumentiService GetServizioExport();
        ComBollettarioService GetBollettarioService();
        ComComandaService GetComandaService();
        OptionManagerService GetOptionManagerService();
        BribeRel GetNewBribeRel();
        /// <summary>
        /// Read-only; COM clients can read this identifier but not set it.
        /// </summary>
        OptionManagerIdentifier OptionManagerIdentifier { get; }
        ComMovimentiCassettoService GetNewMovimentiCassettoService(bool isPuntoCassaDue);


        ComPermessoService GetPermessoService();
        ComUtenteService getUtenteService();
        ComFatturaService GetFatturaService();
        ComMovimentoMagazzinoService GetMovimentoMagazzinoService();
        ComColloService GetColloService();
        ComStatoArticoloService GetStatoArticoloService();
        void SincronizzaServizi();
        ComTipoSollecitoService GetTipoSollecitoService();
        ComSollecitoService GetSollecitoService();
        ComSollecitoDettaglioService GetSollecitoDettaglioService();
        ComClienteService GetClienteService();
        
        
        
    }

    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("77E38CC5-FFE8-4988-8485-ED09EB957449")]
    public interface IComServiceWrapperEvents
    {
        /// <summary>
        /// Fixing the dispatch id keeps late-bound sinks that invoke id 1 working even if the
        /// interface gains members.
        /// </summary>
        [DispId(1)]
        void Step(int numStep, int maxStep, string description);
    }

    /// <summary>
    /// Kept out of the type library; its parameters match Step, so an event of this type lines up
    /// with the sink method.
    /// </summary>
    [ComVisible(false)]
    public delegate void ComStepEvent(int numStep, int maxStep, string description);
}
