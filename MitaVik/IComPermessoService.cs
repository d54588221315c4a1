/*
 * IDispatch contract that answers whether a user id holds a given PermessiUtente value.
 */
using System.Runtime.InteropServices;
using VelroVel.DTO;
using EnumeratoriDTO = VelroVel.DTO.EnumeratoriDTO;

namespace MitaVik
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IComPermessoService
    {
        bool PossiedePermesso(int idUtente, EnumeratoriDTO.PermessiUtente idPermesso);
    }
}
