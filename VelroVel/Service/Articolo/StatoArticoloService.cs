using System;
using System.Collections.Generic;
using VelroVel.DTO;
using VelroVel.ORM;

namespace VelroVel.Service.Articolo
{
    public class StatoArticoloService : BaseDALService
    {
        public StatoArticoloService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        public List<DTOStatoArticolo> GetAll() { throw new NotImplementedException("issue 5"); }
        public DTOStatoArticolo GetById(int id) { throw new NotImplementedException("issue 5"); }
        public List<string> ValidaDTO(DTOStatoArticolo stato) { throw new NotImplementedException("issue 5"); }
        public void InsertOrUpdate(DTOStatoArticolo stato) { throw new NotImplementedException("issue 5"); }
        public void Remove(int id) { throw new NotImplementedException("issue 5"); }
    }
}
