using System;
using System.Globalization;
using System.IO;
using System.Linq;
using ExportGIS;
using VelroVel.DTO.BaseCollections;
using VelroVel.DTO.EnumeratoriDTO;
using Xunit;

namespace MitaVik.Tests
{
    public class ExportTests
    {
        [Fact]
        public void GetTipiExport_ListsEveryTypeWithItsDescription()
        {
            // This is a plain Fact, since listing the types needs no database and the wrapper is
            // built without one.
            var tipi = new ComServiceWrapper().GetServizioExport().GetTipiExport().ListaOggetti;

            Assert.Equal(new[] { TipoExport.IlMioPrimoTipoDiEsportazioneCustomIgnoralo, TipoExport.ContabilitaTaltaliaGamma, TipoExport.ContabilitaGIS },
                tipi.Select(x => x.TipoExport).ToArray());
            Assert.Equal("Contabilità GIS", tipi.Last().Descrizione);
        }

        [SqliteFact]
        public void ValidaImpostazioni_CreatesTheFolderAndReportsAnUnsetType()
        {
            using (var db = new TestDatabase())
            {
                var cartella = Path.Combine(db.Folder, "export");
                // The folder does not exist yet. ValidaImpostazioni creates it even while it
                // reports the missing type.
                db.SetOption("ContabilitaGamma_PercorsoDati", cartella);

                Assert.Equal("Non è stato configurato il tipo di esportazione da usare", db.Wrapper.GetServizioExport().ValidaImpostazioni());
                Assert.True(Directory.Exists(cartella));

                db.SetOption("TipoEsportazioneversoGestionaleEsterno", "ContabilitaTaltaliaGamma");
                // The type option holds the enum member's name. Once it is set, an empty string
                // means no problem was found.
                Assert.Equal("", db.Wrapper.GetServizioExport().ValidaImpostazioni());
            }
        }

