/*
 * Gives COM callers the customer destination CSV for a set of warehouse movement header ids. Each
 * call builds a new MovimentoMagazzinoService.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;
using VelroVel.DTO;
using VelroVel.DTO.BaseCollections;
using VelroVel.Service;

namespace MitaVik {
    /// <summary>
    /// Servizio di accesso ai dati riguardanti tutto quello che è documento
    /// </summary>
    [ComVisible(true), ClassInterface(ClassInterfaceType.None), Guid("FD16C7C2-E09D-4815-A27B-CF634951E59A")]
    public class ComMovimentoMagazzinoService : IComMovimentoMagazzinoService {
        public string GetClientiDestinazioniCsv(ComCollInt idTestateCom) {
            // A null collection is passed on as a null id list.
            List<int> ids = idTestateCom != null ? idTestateCom.ListaOggetti : null;
            return new MovimentoMagazzinoService(ExtOptionManageridentifier.GetSingleOptionManagerIdentifier).GetClientiDestinazioniCsv(ids);
        }
    }
}
