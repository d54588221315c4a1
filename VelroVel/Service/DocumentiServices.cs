using System;
using System.Collections.Generic;
using System.Linq;
using VelroVel.DTO;
using VelroVel.ORM;

namespace VelroVel.Service
{
    /// <summary>
    /// Insert of a DTO, giving its new id.
    /// </summary>
    public interface IService<T>
    {
        int? Insert(T dto);
    }

    /// <summary>
    /// The invoices of the back office and the credit of their customers.
    /// </summary>
    public class FatturaService : BaseDALService
    {
        public FatturaService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        public string GetClientiDestinazioniCsv(List<int> idTestate)
        {
            using (var context = GetVelroVelModelContext())
            {
                var ids = idTestate ?? new List<int>();
                var testate = context.tabTestateFatture.Where(x => ids.Contains(x.IdTestata)).OrderBy(x => x.IdTestata)
                    .Select(x => new TestataCliente { IdTestata = x.IdTestata, IdCliente = x.IdCliente, IdDestinazione = x.IdDestinazione }).ToList();
                return TestataCliente.Csv(context, testate);
            }
        }

        /// <summary>
        /// The customer's exposure: the open instalments of its invoices, the delivery notes not
        /// yet invoiced, and their sum.
        /// </summary>
        public void GetEsposizioneCliente(int idCliente, out decimal totale, VelroVelModelContext context, out decimal totaleScadenze, out decimal totaleDDTNonFatturati)
        {
            totaleScadenze = (decimal)(from s in context.tabScadenze
                                       join t in context.tabTestateFatture on s.IdTestata equals t.IdTestata
                                       where t.IdCliente == idCliente && !s.Pagata
                                       select (double?)s.Importo).Sum().GetValueOrDefault();
            totaleDDTNonFatturati = (decimal)context.tabTestateMovimentiMagazzino.Where(x => x.IdCliente == idCliente && x.IsDDT && !x.Fatturato)
                .Select(x => (double?)x.Totale).Sum().GetValueOrDefault();
            totale = totaleScadenze + totaleDDTNonFatturati;
        }

        /// <summary>
        /// Whether the customer's exposure plus the amount passes its credit limit (Fido); never
        /// for a customer with no limit. The amount adds with the sign of its causale's
        /// StatFatturato, and not at all when its payment type settles at once (SaldaScadenza).
        /// Gives the exposure and the limit (0 when none).
        /// </summary>
        public bool IsFidoSuperato(int idCliente, decimal valoreDesiderato, int idTipoPagamento, int idCausale, out decimal totaleCrediti, out decimal totaleFido)
        {
            using (var context = GetVelroVelModelContext())
            {
                GetEsposizioneCliente(idCliente, out totaleCrediti, context, out _, out _);
                var fido = context.tabClienti.Where(x => x.IdCLiente == idCliente).Select(x => x.Fido).FirstOrDefault();
                totaleFido = (decimal)fido.GetValueOrDefault();
                var segno = context.tabTipoPagamenti.Any(x => x.IdPagamento == idTipoPagamento && x.SaldaScadenza == true) ? 0
                    : Math.Sign(context.tabCausali.Where(x => x.IdCausale == idCausale).Select(x => x.StatFatturato).FirstOrDefault() ?? 1);
                return fido.HasValue && totaleCrediti + segno * valoreDesiderato > totaleFido;
            }
        }
    }

    public class MovimentoMagazzinoService : BaseDALService
    {
        public MovimentoMagazzinoService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        public string GetClientiDestinazioniCsv(List<int> idTestate)
        {
            using (var context = GetVelroVelModelContext())
            {
                var ids = idTestate ?? new List<int>();
                var testate = context.tabTestateMovimentiMagazzino.Where(x => ids.Contains(x.IdTestata)).OrderBy(x => x.IdTestata)
                    .Select(x => new TestataCliente { IdTestata = x.IdTestata, IdCliente = x.IdCliente, IdDestinazione = x.IdDestinazione }).ToList();
                return TestataCliente.Csv(context, testate);
            }
        }
    }

    /// <summary>
    /// A document header with its customer and delivery destination.
    /// </summary>
    internal class TestataCliente
    {
        public int IdTestata { get; set; }
        public int? IdCliente { get; set; }
        public int? IdDestinazione { get; set; }

