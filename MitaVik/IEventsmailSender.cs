/*
 * IDispatch sink with one completion callback carrying a success flag, and SendComplete is a
 * delegate with the same signature.
 */
using System.Runtime.InteropServices;

namespace MitaVik
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IEventsmailSender
    {
        void SendCompleteEvent( bool success);
    }

    public delegate void SendComplete( bool success);
}
