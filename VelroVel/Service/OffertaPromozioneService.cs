/*
 * Returns, through the default context, the promotion headers that list a given article among
 * their details, ordered by id and mapped to DTOs.
 */
using System.Collections.Generic;
using System.Linq;
using VelroVel.DTO;
using VelroVel.ORM;

namespace VelroVel.Service
{
    public class OffertaPromozioneService : BaseDALService
    {
        public OffertaPromozioneService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        /// <summary>
        /// The promotion headers holding the article.
        /// </summary>
        public IEnumerable<DTOOffertaPromozione> GetByIdArticolo(int idArticolo)
        {
            using (var context = GetVelroVelModelContext())
            {
                // The article test is a subquery, so a header with several matching details
                // appears only once; state and dates are not checked.
                return context.tabOffertePromozioni.Where(t => context.tabOffertePromozioniDettagli.Any(d => d.idTestata == t.idTestata && d.idArticolo == idArticolo))
                    .OrderBy(x => x.idTestata).ToList().Select(Mappatura.Converti<DTOOffertaPromozione>).ToList();
            }
        }
    }
}
