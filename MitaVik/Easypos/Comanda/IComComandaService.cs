/*
 * IDispatch contract with one operation that takes comanda, sala, tavolo and user ids and returns
 * an int.
 */
using System.Runtime.InteropServices;

namespace MitaVik.Easypos.Comanda
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IComComandaService
    {
        int TrasformaComandaBancoAlTavolo(int idComanda, int idSala, int idTavolo, int idUtente);
    }
}
