/*
 * IDispatch contract with a fixed IID that takes a ComDTOCollo and returns a ComDTOCollo.
 */
using System.Runtime.InteropServices;
using VelroVel.DTO;

namespace MitaVik
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("8D2064C4-8960-4ADF-9D46-8673247B8CE8")]
    public interface IComColloService
    {
        ComDTOCollo InsertCollo(ComDTOCollo collo);
    }
}
