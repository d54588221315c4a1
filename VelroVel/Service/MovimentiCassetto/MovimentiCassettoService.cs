using VelroVel.DTO;
using VelroVel.ORM;

namespace VelroVel.Service.MovimentiCassetto
{
    /// <summary>
    /// The cash-drawer movements of the back office.
    /// </summary>
    public class MovimentiCassettoService : BaseService<DTOMovimentoCassetto, tabMovimentiCassetto, GenericContext>, IService<DTOMovimentoCassetto>
    {
        public MovimentiCassettoService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier, new GenericContext())
        {
        }

        /// <summary>
        /// Stores the movement, as a new row when its ID is not above 0, and gives its ID.
        /// </summary>
        public int? Insert(DTOMovimentoCassetto dto)
        {
            return UpdateOrInsert(dto);
        }
    }

    /// <summary>
    /// The cash-drawer movements of the point of sale.
    /// </summary>
    public class MovimentiCassettoServicePcassa : MovimentiCassettoService
    {
        public MovimentiCassettoServicePcassa(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        protected override DTOConnToken ConnToken => GlobalSettings.ConnStringPuntoCassa;

        public void Update(DTOMovimentoCassetto dto)
        {
            UpdateOrInsert(dto);
        }
    }
}
