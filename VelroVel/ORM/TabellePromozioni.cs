using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using VelroVel.DTO.EnumeratoriDTO;

namespace VelroVel.ORM
{
    /// <summary>
    /// Promotion header; the id is given by the registry and kept by the sync, DataAgg is the time
    /// of its last change.
    /// </summary>
    public class tabOffertePromozioni
    {
        [Key, DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int idTestata { get; set; }
        public string Descrizione { get; set; }
        public DateTime DataInizio { get; set; }
        public DateTime DataFine { get; set; }
        public int idMagazzino { get; set; }
        public int idStato { get; set; }
        public DateTime DataAgg { get; set; }
    }

    /// <summary>
    /// Promotion detail, known by header id and detail id.
    /// </summary>
    public class tabOffertePromozioniDettagli
    {
        [Key]
        public int ID { get; set; }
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
    /// States of a promotion; only those with Attivo apply.
    /// </summary>
    public class tabStatiPromozioni
    {
        [Key, DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int idStato { get; set; }
        public string Descrizione { get; set; }
        public bool Attivo { get; set; }
    }

    /// <summary>
    /// Header of a point-of-sale document: its date and warehouse.
    /// </summary>
    public class tabTestata
    {
        [Key]
        public int IdTestata { get; set; }
        public DateTime Data { get; set; }
        public int idMagazzino { get; set; }
    }

    /// <summary>
    /// A barcode of an article.
    /// </summary>
    public class tabBarcode
    {
        [Key]
        public int ID { get; set; }
        public int IdArticolo { get; set; }
        public string Barcode { get; set; }
    }
}
