/*
 * Maps reminder headers and their detail rows to DTOs through the shared base service, with
 * context objects deciding what extra data each read adds. A header read reuses the detail service
 * to load its rows, so the detail context rides inside the header context. Invoice fields, payment
 * descriptions and the reminder type are filled in by separate lookups on the same database
 * context that the base read uses.
 */
using System.Collections.Generic;
using System.Linq;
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
        /// <summary>
        /// When left null, details are read with a default context, so no payment description is
        /// added.
        /// </summary>
        public SollecitoDettaglioContext SollecitoDettaglioContext { get; set; }
    }

    /// <summary>
    /// What a read of reminder details includes.
    /// </summary>
    public class SollecitoDettaglioContext
    {
        public bool IncludiPagamento { get; set; }
    }

    /// <summary>
    /// Reminder headers; a read adds what the context includes: the details (read with the
    /// context's detail context), the dates and numbers of their invoices, the reminder type.
    /// </summary>
    public class SollecitoService : BaseService<DTOSollecito, tabTestateSolleciti, SollecitoContext>
    {
        public SollecitoService(OptionManagerIdentifier optionManagerIdentifier, SollecitoContext context) : base(optionManagerIdentifier, context)
        {
        }

        protected override DTOSollecito ToDto(VelroVelModelContext context, tabTestateSolleciti entity)
        {
            var dto = base.ToDto(context, entity);
            if (Context.IncludiDettagli)
            {
                // The null fallback gives IncludiPagamento false.
                dto.Dettagli = new SollecitoDettaglioService(OptionManagerIdentifier, Context.SollecitoDettaglioContext ?? new SollecitoDettaglioContext())
                    .GetByCondition(x => x.IDTestata == entity.ID);
                // IncludiTestateFatture is honoured only inside IncludiDettagli; when it is off,
                // the empty list makes the loop do nothing.
                foreach (var dettaglio in Context.IncludiTestateFatture ? dto.Dettagli : new List<DTOSollecitoDettaglio>())
                {
                    // Each detail's invoice is looked up by key; if none is found, both invoice
                    // fields stay null.
                    var fattura = context.tabTestateFatture.Find(dettaglio.IdTestataFattura);
                    dettaglio.NumeroFattura = fattura?.NumeroDocumento;
                    dettaglio.DataFattura = fattura?.DataDocumento;
                }
            }
            // The HasValue check keeps Find from receiving a null key; without a type id,
            // TipoSollecito is left unset.
            if (Context.IncludiTipoSollecito && entity.IdTipoSollecito.HasValue)
                dto.TipoSollecito = Mappatura.Converti<DTOTipoSollecito>(context.tabTipoSollecito.Find(entity.IdTipoSollecito.Value));
            return dto;
        }
    }

    /// <summary>
    /// Reminder details; with IncludiPagamento a read adds the description of the payment type.
    /// </summary>
    public class SollecitoDettaglioService : BaseService<DTOSollecitoDettaglio, tabDettaglioSolleciti, SollecitoDettaglioContext>
    {
        public SollecitoDettaglioService(OptionManagerIdentifier optionManagerIdentifier, SollecitoDettaglioContext context) : base(optionManagerIdentifier, context)
        {
        }

        protected override DTOSollecitoDettaglio ToDto(VelroVelModelContext context, tabDettaglioSolleciti entity)
        {
            var dto = base.ToDto(context, entity);
            if (Context.IncludiPagamento)
                dto.Pagamento = context.tabTipoPagamenti.Where(x => x.IdPagamento == entity.IdPagamento).Select(x => x.DescrizionePagamento).FirstOrDefault();
            return dto;
        }
    }

    /// <summary>
    /// Has no override, so reads return only the base mapping.
    /// </summary>
    public class TipoSollecitoService : BaseService<DTOTipoSollecito, tabTipoSollecito, GenericContext>
    {
        public TipoSollecitoService(OptionManagerIdentifier optionManagerIdentifier, GenericContext context) : base(optionManagerIdentifier, context)
        {
        }
    }
}
