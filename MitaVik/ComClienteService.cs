/*
 * Gives COM callers a customer looked up by id, wrapped in a CDTOCliente.
 */
using System.Runtime.InteropServices;
using VelroVel.DTO.DtoForCom;
using VelroVel.Service;

namespace MitaVik {
    [ComVisible(true), ClassInterface(ClassInterfaceType.None), Guid("5D1B43AA-3AE9-4ABA-AAED-C9C71EAE9968")]
    public class ComClienteService : IComClienteService {
        ClienteService _service;
        /// <summary>
        /// Built on first read with the shared identifier unless a service was assigned earlier,
        /// then reused.
        /// </summary>
        public ClienteService Service { get => _service ?? (Service = new ClienteService(ExtOptionManageridentifier.GetSingleOptionManagerIdentifier)); set => _service = value; }

        public CDTOCliente GetById(int idCliente) {
            return new CDTOCliente { DTOCliente = this.Service.GetById(idCliente) };
        }
    }
}
