/*
 * Plain data holders for master data passed between the services and their callers: receipt books,
 * article states, customers, parcels, cash-drawer movements, customer exposure and export kinds.
 * Only DTOStatoArticolo carries validation attributes, and their messages are what a
 * DataAnnotations validation reports.
 */
using System;
using System.ComponentModel.DataAnnotations;
using VelroVel.DTO.EnumeratoriDTO;

namespace VelroVel.DTO
{
    public class DTOBollettario
    {
        public int ID { get; set; }
        public string Bollettario { get; set; }
        public int ProssimoNumero { get; set; }
    }

    /// <summary>
    /// Search of the receipt book of a document kind (TipoDocumento) for the year of Data.
    /// </summary>
    public class DTOSearchBollettario
    {
        public string TipoDocumento { get; set; }
        /// <summary>
        /// Defaults to today at midnight, so a search built without setting Data looks in the
        /// current year.
        /// </summary>
        public DateTime Data { get; set; } = DateTime.Today;
    }

    public class DTOStatoArticolo
    {
        public int ID { get; set; }
        /// <summary>
        /// Required rejects null, empty and whitespace-only text by default, reporting this
        /// message.
        /// </summary>
        [Required(ErrorMessage = "Il codice dello stato articolo è obbligatorio")]
        public string Codice { get; set; }
        [Required(ErrorMessage = "La descrizione dello stato articolo è obbligatoria")]
        public string Descrizione { get; set; }
        public bool Vendibile { get; set; }
    }

    public class DTOCliente
    {
        public int IdCliente { get; set; }
        public string RagioneSociale { get; set; }
        public string PartitaIva { get; set; }
        public string CodiceFiscale { get; set; }
        public string Indirizzo { get; set; }
        public string CAP { get; set; }
        public string Paese { get; set; }
        public string Provincia { get; set; }
        /// <summary>
        /// Nullable, so no value set stays distinct from a value of 0.
        /// </summary>
        public double? Fido { get; set; }
    }

    public class DTOCollo
    {
        public int ID { get; set; }
        public int idTestata { get; set; }
        public string Descrizione { get; set; }
        public double Peso { get; set; }
    }

    /// <summary>
    /// Wraps one DTOCollo in a property, like the C-prefixed holders of the other DTOs.
    /// </summary>
    public class ComDTOCollo
    {
        public DTOCollo DTOCollo { get; set; }
    }

    public class DTOMovimentoCassetto
    {
        public int ID { get; set; }
        public DateTime Data { get; set; }
        public double Importo { get; set; }
        public string Causale { get; set; }
        public int idUtente { get; set; }
        public bool FlagExport { get; set; }
    }

    public class DTOEsposizioneCliente
    {
        public double DDTNonFatturati { get; set; }
        public double ScadenzeFatture { get; set; }
    }

    public class DTOTipoExport
    {
        /// <summary>
        /// The value's Description text can be read with GetDescription from EnumExtensions.
        /// </summary>
        public TipoExport TipoExport { get; set; }
        public string Descrizione { get; set; }
    }
}
