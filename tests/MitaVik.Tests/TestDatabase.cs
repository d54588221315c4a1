using System;
using System.IO;
using System.Runtime.InteropServices;
using SqliteReplacement;
using VelroVel.ORM;
using Xunit;

namespace MitaVik.Tests
{
    /// <summary>
    /// A back-office and a point-of-sale SQLite database in a folder of their own, and a wrapper
    /// initialized on them as a COM client does.
    /// </summary>
    public sealed class TestDatabase : IDisposable
    {
        public TestDatabase(bool creaBackOffice = true, string bollettarioForzato = "0")
        {
            Folder = Path.Combine(Path.GetTempPath(), "mitavik-" + Guid.NewGuid().ToString("N"));
            BackOffice = new DTOConnToken { ServerName = Folder, DatabaseName = "backoffice" };
            PuntoCassa = new DTOConnToken { ServerName = Folder, DatabaseName = "puntocassa" };
            if (creaBackOffice)
                SqliteConnectionFactory.CreateDatabase(Folder, BackOffice.DatabaseName);
            SqliteConnectionFactory.CreateDatabase(Folder, PuntoCassa.DatabaseName);
            LogFile = Path.Combine(Folder, "log.txt");
            Wrapper = new ComServiceWrapper();
            Wrapper.Inizializza(BackOffice, PuntoCassa, LogFile, 0, 0, 0, "", "", bollettarioForzato);
        }

        public string Folder { get; }
        public DTOConnToken BackOffice { get; }
        public DTOConnToken PuntoCassa { get; }
        public string LogFile { get; }
        public ComServiceWrapper Wrapper { get; }

        /// <summary>
        /// Stores rows in the database of the token.
        /// </summary>
        public void Add<T>(DTOConnToken token, params T[] righe) where T : class
        {
            using (var context = GlobalSettings.GetVelroVelModelContext(token))
            {
                context.Set<T>().AddRange(righe);
                context.SaveChanges();
            }
        }

        public void SetOption(string nome, string valore)
        {
            Add(BackOffice, new ExportGIS.tabImpostazioni { idImpostazione = Math.Abs(nome.GetHashCode()), descrizione = nome, Valore = valore });
        }

        /// <summary>
        /// Removes the folder; a log line written meanwhile by a timer gets one more try.
        /// </summary>
        public void Dispose()
        {
            try
            {
                Directory.Delete(Folder, true);
            }
            catch (IOException)
            {
                System.Threading.Thread.Sleep(200);
                Directory.Delete(Folder, true);
            }
        }
    }

    /// <summary>
    /// A test that needs the SQLite replacement, whose native part is served for x86-64 only.
    /// </summary>
    public sealed class SqliteFactAttribute : FactAttribute
    {
        public SqliteFactAttribute()
        {
            if (RuntimeInformation.ProcessArchitecture != Architecture.X64)
                Skip = "SQLite.Interop.dll is served for x86-64 only, so the SQLite replacement can't run on " + RuntimeInformation.ProcessArchitecture;
        }
    }
}
