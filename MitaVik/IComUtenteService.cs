/*
 * IDispatch contract that returns a user name for a user id.
 */
using System.Runtime.InteropServices;

namespace MitaVik
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IComUtenteService
    {
        string GetNomeUtente(int idUtente);
    }
}
