/*
 * IDispatch contract with a fixed IID that turns a COM collection of header ids into a CSV string.
 */
using System.Runtime.InteropServices;
using VelroVel.DTO.BaseCollections;

namespace MitaVik
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("965F3A99-FBAB-405A-A59B-CCC866BA60EB")]
    public interface IComMovimentoMagazzinoService
    {
        string GetClientiDestinazioniCsv(ComCollInt idTestate);
    }
}
