// Stand-in for the Crystal Reports runtime's ReportDocument: only the members this program uses.
using System;

namespace CrystalDecisions.CrystalReports.Engine
{
    public class ReportDocument : IDisposable
    {
        public void Dispose()
        {
        }
    }
}