        [SqliteFact]
        public void EsportaDocumenti_Gamma_WritesTheInvoicesOldestFirst()
        {
            using (var db = new TestDatabase())
            {
                var cartella = Path.Combine(db.Folder, "export");
                Directory.CreateDirectory(cartella);
                db.SetOption("ContabilitaGamma_PercorsoDati", cartella);
                // This becomes the second field of each T record, zero-padded to six digits as
                // 000007.
                db.SetOption("CodiceDittaEsportazioneGamma", "7");
                // Account 2 receives the stamp duty, which is why invoice 12's 2.00 goes to
                // 5801002, while every line with idConto 1 goes to 5801001.
                db.SetOption("Opzioni_idVoceDiConto_SpeseBollo", "2");
                // Each code is written through its CodiceContabilita and zero-padded: bollettario
                // A becomes 03, the state Italia becomes 0086 and payment 2 becomes 0012.
                db.Add(db.BackOffice, new tabBollettari { ID = 1, Bollettario = "A", CodiceContabilita = "3" });
                db.Add(db.BackOffice, new tabStati { Descrizione = "Italia", CodiceContabilita = "86" });
                db.Add(db.BackOffice, new tabTipoPagamenti { IdPagamento = 2, CodiceContabilita = "12" });
                db.Add(db.BackOffice, new tabAliquoteIva { Codice = "22", AliquotaIva = 22, CodiceContabilita = "22" }, new tabAliquoteIva { Codice = "4", AliquotaIva = 4, CodiceContabilita = "4" }, new tabAliquoteIva { Codice = "15", AliquotaIva = 0, CodiceContabilita = "15" });
                db.Add(db.BackOffice, new tabConti { CodiceContabilita = "5801001" }, new tabConti { CodiceContabilita = "5801002" });
                db.Add(db.BackOffice, new tabClienti { RagioneSociale1 = "Rossi", IdStato = 1 });
                db.Add(db.BackOffice,
                    new tabTestateFatture { IdCliente = 1, Bollettario = "A", NumeroDocumento = 12, DataDocumento = new DateTime(2026, 5, 3), IdPagamento = 2, TotIvato = 230.51, SpeseBollo = 2, CodiceIvaSpeseBollo = "15" },
                    new tabTestateFatture { IdCliente = 1, Bollettario = "A", NumeroDocumento = 11, DataDocumento = new DateTime(2026, 5, 2), IdPagamento = 2, TotIvato = 104 });
                // Without IsPrioritaPrezziNettoIva the amount includes VAT and is split: 122 at
                // 22% gives 100 + 22, and 104 at 4% gives 100 + 4. With the flag the amount is
                // net, so the two 1.03 lines add 2.06 taxable at 22%, and invoice 2's 100 adds 4
                // tax.
                db.Add(db.BackOffice,
                    new tabDettaglioFatture { IdTestata = 1, CodiceIva = "22", TotaleNettoSconto = 122, idConto = 1 },
                    new tabDettaglioFatture { IdTestata = 1, CodiceIva = "4", TotaleNettoSconto = 104, idConto = 1 },
                    new tabDettaglioFatture { IdTestata = 1, CodiceIva = "22", TotaleNettoSconto = 1.03, idConto = 1, IsPrioritaPrezziNettoIva = true },
                    new tabDettaglioFatture { IdTestata = 1, CodiceIva = "22", TotaleNettoSconto = 1.03, idConto = 1, IsPrioritaPrezziNettoIva = true },
                    new tabDettaglioFatture { IdTestata = 2, CodiceIva = "4", TotaleNettoSconto = 100, idConto = 1, IsPrioritaPrezziNettoIva = true });

                // The ids passed are invoice header ids.
                Assert.True(db.Wrapper.GetServizioExport().EsportaDocumenti(TipoExport.ContabilitaTaltaliaGamma, new ComCollInt { ListaOggetti = { 1, 2 } }));

                // The export is written as a single file in the configured folder, with a name
                // that matches Export_*_0.txt.
                var file = Directory.GetFiles(cartella, "Export_*_0.txt").Single();
                // Invoice 11, the earlier one, comes first although the ids were passed as 1, 2.
                // Invoice 12's 22% record is 100 + 2.06 = 102.06, with tax 22 + 0.4532 rounded to
                // 22.45; rounding each 1.03 line's 0.2266 to 0.23 would give 22.46 instead. Its
                // stamp duty adds I;015;2.00;0.00. The C records total the taxable amounts by
                // account: 100 + 100 + 2.06 = 202.06 on 5801001.
                Assert.Equal(new[]
                {
                    "T;000007;03;11;20260502;1;0086;0012;104.00;",
                    "I;004;100.00;4.00;",
                    "C;5801001;100.00;",
                    "T;000007;03;12;20260503;1;0086;0012;230.51;",
                    "I;022;102.06;22.45;",
                    "I;004;100.00;4.00;",
                    "I;015;2.00;0.00;",
                    "C;5801001;202.06;",
                    "C;5801002;2.00;"
                }, File.ReadAllLines(file));
                // Each invoice's I records add up to its T total.
                foreach (var fattura in string.Join("\n", File.ReadAllLines(file)).Split(new[] { "T;" }, StringSplitOptions.RemoveEmptyEntries))
                {
                    var record = fattura.Split('\n').Select(x => x.Split(';')).ToList();
                    Assert.Equal(double.Parse(record[0][7], CultureInfo.InvariantCulture), record.Where(x => x[0] == "I").Sum(x => double.Parse(x[2], CultureInfo.InvariantCulture) + double.Parse(x[3], CultureInfo.InvariantCulture)), 2);
                }
            }
        }

        [SqliteFact]
        public void EsportaDocumenti_PlaceholderTypeExportsNothing()
        {
            using (var db = new TestDatabase())
            {
                // The placeholder type exports nothing, so EsportaDocumenti returns false, and
                // ValidaAnagrafiche gives null rather than a message.
                Assert.False(db.Wrapper.GetServizioExport().EsportaDocumenti(TipoExport.IlMioPrimoTipoDiEsportazioneCustomIgnoralo, new ComCollInt { ListaOggetti = { 1 } }));
                Assert.Null(db.Wrapper.GetServizioExport().ValidaAnagrafiche(TipoExport.IlMioPrimoTipoDiEsportazioneCustomIgnoralo));
            }
        }

        [SqliteFact]
        public void ValidaAnagrafiche_AnErrorIsItsMessage()
        {
            using (var db = new TestDatabase(creaBackOffice: false))
            {
                // With no back-office database the master-data check cannot run, and the failure
                // comes back as a non-empty text instead of an exception.
                Assert.NotEmpty(db.Wrapper.GetServizioExport().ValidaAnagrafiche(TipoExport.ContabilitaTaltaliaGamma));
            }
        }
    }
}
