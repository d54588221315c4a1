using System.Collections.Generic;
using System.Linq;
using VelroVel.DTO;
using VelroVel.ORM;

namespace VelroVel.Service.Articolo
{
    public class StatoArticoloService : BaseService<DTOStatoArticolo, tabStatiArticolo, GenericContext>
    {
        public StatoArticoloService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier, new GenericContext())
        {
        }

        /// <summary>
        /// The messages of what is wrong with the state; empty when it is valid.
        /// </summary>
        public List<string> ValidaDTO(DTOStatoArticolo stato)
        {
            return OnValidation(stato).Select(x => x.ErrorMessage).ToList();
        }

        public void InsertOrUpdate(DTOStatoArticolo stato)
        {
            UpdateOrInsert(stato);
        }
    }
}
