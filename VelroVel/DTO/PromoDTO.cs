using System;
using VelroVel.DTO.EnumeratoriDTO;

namespace VelroVel.DTO
{
    /// <summary>
    /// Promotion header: active from DataInizio to DataFine on warehouse idMagazzino while its
    /// state is active.
    /// </summary>
    public class DTOOffertaPromozione
    {
        public int idTestata { get; set; }
        public string Descrizione { get; set; }
        public DateTime DataInizio { get; set; }
        public DateTime DataFine { get; set; }
        public int idMagazzino { get; set; }
        public int idStato { get; set; }
    }

    /// <summary>
    /// Promotion detail, keyed by header id and string detail id: an article (or a basket code)
    /// with a percentage discount, a promotional price, or a basket quantity and price.
    /// </summary>
    public class DTOOffertaPromozioneDettaglio
    {
        public int idTestata { get; set; }
        public string idDettaglio { get; set; }
        public TipoPromo TipoPromo { get; set; }
        public int? idArticolo { get; set; }
        public string Barcode { get; set; }
        public string CodicePaniere { get; set; }
        public double Quantita { get; set; }
        public double Sconto { get; set; }
        public double Prezzo { get; set; }
    }

    /// <summary>
    /// A field of the promotion detail, by property name.
    /// </summary>
    public class DTOCampiObbligatoriPromo
    {
        public string NomeCampo { get; set; }
        public string Descrizione { get; set; }
    }

    public class DTOTipoPromozioni
    {
        public TipoPromo idTipoPromo { get; set; }
        public string Descrizione { get; set; }
    }

    public class DTOStatoPromozioni
    {
        public int idStato { get; set; }
        public string Descrizione { get; set; }
    }

    public class DTOChiaveBarcode
    {
        public int idArticolo { get; set; }
        public string Barcode { get; set; }
    }
}
