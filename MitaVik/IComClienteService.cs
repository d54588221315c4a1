/*
 * IDispatch contract with a fixed IID that returns a CDTOCliente for a client id.
 */
using System.Runtime.InteropServices;
using VelroVel.DTO;
using VelroVel.DTO.DtoForCom;

namespace MitaVik
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("6E8C295C-4345-4B8C-A447-DC7DAC7903BD")]
    public interface IComClienteService
    {
        CDTOCliente GetById(int idCliente); 
    }
}
