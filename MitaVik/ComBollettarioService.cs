/*
 * Gives COM callers document numbering data by passing a DTOSearchBollettario to a
 * BollettarioService.
 */
using System.Runtime.InteropServices;
using VelroVel.DTO;
using VelroVel.Service;

namespace MitaVik {

    /// <summary>
    /// Class to access the document numbering service (via com)
    /// </summary>
    [ComVisible(true), ClassInterface(ClassInterfaceType.None), Guid("8B3619AB-BF12-4B54-9721-F3978788E3D2")]
    public class ComBollettarioService : IComBollettarioService {
        BollettarioService _service;
        /// <summary>
        /// On the first get the service is built through the setter with the shared identifier,
        /// unless one was assigned before.
        /// </summary>
        public BollettarioService Service { get => _service ?? (Service = new BollettarioService(ExtOptionManageridentifier.GetSingleOptionManagerIdentifier)); set => _service = value; }

        public DTOBollettario GetBollettario(DTOSearchBollettario searcher) {
            return this.Service.GetBollettario(searcher);
        }
    }
}
