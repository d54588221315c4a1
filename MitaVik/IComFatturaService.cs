/*
 * IDispatch contract with a fixed IID. IsFidoSuperato returns a bool and also writes totaleCrediti
 * and totaleFido back through its ref arguments, alongside a CSV query by header ids and a client
 * exposure figure.
 */
using System.Runtime.InteropServices;
using VelroVel.DTO.BaseCollections;

namespace MitaVik
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("C235F8F5-6F08-408A-9C2E-ED9AFE3EE44D")]
    public interface IComFatturaService
    {
        bool IsFidoSuperato(int idCliente, int idCausale, double valoreDesiderato, int idTipoPagamento, ref double totaleCrediti, ref double totaleFido);
        string GetClientiDestinazioniCsv(ComCollInt idTestate);
        double GetEsposizioneCliente(int idCliente);
    }
}
