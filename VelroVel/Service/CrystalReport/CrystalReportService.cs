using System.IO;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using VelroVel.ORM;

namespace VelroVel.Service.CrystalReport
{
    /// <summary>
    /// What to print: the report file, its record selection formula, the four margins, the printer
    /// and the copies.
    /// </summary>
    public class PrintReportParameter
    {
        public string ReportName { get; set; }
        public string RecordSelectionFormula { get; set; }
        public double[] Margins { get; set; }
        public string PrinterName { get; set; }
        public int NumberOfCopies { get; set; }
    }

    public class CrystalReportService : BaseDALService
    {
        private readonly DTOConnToken _connToken;

        public CrystalReportService(OptionManagerIdentifier optionManagerIdentifier, DTOConnToken connToken) : base(optionManagerIdentifier)
        {
            _connToken = connToken;
        }

        /// <summary>
        /// Loads the report file from the report folder of the options, logs it on to the token's
        /// database, and sets its record selection formula and its four margins (left, top,
        /// right, bottom).
        /// </summary>
        public void LoadReport(PrintReportParameter parametri, ReportDocument report)
        {
            report.Load(Path.Combine(new OptionManagerService(OptionManagerIdentifier).PercorsoReport.OptionValue, parametri.ReportName));
            report.SetDatabaseLogon(_connToken.UserName, _connToken.Password, _connToken.ServerName, _connToken.DatabaseName);
            report.RecordSelectionFormula = parametri.RecordSelectionFormula;
            var m = parametri.Margins;
            report.PrintOptions.ApplyPageMargins(new PageMargins((int)m[0], (int)m[1], (int)m[2], (int)m[3]));
        }

        /// <summary>
        /// Prints the copies on the named printer.
        /// </summary>
        public void PrintReportDirect(PrintReportParameter parametri)
        {
            using (var report = new ReportDocument())
            {
                LoadReport(parametri, report);
                report.PrintOptions.PrinterName = parametri.PrinterName;
                report.PrintToPrinter(parametri.NumberOfCopies, false, 0, 0);
            }
        }

        public void ExportReportToPdf(PrintReportParameter parametri, string percorsoPdf)
        {
            using (var report = new ReportDocument())
            {
                LoadReport(parametri, report);
                report.ExportToDisk(ExportFormatType.PortableDocFormat, percorsoPdf);
            }
        }
    }
}
