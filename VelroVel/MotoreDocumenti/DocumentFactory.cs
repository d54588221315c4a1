/*
 * Declares the line-service interface, a factory and the point-of-sale implementation, all working
 * on a context the caller owns. The factory returns ServiceDettagliDocumento for the given context
 * and option identifier. GetPromozioniAttive totals line quantities for each applied promotion
 * detail. RimuoviPromozioniByCondition undoes promotions on matching lines, gives their quantities
 * back through the promotion-detail service, and saves only when asked.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using VelroVel.DTO.EnumeratoriDTO;
using VelroVel.MotoreDocumenti.ServicesDettagli.Interfaces;
using VelroVel.MotorePromo.Services;
using VelroVel.ORM;
using VelroVel.Service;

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
            return new ServiceDettagliDocumento(context, optionManagerIdentifier);
        }
    }

    /// <summary>
    /// The lines (tabDettaglio) of the point-of-sale documents, through the caller's context.
    /// </summary>
    public class ServiceDettagliDocumento : IServiceDettagli
    {
        /// <summary>
        /// Owned by the caller; this class never disposes it.
        /// </summary>
        private readonly VelroVelModelContext _context;
        private readonly OptionManagerIdentifier _optionManagerIdentifier;

        public ServiceDettagliDocumento(VelroVelModelContext context, OptionManagerIdentifier optionManagerIdentifier)
        {
            _context = context;
            _optionManagerIdentifier = optionManagerIdentifier;
        }

        /// <summary>
        /// The promotions applied to the document's lines, with the quantity each covers.
        /// </summary>
        public IEnumerable<ConfrontoPromo> GetPromozioniAttive(int idTestata)
        {
            // Grouping runs in the query before ToList; .Value cannot meet null because of the
            // filter. Example: two lines on promotion 5, detail "A", with quantities 2 and 3 give
            // one ConfrontoPromo with QtaDettaglioPromo 5.
            return _context.tabDettaglio.Where(x => x.IdTestata == idTestata && x.idPromoAttivata != null)
                .GroupBy(x => new { x.idPromoAttivata, x.idDettaglioPromo })
                .Select(g => new { g.Key.idPromoAttivata, g.Key.idDettaglioPromo, Quantita = g.Sum(x => x.Quantita) }).ToList()
                .Select(x => new ConfrontoPromo { idTestataPromo = x.idPromoAttivata.Value, idDettaglioPromo = x.idDettaglioPromo, QtaDettaglioPromo = x.Quantita });
        }

        /// <summary>
        /// Takes the promotions off the lines that meet the condition, restoring their prices and
        /// giving back the quantities they used.
        /// </summary>
        public void RimuoviPromozioniByCondition(Expression<Func<tabDettaglio, bool>> condizione, bool salva)
        {
            var promoService = new OffertaPromozioneDettaglioService(_optionManagerIdentifier);
            // ToList loads the lines first, so they can be changed inside the loop.
            foreach (var riga in _context.tabDettaglio.Where(condizione).Where(x => x.idPromoAttivata != null).ToList())
            {
                // Single throws when the line's header is missing.
                var idMagazzino = _context.tabTestata.Where(x => x.IdTestata == riga.IdTestata).Select(x => x.idMagazzino).Single();
                // The negative quantity gives back what the line used: a line of quantity 3
                // registers -3 on its detail and warehouse.
                promoService.RegistraQuantita(riga.idDettaglioPromo, idMagazzino, -riga.Quantita);
                riga.Prezzo = riga.PrezzoListino;
                riga.idPromoAttivata = null;
                riga.idDettaglioPromo = null;
            }
            // With salva false the changes stay pending in the shared context for the caller to
            // save.
            if (salva)
                _context.SaveChanges();
        }
    }
}