        /// <summary>
        /// One line per header, after a header line: customer and destination (empty when none),
        /// separated by ';'.
        /// </summary>
        public static string Csv(VelroVelModelContext context, List<TestataCliente> testate)
        {
            var righe = new List<string> { "IdTestata;IdCliente;RagioneSociale;Indirizzo;CAP;Paese;Provincia;Destinazione;IndirizzoDestinazione;CAPDestinazione;PaeseDestinazione;ProvinciaDestinazione" };
            foreach (var testata in testate)
            {
                var cliente = context.tabClienti.FirstOrDefault(x => x.IdCLiente == testata.IdCliente) ?? new ExportGIS.tabClienti();
                var destinazione = context.tabDestinazioni.FirstOrDefault(x => x.IdDestinazione == testata.IdDestinazione) ?? new tabDestinazioni();
                righe.Add(string.Join(";", new object[] { testata.IdTestata, testata.IdCliente, cliente.RagioneSociale1, cliente.Indirizzo, cliente.CAP, cliente.Paese, cliente.Provincia,
                    destinazione.Descrizione, destinazione.Indirizzo, destinazione.CAP, destinazione.Paese, destinazione.Provincia }.Select(Campo)));
            }
            return string.Join("\r\n", righe) + "\r\n";
        }

        private static string Campo(object valore)
        {
            var testo = Convert.ToString(valore, System.Globalization.CultureInfo.InvariantCulture);
            return testo.IndexOfAny(new[] { ';', '"', '\r', '\n' }) < 0 ? testo : "\"" + testo.Replace("\"", "\"\"") + "\"";
        }
    }

    /// <summary>
    /// The receipt books (numbering series) of the back office.
    /// </summary>
    public class BollettarioService : BaseDALService
    {
        public BollettarioService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        /// <summary>
        /// The receipt book of the document kind in the year of the search, with its next number;
        /// with the legacy bollettarioForzato on ("1"), the forced book of the options, numbered by
        /// hand (next number 0). Null when there is none.
        /// </summary>
        public DTOBollettario GetBollettario(DTOSearchBollettario searcher)
        {
            using (var context = GetVelroVelModelContext())
            {
                if (GlobalSettings.BollettarioForzato == "1")
                {
                    var idForzato = new OptionManagerService(OptionManagerIdentifier).IdBollettarioForzato.OptionValue;
                    return context.tabBollettari.Where(x => x.ID == idForzato).ToList()
                        .Select(x => new DTOBollettario { ID = x.ID, Bollettario = x.Bollettario }).FirstOrDefault();
                }
                return (from n in context.tabNumeratori
                        join b in context.tabBollettari on n.IdBollettario equals b.ID
                        where n.TipoDocumento == searcher.TipoDocumento && n.Anno == searcher.Data.Year
                        select new DTOBollettario { ID = b.ID, Bollettario = b.Bollettario, ProssimoNumero = n.UltimoNumero + 1 }).FirstOrDefault();
            }
        }
    }

    public class ClienteService : BaseDALService
    {
        public ClienteService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        public DTOCliente GetById(int idCliente)
        {
            using (var context = GetVelroVelModelContext())
            {
                return context.tabClienti.Where(x => x.IdCLiente == idCliente).ToList().Select(x => new DTOCliente
                {
                    IdCliente = x.IdCLiente, RagioneSociale = x.RagioneSociale1, PartitaIva = x.PartitaIva, CodiceFiscale = x.CodiceFiscale,
                    Indirizzo = x.Indirizzo, CAP = x.CAP, Paese = x.Paese, Provincia = x.Provincia, Fido = x.Fido
                }).FirstOrDefault();
            }
        }
    }

    public class ColloService : BaseService<DTOCollo, tabColli, GenericContext>
    {
        public ColloService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier, new GenericContext())
        {
        }

        public int? Insert(DTOCollo collo)
        {
            collo.ID = 0;
            return UpdateOrInsert(collo);
        }
    }

    /// <summary>
    /// Lines of a parcel.
    /// </summary>
    public class ColloDettaglioService
    {
    }
}
