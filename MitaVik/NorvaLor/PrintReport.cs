/*
 * Prints a Crystal report, exports it to PDF or shows a preview. Each call builds a
 * CrystalReportService with the given connection and this object's own identifier. A preview loads
 * a ReportDocument and shows it in a form that is not modal. The form and the document are
 * disposed when the form closes.
 */
using CrystalDecisions.CrystalReports.Engine;
using VelroVel.DTO;
using VelroVel.ORM;
using VelroVel.Service;
using VelroVel.Service.CrystalReport;

namespace NorvaLor {
    /// <summary>
    ///     Classe wrapper del servizio deputato alla stampa dei report con Crystal
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class PrintReport {
        /// <summary>
        /// Each PrintReport has its own new identifier instead of the shared one used by the COM
        /// services.
        /// </summary>
        OptionManagerIdentifier OptionManagerIdentifier { get; } = new OptionManagerIdentifier();

        public void StampaReport(DTOConnToken connection, PrintReportParameter parametri) {
            var service = new CrystalReportService(this.OptionManagerIdentifier, connection);
            service.PrintReportDirect(parametri);
        }

        public void EsportaReport(DTOConnToken connection, PrintReportParameter parametri, string pdfName) {
            var service = new CrystalReportService(this.OptionManagerIdentifier, connection);
            service.ExportReportToPdf(parametri, pdfName);
        }

        public void PreviewReport(DTOConnToken connection, PrintReportParameter parametri) {
            var service = new CrystalReportService(this.OptionManagerIdentifier, connection);
            // Once the form is shown, the form owns rpt and disposes it when it closes.
            var rpt = new ReportDocument();

            try {
                service.LoadReport(parametri, rpt);
                var singleInstanceForm = new frmReportPreveview(rpt);
                singleInstanceForm.Closed += (sender, e) => {
                    rpt.Dispose();
                    singleInstanceForm.Dispose();
                };
                // Show returns at once, so disposal is left to the Closed handler above.
                singleInstanceForm.Show();
            } catch {
                // A report that could not be loaded or shown is disposed here, since Closed never comes.
                rpt.Dispose();
                // A bare throw passes the original exception on with its stack trace.
                throw;
            }
        }
    }
}
