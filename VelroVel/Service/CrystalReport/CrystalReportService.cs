using System;
using CrystalDecisions.CrystalReports.Engine;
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

        public void LoadReport(PrintReportParameter parametri, ReportDocument report) { throw new NotImplementedException("issue 8"); }
        public void PrintReportDirect(PrintReportParameter parametri) { throw new NotImplementedException("issue 8"); }
        public void ExportReportToPdf(PrintReportParameter parametri, string percorsoPdf) { throw new NotImplementedException("issue 8"); }
    }
}
