using System.ComponentModel.DataAnnotations;

namespace VelroVel.ORM
{
    /// <summary>
    /// A scale-barcode structure (see DTOBarcodePesoStruct).
    /// </summary>
    public class tabBarcodePesoStruct
    {
        [Key]
        public int idRiga { get; set; }
        public string Descrizione { get; set; }
        public string Prefisso { get; set; }
        public int LunghezzaBarcode { get; set; }
        public int InizioCodice { get; set; }
        public int LunghezzaCodice { get; set; }
        public int InizioValore { get; set; }
        public int LunghezzaValore { get; set; }
        public int Decimali { get; set; }
        public int idTipo { get; set; }
    }

    /// <summary>
    /// A line of a point-of-sale document; idPromoAttivata and idDettaglioPromo name the promotion
    /// applied to it, PrezzoListino the price before it.
    /// </summary>
    public class tabDettaglio
    {
        [Key]
        public int idDettaglio { get; set; }
        public int IdTestata { get; set; }
        public int? IdArticolo { get; set; }
        public string Barcode { get; set; }
        public double Quantita { get; set; }
        public double Prezzo { get; set; }
        public double PrezzoListino { get; set; }
        public int? idPromoAttivata { get; set; }
        public string idDettaglioPromo { get; set; }
    }
}

namespace VelroVel.ORM
{
    /// <summary>
    /// Quantity of a promotion detail used on a warehouse.
    /// </summary>
    public class tabPromoQtaPerMagazzino
    {
        [Key]
        public int ID { get; set; }
        public string idDettaglioPromo { get; set; }
        public int idMagazzino { get; set; }
        public double Quantita { get; set; }
    }

    public class tabMagazzini
    {
        [Key]
        public int IdMagazzino { get; set; }
        public string Magazzino { get; set; }
        public bool Predefinito { get; set; }
    }
}
