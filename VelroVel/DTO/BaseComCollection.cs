/*
 * Generic list holder for the COM-facing collections; each subclass below closes it over one
 * element type, so a caller works with a concrete, non-generic class.
 */
using System.Collections.Generic;

namespace VelroVel.DTO.BaseCollections
{
    /// <summary>
    /// Base of the COM collections: a list of objects that a COM client reads or fills.
    /// </summary>
    public class BaseComCollection<T>
    {
        /// <summary>
        /// Starts as an empty list, so a new collection never holds null unless a caller assigns
        /// it.
        /// </summary>
        public List<T> ListaOggetti { get; set; } = new List<T>();
    }

    public class ComCollInt : BaseComCollection<int> { }

    public class ComCollstring : BaseComCollection<string> { }

    /// <summary>
    /// These two hold CDTO wrapper objects, while the other collections hold the DTOs themselves.
    /// </summary>
    public class ComCollCDTOSollecitoDettaglio : BaseComCollection<CDTOSollecitoDettaglio> { }

    public class ComCollCDTOTipoSollecito : BaseComCollection<CDTOTipoSollecito> { }

    public class ComCollDTOStatoArticolo : BaseComCollection<DTOStatoArticolo> { }

    public class ComCollDTOTipoExport : BaseComCollection<DTOTipoExport> { }

    public class ComCollDTODatiElaborazionePromo : BaseComCollection<DTOOffertaPromozioneDettaglio> { }

    public class ComCollDTOCampiObbligatoriPromo : BaseComCollection<DTOCampiObbligatoriPromo> { }

    public class ComCollDTOChiaveBarcode : BaseComCollection<DTOChiaveBarcode> { }

    public class CollDTOTestataPromo : BaseComCollection<DTOOffertaPromozione> { }

    public class CollDTOTipoPromozioni : BaseComCollection<DTOTipoPromozioni> { }

    public class CollDTOStatoPromozioni : BaseComCollection<DTOStatoPromozioni> { }
}
