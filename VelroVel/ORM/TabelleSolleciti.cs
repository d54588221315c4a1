/*
 * Entity classes for reminder types, reminder headers and their lines, customer delivery
 * destinations, invoice instalments and warehouse-movement headers. The tables relate only through
 * plain integer ids with no navigation properties, so readers join by hand: FatturaService sums
 * unpaid tabScadenze joined to tabTestateFatture on IdTestata, plus the Totale of
 * tabTestateMovimentiMagazzino rows, and TestataCliente.Csv looks up a header's destination by
 * IdDestinazione.
 */
using System.ComponentModel.DataAnnotations;

namespace VelroVel.ORM
{
    public class tabTipoSollecito
    {
        [Key]
        public int ID { get; set; }
        public string Descrizione { get; set; }
        public int GiorniRitardo { get; set; }
    }
}

namespace VelroVel.ORM
{
    public class tabTestateSolleciti
    {
        [Key]
        public int ID { get; set; }
        public int IdCliente { get; set; }
        public int? IdTipoSollecito { get; set; }
        public System.DateTime Data { get; set; }
        public string Note { get; set; }
    }

    public class tabDettaglioSolleciti
    {
        [Key]
        public int ID { get; set; }
        /// <summary>
        /// IDTestata holds the ID of a tabTestateSolleciti row, while IdTestataFattura names the
        /// reminded invoice header.
        /// </summary>
        public int IDTestata { get; set; }
        public int IdTestataFattura { get; set; }
        public double Importo { get; set; }
        public int? IdPagamento { get; set; }
    }
}

namespace VelroVel.ORM
{
    /// <summary>
    /// A delivery destination of a customer.
    /// </summary>
    public class tabDestinazioni
    {
        [Key]
        public int IdDestinazione { get; set; }
        public int IdCliente { get; set; }
        public string Descrizione { get; set; }
        public string Indirizzo { get; set; }
        public string CAP { get; set; }
        public string Paese { get; set; }
        public string Provincia { get; set; }
    }

    /// <summary>
    /// An instalment of an invoice; open until Pagata.
    /// </summary>
    public class tabScadenze
    {
        [Key]
        public int ID { get; set; }
        public int IdTestata { get; set; }
        public System.DateTime DataScadenza { get; set; }
        public double Importo { get; set; }
        public bool Pagata { get; set; }
    }

    /// <summary>
    /// Header of a warehouse movement; IsDDT marks a delivery note, Fatturato one already invoiced.
    /// </summary>
    public class tabTestateMovimentiMagazzino
    {
        [Key]
        public int IdTestata { get; set; }
        public int? IdCliente { get; set; }
        public int? IdDestinazione { get; set; }
        public System.DateTime Data { get; set; }
        public bool IsDDT { get; set; }
        /// <summary>
        /// Exposure counts Totale only when IsDDT is true and Fatturato is false, and a row whose
        /// IdCliente is null never matches a customer.
        /// </summary>
        public bool Fatturato { get; set; }
        public double Totale { get; set; }
    }
}
