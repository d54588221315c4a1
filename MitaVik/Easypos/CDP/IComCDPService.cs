/*
 * IDispatch contract for ComCDPService. Every operation returns success as a bool and error text
 * through logResult, and Login supplies the guid that GetStatoAllCDP and SendComanda need.
 */
using System.Runtime.InteropServices;

namespace MitaVik.Easypos.CDP
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IComCDPService
    {
        bool Login(string guid, int idMagazzinoCorrente, out string logResult);
        bool SayHello(string guid, int idMagazzinoCorrente, out string logResult);
        bool GetStatoAllCDP(out string logResult);
        bool SendComanda(string destinationGuidCode, int idComanda, out string logResult);
        void Dispose();
    }
}
