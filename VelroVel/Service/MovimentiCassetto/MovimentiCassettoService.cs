using System;
using VelroVel.DTO;
using VelroVel.ORM;

namespace VelroVel.Service.MovimentiCassetto
{
    public class MovimentiCassettoService : BaseDALService, IService<DTOMovimentoCassetto>
    {
        public MovimentiCassettoService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        public int? Insert(DTOMovimentoCassetto dto) { throw new NotImplementedException("issue 5"); }
    }

    public class MovimentiCassettoServicePcassa : BaseDALService, IService<DTOMovimentoCassetto>
    {
        public MovimentiCassettoServicePcassa(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        public int? Insert(DTOMovimentoCassetto dto) { throw new NotImplementedException("issue 5"); }
        public DTOMovimentoCassetto GetById(int id) { throw new NotImplementedException("issue 5"); }
        public void Update(DTOMovimentoCassetto dto) { throw new NotImplementedException("issue 5"); }
    }
}
