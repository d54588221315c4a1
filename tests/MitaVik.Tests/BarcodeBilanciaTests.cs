/*
 * Tests the scale-barcode structure service and its point-of-sale counterpart on a SQLite database
 * from TestDatabase, which is disposed at the end of each test. Each test builds its structures
 * with Struttura, which varies only the prefix and the description. The tests then check the add,
 * update, list, view and remove calls, how GetMatch reads a barcode against a structure, and how
 * SincronizzaServizi carries the back-office structures over to the point-of-sale service.
 */
using System.Linq;
using VelroVel.DTO;
using Xunit;

namespace MitaVik.Tests
{
    public class BarcodeBilanciaTests
    {
        /// <summary>
        /// idTipo 1 is the type the view names Peso. The start positions count from 1, as the
        /// GetMatch test traces.
        /// </summary>
        private static DTOBarcodePesoStruct Struttura(string prefisso) => new DTOBarcodePesoStruct
        {
            Descrizione = "Bilancia " + prefisso, Prefisso = prefisso, LunghezzaBarcode = 13, InizioCodice = 3, LunghezzaCodice = 5,
            InizioValore = 8, LunghezzaValore = 5, Decimali = 3, idTipo = 1
        };

        [SqliteFact]
        public void ScaleBarcodes_AddUpdateRemoveAndView()
        {
            using (var db = new TestDatabase())
            {
                var service = db.Wrapper.GetServizioBarcodeBilancia();
                var id = service.Add(Struttura("21"));
                var letto = service.GetById(id);
                letto.Descrizione = "Banco frutta";
                service.Update(letto);
                service.Add(Struttura("22"));

                // Two names and not three, so Update changed the first structure in place, and
                // GetAll keeps it ahead of the one added after it.
                Assert.Equal(new[] { "Banco frutta", "Bilancia 22" }, service.GetAll().ListaOggetti.Select(x => x.Descrizione).ToArray());
                Assert.Equal(new[] { "Peso", "Prezzo" }, service.GetTipiBcPeso().ListaOggetti.Select(x => x.Descrizione).ToArray());
                // GetView returns text in which a structure's fields appear as Name="value" pairs,
                // with the type given by its description rather than its id.
                Assert.Contains("Descrizione=\"Banco frutta\"", service.GetView());
                Assert.Contains("Tipo=\"Peso\"", service.GetView());

                service.Remove(letto);
                Assert.Single(service.GetAll().ListaOggetti);
            }
        }

        [SqliteFact]
        public void GetMatch_ReadsCodeAndWeight_OrGivesNullWhenNothingFits()
        {
            using (var db = new TestDatabase())
            {
                var service = db.Wrapper.GetServizioBarcodeBilancia();
                service.Add(Struttura("21"));

                // With prefix 21, characters 3 to 7 give the code 12345 and characters 8 to 12
                // give 01250, which with 3 decimals reads as 1.25.
                var match = service.GetMatch("2112345012508");
                Assert.Equal("12345", match.CodiceArticolo);
                Assert.Equal(1.25, match.Valore, 3);
                // Prefix 99 matches no structure, and the next code has only 11 characters instead
                // of the 13 set in LunghezzaBarcode, so both give null.
                Assert.Null(service.GetMatch("9912345012508"));
                Assert.Null(service.GetMatch("21123450125"));
            }
        }

        [SqliteFact]
        public void SincronizzaServizi_ReplacesThePointOfSaleStructures()
        {
            using (var db = new TestDatabase())
            {
                db.Wrapper.GetServizioBarcodeBilanciaPCassa().Add(Struttura("99"));
                db.Wrapper.GetServizioBarcodeBilancia().Add(Struttura("21"));

                // Copies the back-office structures to the point-of-sale service, which drops the
                // 99 structure that existed only on the point-of-sale side.
                db.Wrapper.SincronizzaServizi();

                var pcassa = db.Wrapper.GetServizioBarcodeBilanciaPCassa();
                Assert.Equal(new[] { "Bilancia 21" }, pcassa.GetAll().ListaOggetti.Select(x => x.Descrizione).ToArray());
                // The copied structure keeps its layout, so the point-of-sale side reads the same
                // code from the same barcode.
                Assert.Equal("12345", pcassa.GetMatch("2112345012508").CodiceArticolo);
            }
        }
    }
}
