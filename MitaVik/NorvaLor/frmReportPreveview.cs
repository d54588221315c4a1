/*
 * A form that fills itself with a Crystal viewer showing a given ReportDocument and comes to the
 * front when it loads.
 */
using System;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;

namespace NorvaLor {
    /// <summary>
    ///     Classe per la gestione del DisplayReport
    /// </summary>
    public class frmReportPreveview : Form {
        private CrystalDecisions.Windows.Forms.CrystalReportViewer crystalReportViewer1;

        public frmReportPreveview() {
            InitializeComponent();
            // The Load handler brings the form to the front.
            Load += FrmReportPreveview_Load;
        }

        private void FrmReportPreveview_Load(object sender, EventArgs e) {
            // Rimettiamo la form in primo piano
            BringToFront();
        }

        /// <summary>
        ///     Costruttore parametrico
        /// </summary>
        public frmReportPreveview(ReportDocument report)
            : this() {
            // The parameterless constructor has already run, so the viewer exists before its
            // report source is set.
            crystalReportViewer1.ReportSource = report;
            crystalReportViewer1.RefreshReport();
        }

        private void InitializeComponent() {
            crystalReportViewer1 = new CrystalDecisions.Windows.Forms.CrystalReportViewer();
            SuspendLayout();
            // 
            // crystalReportViewer1
            // 
            crystalReportViewer1.ActiveViewIndex = -1;
            crystalReportViewer1.BorderStyle = BorderStyle.FixedSingle;
            crystalReportViewer1.Cursor = Cursors.Default;
            crystalReportViewer1.Dock = DockStyle.Fill;
            crystalReportViewer1.Location = new System.Drawing.Point(0, 0);
            crystalReportViewer1.Name = "crystalReportViewer1";
            crystalReportViewer1.Size = new System.Drawing.Size(1008, 729);
            crystalReportViewer1.TabIndex = 0;
            // 
            // frmReportPreveview
            // 
            ClientSize = new System.Drawing.Size(1008, 729);
            Controls.Add(crystalReportViewer1);
            Name = "frmReportPreveview";
            ResumeLayout(false);
        }
    }
}
