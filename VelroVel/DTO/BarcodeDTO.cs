using System.Collections.Generic;
using VelroVel.DTO.BaseCollections;

namespace VelroVel.DTO
{
    /// <summary>
    /// A scale-barcode structure: barcodes of LunghezzaBarcode characters starting with Prefisso
    /// carry the article code and a weight (idTipo 1) or a price (idTipo 2), each at a 1-based
    /// position and length; the value has Decimali decimal digits.
    /// </summary>
    public class DTOBarcodePesoStruct
    {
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
        /// <summary>Article code read from the scanned barcode (GetMatch only).</summary>
        public string CodiceArticolo { get; set; }
        /// <summary>Weight or price read from the scanned barcode (GetMatch only).</summary>
        public double Valore { get; set; }
    }

    public class DTOTipoBcBilancia
    {
        public int idTipo { get; set; }
        public string Descrizione { get; set; }
    }

    /// <summary>
    /// Row of the scale-barcode recordset.
    /// </summary>
    public class ViewBarcodePesoStruct
    {
        public int idRiga { get; set; }
        public string Descrizione { get; set; }
        public string Prefisso { get; set; }
        public int LunghezzaBarcode { get; set; }
        public string Tipo { get; set; }
    }

    public class ComCollDTOTipoBcBilancia : BaseComCollection<DTOTipoBcBilancia> { }

    public class ComCollDTOBarcodePesoStruct : BaseComCollection<DTOBarcodePesoStruct> { }

    /// <summary>
    /// A scanned barcode and its quantity.
    /// </summary>
    public class DTOStrutturaAcquisizioneBarcode
    {
        public string Barcode { get; set; }
        public double Quantita { get; set; } = 1;
    }

    public class CollDtoStrutturaAcquisizioneBarcode : BaseComCollection<DTOStrutturaAcquisizioneBarcode> { }

    /// <summary>
    /// Document-line data made from a scanned barcode.
    /// </summary>
    public class DTORigaBarcode
    {
        public string Barcode { get; set; }
        public int idArticolo { get; set; }
        public string CodiceArticolo { get; set; }
        public string Descrizione { get; set; }
        public double Quantita { get; set; }
        public double Prezzo { get; set; }
        public double Giacenza { get; set; }
    }

    /// <summary>
    /// The lines made from the scanned barcodes, and one message for each barcode that matched
    /// nothing.
    /// </summary>
    public class DTORisultatoTrasformazioneBarcode
    {
        public List<DTORigaBarcode> Righe { get; set; } = new List<DTORigaBarcode>();
        public List<string> Messaggi { get; set; } = new List<string>();
    }
}
