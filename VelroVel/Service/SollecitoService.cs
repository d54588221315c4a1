using VelroVel.DTO;
using VelroVel.ORM;

namespace VelroVel.Service
{
    /// <summary>
    /// What a read of reminder headers includes.
    /// </summary>
    public class SollecitoContext
    {
        public bool IncludiDettagli { get; set; }
        public bool IncludiTestateFatture { get; set; }
        public bool IncludiTipoSollecito { get; set; }
        public SollecitoDettaglioContext SollecitoDettaglioContext { get; set; }
    }

    /// <summary>
    /// What a read of reminder details includes.
    /// </summary>
    public class SollecitoDettaglioContext
    {
        public bool IncludiPagamento { get; set; }
    }

    public class SollecitoService : BaseService<DTOSollecito, tabTestateSolleciti, SollecitoContext>
    {
        public SollecitoService(OptionManagerIdentifier optionManagerIdentifier, SollecitoContext context) : base(optionManagerIdentifier, context)
        {
        }
    }

    public class SollecitoDettaglioService : BaseService<DTOSollecitoDettaglio, tabDettaglioSolleciti, SollecitoDettaglioContext>
    {
        public SollecitoDettaglioService(OptionManagerIdentifier optionManagerIdentifier, SollecitoDettaglioContext context) : base(optionManagerIdentifier, context)
        {
        }
    }

    public class TipoSollecitoService : BaseService<DTOTipoSollecito, tabTipoSollecito, GenericContext>
    {
        public TipoSollecitoService(OptionManagerIdentifier optionManagerIdentifier, GenericContext context) : base(optionManagerIdentifier, context)
        {
        }
    }
}
