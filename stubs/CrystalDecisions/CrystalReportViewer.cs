// Stand-in for the Crystal Reports WinForms viewer: a control that shows the report's text.
using System.Windows.Forms;

namespace CrystalDecisions.Windows.Forms
{
    public class CrystalReportViewer : Control
    {
        public object ReportSource { get; set; }

        public int ActiveViewIndex { get; set; }

        public BorderStyle BorderStyle { get; set; }

        public void RefreshReport()
        {
            Text = ReportSource?.ToString();
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, ForeColor, TextFormatFlags.WordBreak);
        }
    }
}
