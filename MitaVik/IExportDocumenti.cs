/*
 * Not COM-visible; exports a .NET list of header ids to an output path and checks master data,
 * returning a string.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;
using VelroVel.DTO;
using VelroVel.DTO.BaseCollections;
using VelroVel.ORM;

namespace MitaVik
{

    [ComVisible(false)]
    public interface IExportDocumenti
    {
        bool EsportaDocumenti(List<int> idTestata, string outPath);
        string VerificaAnagrafiche();
    }
}
