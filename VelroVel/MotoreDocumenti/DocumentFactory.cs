using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using VelroVel.DTO.EnumeratoriDTO;
using VelroVel.MotoreDocumenti.ServicesDettagli.Interfaces;
using VelroVel.MotorePromo.Services;
using VelroVel.ORM;

namespace VelroVel.MotoreDocumenti.ServicesDettagli.Interfaces
{
    /// <summary>
    /// The lines of the documents of one kind.
    /// </summary>
    public interface IServiceDettagli
    {
        IEnumerable<ConfrontoPromo> GetPromozioniAttive(int idTestata);
        void RimuoviPromozioniByCondition(Expression<Func<tabDettaglio, bool>> condizione, bool salva);
    }
}

namespace VelroVel.MotoreDocumenti.Factories
{
    public static class DocumentFactory
    {
        public static IServiceDettagli GetServiceDettagli(VelroVelModelContext context, TipoRigaDocumento tipoRiga, OptionManagerIdentifier optionManagerIdentifier)
        {
            throw new NotImplementedException("issue 4");
        }
    }
}
