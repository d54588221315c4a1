/*
 * Checks ComServiceWrapper's start-up state: with a back office it connects normally, without one
 * it starts offline and logs the lost connection, and options come from their rows or their
 * defaults.
 */
using System.IO;
using System.Linq;
using VelroVel.DTO;
using VelroVel.ORM;
using VelroVel.Service;
using Xunit;

namespace MitaVik.Tests
{
    public class StartTests
    {
        [SqliteFact]
        public void Inizializza_ConnectsToTheBackOffice()
        {
            using (var db = new TestDatabase())
            {
                Assert.True(db.Wrapper.IsInitialized);
                Assert.False(GlobalSettings.ModalitaOffline);
                // Checks for the same reference, not just an equal connection string.
                Assert.Same(db.PuntoCassa, GlobalSettings.ConnStringPuntoCassa);
                Assert.NotNull(db.Wrapper.OptionManager);
            }
        }

        [SqliteFact]
        public void Inizializza_WithoutBackOffice_IsOfflineAndLogsIt()
        {
            using (var db = new TestDatabase(creaBackOffice: false))
            {
                Assert.True(GlobalSettings.ModalitaOffline);
                Assert.Contains("la connessione al backoffice è stata persa", File.ReadAllText(db.LogFile));
            }
        }

        /// <summary>
        /// A plain Fact, since no database is involved.
        /// </summary>
        [Fact]
        public void IdUtente_BelowZeroClearsTheSharedUser()
        {
            var wrapper = new ComServiceWrapper();
            wrapper.IdUtente = 7;
            Assert.Equal(7, wrapper.OptionManagerIdentifier.IdUtente);
            // A negative id sets the shared identifier's user to null, while IdUtente itself still
            // returns -1.
            wrapper.IdUtente = -1;
            Assert.Null(wrapper.OptionManagerIdentifier.IdUtente);
            Assert.Equal(-1, wrapper.IdUtente);
        }

        [SqliteFact]
        public void OptionManager_ReadsTheRowOrTheDefault()
        {
            using (var db = new TestDatabase())
            {
                db.SetOption("CodiceDittaEsportazioneGamma", "42");
                var options = db.Wrapper.GetOptionManagerService();
                // The row's text "42" is converted to a number. SiglaGIS has no row and yields its
                // default.
                Assert.Equal(42, options.CodiceDittaEsportazioneGamma.OptionValue);
                Assert.Equal("", options.SiglaGIS.OptionValue);
            }
        }
    }
}
