/*
 * IDispatch contract for exporting documents by export type over a COM collection of header ids,
 * listing the export types, and running setting and master-data checks whose results come back as
 * strings.
 */
using System.Runtime.InteropServices;
using VelroVel.DTO;
using EnumeratoriDTO = VelroVel.DTO.EnumeratoriDTO;
using VelroVel.DTO.BaseCollections;

namespace MitaVik.Export
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IExportDocumentiService
    {
        bool EsportaDocumenti(EnumeratoriDTO.TipoExport tipoExport, ComCollInt idTestate);
        ComCollDTOTipoExport GetTipiExport();
        string ValidaImpostazioni();
        string ValidaAnagrafiche(EnumeratoriDTO.TipoExport tipoExport);
    }
}
