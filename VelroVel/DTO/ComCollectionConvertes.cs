/*
 * Builds the COM collections from query results. Each Convert enumerates its input once with
 * ToList, so a deferred query runs at call time. The sollecito converters wrap each DTO in its
 * CDTO holder; the promotion converters copy the DTO references as they are. Validation results
 * become the list of their error messages.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace VelroVel.DTO.BaseCollections
{
    /// <summary>
    /// Turns service results into the COM collections.
    /// </summary>
    public static class ComCollectionConvertes
    {
        /// <summary>
        /// Not an extension method, unlike the other overloads, so it must be called as
        /// ComCollectionConvertes.Convert(lista).
        /// </summary>
        public static ComCollCDTOTipoSollecito Convert(IEnumerable<DTOTipoSollecito> lista)
        {
            // Each wrapper refers to the same DTO instance, so edits through the wrapper change
            // the source object.
            return new ComCollCDTOTipoSollecito { ListaOggetti = lista.Select(x => new CDTOTipoSollecito { DTOTipoSollecito = x }).ToList() };
        }

        public static ComCollCDTOSollecitoDettaglio Convert(this IEnumerable<DTOSollecitoDettaglio> lista)
        {
            return new ComCollCDTOSollecitoDettaglio { ListaOggetti = lista.Select(x => new CDTOSollecitoDettaglio { DTOSollecitoDettaglio = x }).ToList() };
        }

        public static CollDTOTestataPromo Convert(this IEnumerable<DTOOffertaPromozione> lista)
        {
            // ToList makes a new list, so later changes to the source sequence don't show here,
            // but changes to the DTO objects do.
            return new CollDTOTestataPromo { ListaOggetti = lista.ToList() };
        }

        public static CollDTOTipoPromozioni Convert(this IEnumerable<DTOTipoPromozioni> lista)
        {
            return new CollDTOTipoPromozioni { ListaOggetti = lista.ToList() };
        }

        public static CollDTOStatoPromozioni Convert(this IEnumerable<DTOStatoPromozioni> lista)
        {
            return new CollDTOStatoPromozioni { ListaOggetti = lista.ToList() };
        }

        public static ComCollDTODatiElaborazionePromo Convert(this IEnumerable<DTOOffertaPromozioneDettaglio> lista)
        {
            return new ComCollDTODatiElaborazionePromo { ListaOggetti = lista.ToList() };
        }

        public static ComCollDTOCampiObbligatoriPromo Convert(this IEnumerable<DTOCampiObbligatoriPromo> lista)
        {
            return new ComCollDTOCampiObbligatoriPromo { ListaOggetti = lista.ToList() };
        }
    }

    /// <summary>
    /// Turns the failed validation rules into the COM list of their messages.
    /// </summary>
    public static class BaseComCollectionStringConverters
    {
        /// <summary>
        /// Messages keep the input order; a result whose ErrorMessage is null gives a null entry.
        /// </summary>
        public static ComCollstring Convert(IEnumerable<ValidationResult> lista)
        {
            return new ComCollstring { ListaOggetti = lista.Select(x => x.ErrorMessage).ToList() };
        }
    }
}
