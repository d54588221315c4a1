using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using VelroVel.ORM;

namespace VelroVel.Service
{
    public class PromoQtaPerMagazzinoService : BaseDALService
    {
        public PromoQtaPerMagazzinoService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        public IEnumerable<tabPromoQtaPerMagazzino> GetByCondition(Expression<Func<tabPromoQtaPerMagazzino, bool>> condizione)
        {
            throw new NotImplementedException("issue 4");
        }
    }

    public class MagazzinoService : BaseDALService
    {
        public MagazzinoService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        public tabMagazzini GetById(int idMagazzino)
        {
            throw new NotImplementedException("issue 4");
        }
    }
}
