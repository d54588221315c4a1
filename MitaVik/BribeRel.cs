/*
 * Lets COM callers preview, print or export a report. Each public method builds a connection token
 * and print parameters from plain string arguments and hands them to a new PrintReport. It returns
 * true once that call returns; exceptions are not caught and reach the caller.
 */
using System;
using NorvaLor;
using VelroVel.ORM;
using VelroVel.Service.CrystalReport;
using System.Runtime.InteropServices;

namespace MitaVik
{
    [ComVisible(true)] //Indicates that a type exposed to the COM API should be visible. The default is true.
    [ClassInterface(ClassInterfaceType.None)]
    //None Provides no class interface for a class. This is the recommended setting and the default setting for ClassInterfaceAttribute
    public class BribeRel : IBribeRel
    {
        private DTOConnToken MakeConnToken(string server, string username, string password, string dataBase)
        {
            return new DTOConnToken()
            {
                DatabaseName = dataBase,
                Password = password,
                UserName = username,
                ServerName = server
            };
        }

        /// <summary>
        /// The margin string is split on ';' into at most four values, and missing or unparsable
        /// pieces stay 0. For example, "1;2.5;x" gives {1, 2.5, 0, 0} under a culture that uses '.'
        /// as the decimal separator, since double.TryParse follows the current culture. Pieces
        /// beyond the fourth are ignored.
        /// </summary>
        private PrintReportParameter MakeReportParameter(string report, string printer, string where, string marginiCommaSeparated, int NumCopie)
        {
            var ret =  new PrintReportParameter()
            {
                NumberOfCopies = NumCopie,
                PrinterName = printer,
                ReportName = report,
                RecordSelectionFormula = where,

            };
           
            var piecesMargin = marginiCommaSeparated.Split(';');
            ret.Margins = new double[4];
            for (var i = 0; i < 4; i++)
            {
                if (piecesMargin.Length > i)
                {
                    var val = 0.0;
                    if (double.TryParse(piecesMargin[i],out val))
                    {
                        ret.Margins[i] = val;
                    }
                }
            }
            return ret;
        }

        public bool ShowReport(string report,  string server, string username, string password, string database, string whereValue, string marginiCommaSeparated)
        {
            // Preview passes an empty printer name and zero copies; those parameters only matter
            // when printing.
            new PrintReport().PreviewReport(MakeConnToken(server, username, password, database), MakeReportParameter(report, string.Empty, whereValue, marginiCommaSeparated, 0));
            return true;
        }


        public bool PrintReport(string report, string server, string username, string password, string database, string whereValue, string marginiCommaSeparated, string printerName, int numCopie)
        {
            // A copy count of 0 or less is raised to 1, so 0 prints one copy and 3 prints three.
            new PrintReport().StampaReport(MakeConnToken(server, username, password, database),MakeReportParameter(report,printerName,whereValue, marginiCommaSeparated, numCopie <= 0 ? 1 : numCopie));
            return true;
        }

        public bool ExportReport(string report, string server, string username, string password, string database, string whereValue, string marginiCommaSeparated, string pdfFullName)
        {
            // Export passes no printer and zero copies; pdfFullName is handed to EsportaReport as
            // the output file.
            new PrintReport().EsportaReport(MakeConnToken(server, username, password, database), MakeReportParameter(report, "", whereValue, marginiCommaSeparated,0), pdfFullName);
            return true;
        }
    }
}
