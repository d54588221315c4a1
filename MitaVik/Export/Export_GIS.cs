/*
 * Export engine for the GIS accounting format, used through IExportDocumenti and not visible to
 * COM. EsportaDocumenti reads the GIS settings and orders the requested invoice headers by
 * document date. It then hands the ordered ids to ExportGIS along with an output folder.
 * VerificaAnagrafiche checks that the lookup tables and options hold the accounting codes the
 * export relies on, and returns the problems as text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using VelroVel.DTO;
using VelroVel.ORM;
using VelroVel.Service;
using SqlFunctions = System.Data.Entity.SqlServer.SqlFunctions;

namespace MitaVik.Export
{
    [ComVisible(false)]
    public class Export_GIS : BaseDALService, IExportDocumenti
    {
        public Export_GIS(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        public bool EsportaDocumenti(List<int> idTestata, string outPath)
        {
            try
            {
                var optManager = new OptionManagerService(OptionManagerIdentifier);
                // The settings are read fresh on each call, and the back-office connection string
                // from GlobalSettings is given to the exporter as well.
                var esportatore = new ExportGIS.ExportGIS(optManager.CodiceDittaEsportazioneGamma.OptionValue,
                    optManager.SiglaGIS.OptionValue, optManager.CodiceMastroClientiGIS.OptionValue,
                    optManager.ContoRicavoDefaultGIS.OptionValue, GlobalSettings.ConnStringBackoffice.ConnectionString);
                // The folder gets a trailing backslash, so "Out" becomes "Out\", for the exporter
                // to use as a path prefix.
                if (!outPath.EndsWith("\\"))
                {
                    outPath += "\\";
                }
                List<int> idTestateOrdinate;
                using (var context = GetVelroVelModelContext(null))
                {
                    // Only ids present in tabTestateFatture survive, in DataDocumento order, and
                    // each matching row appears once however often its id was requested. The
                    // context is disposed before the export starts.
                    idTestateOrdinate = context.tabTestateFatture.Where(x => idTestata.Contains(x.IdTestata))
                        .OrderBy(x => x.DataDocumento).Select(x => x.IdTestata).ToList();
                }
                esportatore.Export(idTestateOrdinate, outPath);
                return true;
            }
            catch (Exception ex)
            {
                GlobalSettings.Log.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// Returns an empty string when every check passes; otherwise the messages are joined with
        /// CRLF. Exceptions are not caught here, and ExportDocumentiService returns their message
        /// instead.
        /// </summary>
        public string VerificaAnagrafiche()
        {
            var errori = new List<string>();
            using (var context = GlobalSettings.GetVelroVelModelContext(null))
            {
                // A code is rejected when SQL ISNUMERIC reports it as non-numeric or when it is
                // longer than two characters. "7" and "12" pass, while "123" and "A1" fail. The
                // next two checks apply the same rule with limits of 4 and 7.
                if (context.tabBollettari.Any(x => SqlFunctions.IsNumeric(x.CodiceContabilita) <= 0 || x.CodiceContabilita.Length > 2))
                {
                    errori.Add("tutti i bollettari devono avere il codice contabilità correttamente configurato ( un numero a 2 cifre)");
                }
                if (context.tabTipoPagamenti.Any(x => SqlFunctions.IsNumeric(x.CodiceContabilita) <= 0 || x.CodiceContabilita.Length > 4))
                {
                    errori.Add("tutti i tipi di pagamento iva devono avere il codice contabilità correttamente configurato ( un numero a 4 cifre)");
                }
                if (context.tabConti.Any(x => SqlFunctions.IsNumeric(x.CodiceContabilita) <= 0 || x.CodiceContabilita.Length > 7))
                {
                    errori.Add("tutti i conti devono avere il codice contabilità correttamente configurato ( un numero a 7 cifre)");
                }
                if (context.tabStati.Any(x => SqlFunctions.IsNumeric(x.CodiceContabilita) <= 0 || x.CodiceContabilita.Length > 4))
                {
                    errori.Add("tutte le nazioni  devono avere il codice contabilità correttamente configurato ( un numero a 4 cifre)");
                }
                // These last two table checks require only a non-empty value, with no numeric or
                // length test.
                if (context.tabCausali.Any(x => string.IsNullOrEmpty(x.CausaleEsterna)))
                {
                    errori.Add("tutte le causali devono avere la causale esterna configurata");
                }
                if (context.tabAliquoteIva.Any(x => string.IsNullOrEmpty(x.CodiceContabilita)))
                {
                    errori.Add("Tutte le aliquote iva devono avere il codice contabilità configurato");
                }
            }
            var optManager = new OptionManagerService(OptionManagerIdentifier);
            // The company code must be positive, while the mastro code and the default revenue
            // account need only be non-empty.
            if (optManager.CodiceDittaEsportazioneGamma.OptionValue <= 0)
            {
                errori.Add("E' necessario configurare il Codice Ditta");
            }
            if (string.IsNullOrEmpty(optManager.CodiceMastroClientiGIS.OptionValue))
            {
                errori.Add("è necessario configurare il Codice Mastro");
            }
            if (string.IsNullOrEmpty(optManager.ContoRicavoDefaultGIS.OptionValue))
            {
                errori.Add("E' necessario configurare il Conto Ricavo di Default");
            }
            if (errori.Any())
                return string.Join("\r\n", errori);
            return string.Empty;
        }
    }
}
