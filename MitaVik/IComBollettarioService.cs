/*
 * IDispatch contract with a fixed IID that returns a DTOBollettario matching a
 * DTOSearchBollettario.
 */
using System;
using System.Runtime.InteropServices;
using VelroVel.DTO;
using VelroVel.Service;

namespace MitaVik
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("C6D99492-3DD3-4933-A469-46269EA6AE9D")]
    public interface IComBollettarioService
    {
        DTOBollettario GetBollettario(DTOSearchBollettario searcher);
    }
}
