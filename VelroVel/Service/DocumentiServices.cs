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

    public class FatturaService : BaseDALService
    {
        public FatturaService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        public string GetClientiDestinazioniCsv(List<int> idTestate) { throw new NotImplementedException("issue 6"); }

        public void GetEsposizioneCliente(int idCliente, out decimal totale, VelroVelModelContext context, out decimal totaleScadenze, out decimal totaleDDTNonFatturati)
        {
            throw new NotImplementedException("issue 6");
        }

        public bool IsFidoSuperato(int idCliente, decimal valoreDesiderato, int idTipoPagamento, int idCausale, out decimal totaleCrediti, out decimal totaleFido)
        {
            throw new NotImplementedException("issue 6");
        }
    }

    public class MovimentoMagazzinoService : BaseDALService
    {
        public MovimentoMagazzinoService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        public string GetClientiDestinazioniCsv(List<int> idTestate) { throw new NotImplementedException("issue 6"); }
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
