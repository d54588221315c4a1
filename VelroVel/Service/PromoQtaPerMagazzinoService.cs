/*
 * Two read services on the default context. The first returns the per-warehouse usage counters
 * that RegistraQuantita adds to, filtered by the caller's expression and ordered by warehouse. The
 * second loads a warehouse by key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using VelroVel.ORM;

namespace VelroVel.Service
{
    /// <summary>
    /// The quantities of the promotion details used per warehouse, on the back office.
    /// </summary>
    public class PromoQtaPerMagazzinoService : BaseDALService
    {
        public PromoQtaPerMagazzinoService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        /// <summary>
        /// The expression is translated to SQL, so it may use only members EF can translate.
        /// </summary>
        public IEnumerable<tabPromoQtaPerMagazzino> GetByCondition(Expression<Func<tabPromoQtaPerMagazzino, bool>> condizione)
        {
            using (var context = GetVelroVelModelContext())
                return context.tabPromoQtaPerMagazzino.Where(condizione).OrderBy(x => x.idMagazzino).ToList();
        }
    }

    public class MagazzinoService : BaseDALService
    {
        public MagazzinoService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        /// <summary>
        /// Find gives null for an unknown id.
        /// </summary>
        public tabMagazzini GetById(int idMagazzino)
        {
            using (var context = GetVelroVelModelContext())
                return context.tabMagazzini.Find(idMagazzino);
        }
    }
}
