/*
 * COM entry point for exporting documents to an external accounting system. It lists the export
 * types and checks the configuration. It also picks an export engine by type and runs either its
 * export or its registry checks. Settings come from an OptionManagerService created with the
 * instance, and every engine writes to the ContabilitaGamma_PercorsoDati folder.
 */
using System;
using System.Collections.Generic;
using System.EnterpriseServices;
using System.Linq;
using System.Runtime.InteropServices;
using VelroVel.DTO;
using VelroVel.DTO.BaseCollections;
using VelroVel.DTO.EnumeratoriDTO;
using VelroVel.ORM;
using VelroVel.Service;

namespace MitaVik.Export
{
    [ComVisible(true)] //Indicates that a type exposed to the COM API should be visible. The default is true.
    [ClassInterface(ClassInterfaceType.None)]
    //None Provides no class interface for a class. This is the recommended setting and the default setting for ClassInterfaceAttribute
    public class ExportDocumentiService : ServicedComponent,IExportDocumentiService
    {
        private OptionManagerService OptManager = new OptionManagerService(ExtOptionManageridentifier.GetSingleOptionManagerIdentifier);

        /// <summary>
        /// Lists every TipoExport value, the placeholder included, each paired with the text from
        /// GetDescription.
        /// </summary>
        public ComCollDTOTipoExport GetTipiExport()
        {
            var elencoTipiExport = new List<DTOTipoExport>();
            foreach (TipoExport tipoExport in Enum.GetValues(typeof(TipoExport)))
            {
                elencoTipiExport.Add(new DTOTipoExport() { TipoExport = tipoExport,Descrizione = tipoExport.GetDescription()});
            }
            var ret = new ComCollDTOTipoExport();
            ret.ListaOggetti = elencoTipiExport;
            return ret;
        }

        /// <summary>
        /// An empty string means the settings are usable; otherwise the error messages are joined
        /// with CRLF. Leaving the export type on the placeholder value counts as not configured.
        /// </summary>
        public string ValidaImpostazioni()
        {
            var erroriConfigurazione = new List<string>();
            if (OptManager.TipoEsportazioneversoGestionaleEsterno.OptionValue ==
                TipoExport.IlMioPrimoTipoDiEsportazioneCustomIgnoralo)
            {
                erroriConfigurazione.Add(
                    "Non è stato configurato il tipo di esportazione da usare");
            }
            // A missing folder is created first. A failure here, such as an empty path, is only
            // logged, and the second Exists check turns it into a configuration error.
            if (!System.IO.Directory.Exists(OptManager.ContabilitaGamma_PercorsoDati.OptionValue))
            {
                try
                {
                    System.IO.Directory.CreateDirectory(OptManager.ContabilitaGamma_PercorsoDati.OptionValue);
                }
                catch (Exception ex)
                {
                    GlobalSettings.Log.Error(ex);
                }
            }
            if (!System.IO.Directory.Exists(OptManager.ContabilitaGamma_PercorsoDati.OptionValue))
            {
                erroriConfigurazione.Add(
                    "Non è stata configurata la cartella in cui salvare le esportazioni");

            }
            
            if (erroriConfigurazione.Any())
                return string.Join("\r\n", erroriConfigurazione);
            return string.Empty;
        }

        /// <summary>
        /// The placeholder type maps to no engine. Any enum value without a case throws
        /// NotImplementedException, which both callers catch.
        /// </summary>
        private IExportDocumenti GetMotoreExport(TipoExport tipo)
        {
            switch (tipo)
            {
                case TipoExport.IlMioPrimoTipoDiEsportazioneCustomIgnoralo:
                    return null;
                case TipoExport.ContabilitaTaltaliaGamma:
                    return new ExportTaltaliaGamma(ExtOptionManageridentifier.GetSingleOptionManagerIdentifier);
                case TipoExport.ContabilitaGIS:
                    return new Export_GIS(ExtOptionManageridentifier.GetSingleOptionManagerIdentifier);
                default:
                    throw new NotImplementedException("Deve essere implementato un motore di esportazione per il tipo report");
            }
        }

        public bool EsportaDocumenti(TipoExport tipoExport, ComCollInt idTestate)
        {
            try
            {
                // With no engine, ?. yields null and ?? turns it into false; otherwise the
                // engine's own result is returned. The ids are passed as the list in ListaOggetti.
                return  GetMotoreExport(tipoExport)?.EsportaDocumenti(idTestate.ListaOggetti,
                    OptManager.ContabilitaGamma_PercorsoDati.OptionValue) ?? false;
            }
            catch (Exception ex)
            {
                GlobalSettings.Log.Error(ex);
            }
            return false;
        }

        public string ValidaAnagrafiche(TipoExport tipoExport)
        {
            try
            {
                // The placeholder type gives null here, which callers treat as no message; an
                // exception gives its message.
                return    GetMotoreExport(tipoExport)?.VerificaAnagrafiche();
            }
            catch (Exception ex)
            {
                GlobalSettings.Log.Error(ex);
                return ex.Message;
            }
        }

        
    }
}
