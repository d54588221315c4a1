// Stand-in for the Crystal Reports runtime's ReportDocument (a renderer, not available here):
// only the members this program uses. Export and print write a small real PDF that names the
// report, the database, the record selection formula, the margins and, on print, the copies.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using CrystalDecisions.Shared;

namespace CrystalDecisions.CrystalReports.Engine
{
    public class ReportDocument : IDisposable
    {
        private string _fileName;
        private string _database;

        public string RecordSelectionFormula { get; set; }

        public PrintOptions PrintOptions { get; } = new PrintOptions();

        public void Load(string fileName)
        {
            if (!File.Exists(fileName))
                throw new FileNotFoundException("Report not found", fileName);
            _fileName = fileName;
        }

        public void SetDatabaseLogon(string user, string password, string server, string database)
        {
            _database = server + "/" + database + " (" + user + ")";
        }

        /// <summary>
        /// Writes a PDF whatever formatType says, while the Crystal Reports runtime exports in the
        /// format it is asked for.
        /// </summary>
        public void ExportToDisk(ExportFormatType formatType, string fileName)
        {
            WritePdf(fileName, ToString());
        }

        /// <summary>
        /// "Prints" to the file named after the printer, in the system's temporary folder.
        /// </summary>
        public void PrintToPrinter(int nCopies, bool collated, int startPageN, int endPageN)
        {
            // Here collated and the page range are ignored and nothing reaches a printer, while
            // the runtime sends the requested pages to the named printer.
            WritePdf(Path.Combine(Path.GetTempPath(), PrintOptions.PrinterName + ".pdf"), ToString() + "\nCopies: " + nCopies);
        }

        public override string ToString()
        {
            var m = PrintOptions.PageMargins;
            return "Report: " + Path.GetFileName(_fileName) + "\nDatabase: " + _database + "\nSelection: " + RecordSelectionFormula
                + "\nMargins: " + m.leftMargin + " " + m.topMargin + " " + m.rightMargin + " " + m.bottomMargin;
        }

        /// <summary>
        /// This body is empty, while the runtime's Dispose releases the loaded report.
        /// </summary>
        public void Dispose()
        {
        }

        private static void WritePdf(string fileName, string text)
        {
            var content = new StringBuilder("BT /F1 12 Tf 50 800 Td 14 TL");
            foreach (var line in text.Split('\n'))
                content.Append(" (" + line.Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)") + ") '");
            content.Append(" ET");
            var objects = new List<string>
            {
                "<< /Type /Catalog /Pages 2 0 R >>",
                "<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
                "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Contents 4 0 R /Resources << /Font << /F1 5 0 R >> >> >>",
                "<< /Length " + content.Length + " >>\nstream\n" + content + "\nendstream",
                "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica >>"
            };
            var pdf = new StringBuilder("%PDF-1.4\n");
            var offsets = new List<int>();
            for (var i = 0; i < objects.Count; i++)
            {
                offsets.Add(pdf.Length);
                pdf.Append((i + 1) + " 0 obj\n" + objects[i] + "\nendobj\n");
            }
            var xref = pdf.Length;
            pdf.Append("xref\n0 " + (objects.Count + 1) + "\n0000000000 65535 f \n");
            foreach (var offset in offsets)
                pdf.Append(offset.ToString("D10") + " 00000 n \n");
            pdf.Append("trailer\n<< /Size " + (objects.Count + 1) + " /Root 1 0 R >>\nstartxref\n" + xref + "\n%%EOF\n");
            File.WriteAllText(fileName, pdf.ToString(), Encoding.GetEncoding("ISO-8859-1"));
        }
    }

    public class PrintOptions
    {
        public string PrinterName { get; set; }

        public PageMargins PageMargins { get; private set; }

        public void ApplyPageMargins(PageMargins margins)
        {
            PageMargins = margins;
        }
    }
}

namespace CrystalDecisions.Shared
{
    public enum ExportFormatType
    {
        PortableDocFormat
    }

    public struct PageMargins
    {
        public int leftMargin;
        public int topMargin;
        public int rightMargin;
        public int bottomMargin;

        public PageMargins(int leftMargin, int topMargin, int rightMargin, int bottomMargin)
        {
            this.leftMargin = leftMargin;
            this.topMargin = topMargin;
            this.rightMargin = rightMargin;
            this.bottomMargin = bottomMargin;
        }
    }
}
