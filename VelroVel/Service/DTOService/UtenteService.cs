using System;
using VelroVel.DTO.EnumeratoriDTO;
using VelroVel.ORM;

namespace VelroVel.Service.DTOService
{
    public class UtenteService : BaseDALService
    {
        public UtenteService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        public string GetNomeUtente(int idUtente) { throw new NotImplementedException("issue 5"); }
    }

    public class PermessoService : BaseDALService
    {
        public PermessoService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        public bool PossiedePermesso(int idUtente, PermessiUtente permesso) { throw new NotImplementedException("issue 5"); }
    }

    public class ComandaService : BaseDALService
    {
        public ComandaService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        public int TrasformaComandaBancoAlTavolo(int idComanda, int idSala, int idTavolo, int idUtente) { throw new NotImplementedException("issue 5"); }
    }
}
