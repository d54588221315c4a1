/*
 * IDispatch contract for reports. Each method takes a report name, database server credentials, a
 * where value and comma-separated margins. Printing also takes a printer name and copy count,
 * exporting takes a PDF path, and every method returns a bool.
 */
using System.Runtime.InteropServices;

namespace MitaVik
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IBribeRel
    {
        bool ShowReport(string report, string server, string username, string password, string database, string whereValue, string marginiCommaSeparated);
        bool PrintReport(string report, string server, string username, string password, string database, string whereValue, string marginiCommaSeparated,string printerName, int numCopie);
        bool ExportReport(string report, string server, string username, string password, string database, string whereValue, string marginiCommaSeparated, string pdfFullName);
    }
}
