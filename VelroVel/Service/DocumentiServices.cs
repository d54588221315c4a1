using System;
using System.Collections.Generic;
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

    public class BollettarioService : BaseDALService
    {
        public BollettarioService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        public DTOBollettario GetBollettario(DTOSearchBollettario searcher) { throw new NotImplementedException("issue 5"); }
    }

    public class ClienteService : BaseDALService
    {
        public ClienteService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        public DTOCliente GetById(int idCliente) { throw new NotImplementedException("issue 5"); }
    }

    public class ColloService : BaseDALService
    {
        public ColloService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        public int? Insert(DTOCollo collo) { throw new NotImplementedException("issue 5"); }
        public DTOCollo GetById(int id) { throw new NotImplementedException("issue 5"); }
    }

    /// <summary>
    /// Lines of a parcel.
    /// </summary>
    public class ColloDettaglioService
    {
    }
}
