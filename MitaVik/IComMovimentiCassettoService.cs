/*
 * IDispatch contract with a fixed IID over DTOMovimentoCassetto: Insert returns an int, and
 * Sincronizza returns nothing.
 */
using System.Runtime.InteropServices;
using VelroVel.DTO;

namespace MitaVik
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("34C6B73A-EE80-45FE-8BD4-CE000D7567FE")]
    public interface IComMovimentiCassettoService
    {

        int Insert(DTOMovimentoCassetto DTO);
        void Sincronizza(DTOMovimentoCassetto DTO);
    }
}
