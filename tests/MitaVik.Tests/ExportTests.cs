using System.Linq;
using MitaVik;
using VelroVel.DTO.EnumeratoriDTO;
using Xunit;

namespace MitaVik.Tests
{
    public class ExportTests
    {
        [Fact]
        public void GetTipiExport_ListsEveryTypeWithItsDescription()
        {
            var tipi = new ComServiceWrapper().GetServizioExport().GetTipiExport().ListaOggetti;

            Assert.Equal(new[] { TipoExport.IlMioPrimoTipoDiEsportazioneCustomIgnoralo, TipoExport.ContabilitaTaltaliaGamma, TipoExport.ContabilitaGIS },
                tipi.Select(x => x.TipoExport).ToArray());
            Assert.Equal("Contabilità GIS", tipi.Last().Descrizione);
        }
    }
}
