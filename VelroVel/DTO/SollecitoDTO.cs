/*
 * Reminder data: kinds with a delay in days, a header for one customer with an optional kind and
 * its details, and detail rows pointing to an invoice. The C-prefixed classes each wrap one DTO in
 * a property. The attribute messages are what BaseComCollectionStringConverters collects from
 * failed validation.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace VelroVel.DTO
{
    public class DTOTipoSollecito
    {
        public int ID { get; set; }
        [Required(ErrorMessage = "La descrizione del tipo sollecito è obbligatoria")]
        public string Descrizione { get; set; }
        /// <summary>
        /// Range is inclusive: 0 and 365 pass, while -1 and 366 fail.
        /// </summary>
        [Range(0, 365, ErrorMessage = "I giorni di ritardo devono essere tra 0 e 365")]
        public int GiorniRitardo { get; set; }
    }

    public class DTOSollecito
    {
        public int ID { get; set; }
        /// <summary>
        /// A lower bound of 1 makes the default 0 fail, so a new DTO is invalid until IdCliente is
        /// set.
        /// </summary>
        [Range(1, int.MaxValue, ErrorMessage = "Il cliente del sollecito è obbligatorio")]
        public int IdCliente { get; set; }
        public int? IdTipoSollecito { get; set; }
        public DateTime Data { get; set; }
        public string Note { get; set; }
        public DTOTipoSollecito TipoSollecito { get; set; }
        /// <summary>
        /// Not initialised, so it stays null until assigned.
        /// </summary>
        public List<DTOSollecitoDettaglio> Dettagli { get; set; }
    }

    public class DTOSollecitoDettaglio
    {
        public int ID { get; set; }
        [Range(1, int.MaxValue, ErrorMessage = "La testata del sollecito è obbligatoria")]
        public int IDTestata { get; set; }
        /// <summary>
        /// Also starts at 0 and fails validation until an invoice id is set.
        /// </summary>
        [Range(1, int.MaxValue, ErrorMessage = "La fattura sollecitata è obbligatoria")]
        public int IdTestataFattura { get; set; }
        public double Importo { get; set; }
        public int? IdPagamento { get; set; }
        public string Pagamento { get; set; }
        public int? NumeroFattura { get; set; }
        public DateTime? DataFattura { get; set; }
    }

    public class CDTOSollecito
    {
        public DTOSollecito DTOSollecito { get; set; }
    }

    public class CDTOSollecitoDettaglio
    {
        public DTOSollecitoDettaglio DTOSollecitoDettaglio { get; set; }
    }

    public class CDTOTipoSollecito
    {
        public DTOTipoSollecito DTOTipoSollecito { get; set; }
    }
}
