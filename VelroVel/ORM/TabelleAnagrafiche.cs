/*
 * Entity classes mapped to database tables, each with [Key] marking its primary key: articles,
 * list prices, warehouse stock, document numbering, orders and their lines, parcels, article
 * states, users, permissions and cash-drawer movements. Rows refer to one another only through
 * plain integer id columns, with no navigation properties.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace VelroVel.ORM
{
    public class tabArticoli
    {
        /// <summary>
        /// [Key] names the primary key explicitly.
        /// </summary>
        [Key]
        public int IdArticolo { get; set; }
        public string Codice { get; set; }
        public string Descrizione { get; set; }
    }

    /// <summary>
    /// Price of an article in a price list.
    /// </summary>
    public class tabListiniArticoli
    {
        [Key]
        public int ID { get; set; }
        /// <summary>
        /// One price row for a pair of IdListino and IdArticolo.
        /// </summary>
        public int IdListino { get; set; }
        public int IdArticolo { get; set; }
        public double Prezzo { get; set; }
    }

    /// <summary>
    /// Stock of an article in a warehouse.
    /// </summary>
    public class tabGiacenze
    {
        [Key]
        public int ID { get; set; }
        /// <summary>
        /// One stock row for a pair of IdMagazzino and IdArticolo.
        /// </summary>
        public int IdMagazzino { get; set; }
        public int IdArticolo { get; set; }
        public double Giacenza { get; set; }
    }

    /// <summary>
    /// Numbering of a document kind in a year on a receipt book: the last number given.
    /// </summary>
    public class tabNumeratori
    {
        [Key]
        public int ID { get; set; }
        /// <summary>
        /// TipoDocumento, Anno and IdBollettario together pick one numbering row;
        /// DTOSearchBollettario carries a document kind and a date whose year matches Anno.
        /// </summary>
        public string TipoDocumento { get; set; }
        public int Anno { get; set; }
        public int IdBollettario { get; set; }
        public int UltimoNumero { get; set; }
    }

    /// <summary>
    /// An order; a counter order has no room and table.
    /// </summary>
    public class tabComande
    {
        [Key]
        public int IdComanda { get; set; }
        /// <summary>
        /// Both nullable, so a row can exist without a room or a table.
        /// </summary>
        public int? IdSala { get; set; }
        public int? IdTavolo { get; set; }
        public int IdUtente { get; set; }
        public bool Chiusa { get; set; }
    }

    public class tabComandeDettagli
    {
        [Key]
        public int ID { get; set; }
        /// <summary>
        /// Links the line to tabComande.IdComanda by value only.
        /// </summary>
        public int IdComanda { get; set; }
        public int IdArticolo { get; set; }
        public double Quantita { get; set; }
        public double Prezzo { get; set; }
    }

    public class tabColli
    {
        [Key]
        public int ID { get; set; }
        /// <summary>
        /// Same four fields as DTOCollo.
        /// </summary>
        public int idTestata { get; set; }
        public string Descrizione { get; set; }
        public double Peso { get; set; }
    }

    public class tabStatiArticolo
    {
        [Key]
        public int ID { get; set; }
        public string Codice { get; set; }
        public string Descrizione { get; set; }
        /// <summary>
        /// Same fields as DTOStatoArticolo, without its validation attributes.
        /// </summary>
        public bool Vendibile { get; set; }
    }

    public class tabUtenti
    {
        [Key]
        public int IdUtente { get; set; }
        public string Nome { get; set; }
    }

    public class tabPermessiUtenti
    {
        [Key]
        public int ID { get; set; }
        public int IdUtente { get; set; }
        /// <summary>
        /// Holds a PermessiUtente value as an int: 2 means AnnullaDocumento.
        /// </summary>
        public int IdPermesso { get; set; }
    }

    /// <summary>
    /// Same fields as DTOMovimentoCassetto.
    /// </summary>
    public class tabMovimentiCassetto
    {
        [Key]
        public int ID { get; set; }
        public DateTime Data { get; set; }
        public double Importo { get; set; }
        public string Causale { get; set; }
        public int idUtente { get; set; }
        public bool FlagExport { get; set; }
    }
}
