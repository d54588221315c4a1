using System;
using System.ComponentModel;

namespace VelroVel.DTO.EnumeratoriDTO
{
    /// <summary>
    /// Permissions a user can be granted; each value is the idPermesso stored in tabPermessiUtenti.
    /// </summary>
    public enum PermessiUtente
    {
        ModificaPrezzo = 1,
        AnnullaDocumento = 2
    }

    /// <summary>
    /// Kind of document the lines belong to.
    /// </summary>
    public enum TipoRigaDocumento
    {
        rdDocumento = 0
    }

    /// <summary>
    /// What the barcode preprocessor does with a scanned barcode after the Trasformazione event.
    /// </summary>
    public enum EnumTipoOperazioneTrasformazioneBarcode
    {
        /// <summary>The barcode is turned into a document line.</summary>
        Trasforma = 0,
        /// <summary>The barcode is skipped.</summary>
        Ignora = 1,
        /// <summary>The barcodes in the handler's return list are turned into lines instead.</summary>
        UsaListaRitorno = 2
    }

    /// <summary>
    /// Kinds of promotion: a percentage discount, a fixed price, or a basket of articles sharing a
    /// basket code, sold at a price once its quantity is reached.
    /// </summary>
    public enum TipoPromo
    {
        [Description("Sconto percentuale")]
        ScontoPercentuale = 1,
        [Description("Prezzo promozionale")]
        PrezzoFisso = 2,
        [Description("Paniere")]
        Paniere = 3
    }

    public enum TipoExport
    {
        [Description("Nessuna esportazione")]
        IlMioPrimoTipoDiEsportazioneCustomIgnoralo = 0,
        [Description("Contabilità Taltalia Gamma")]
        ContabilitaTaltaliaGamma = 1,
        [Description("Contabilità GIS")]
        ContabilitaGIS = 2
    }

    public static class EnumExtensions
    {
        /// <summary>
        /// The text of the value's Description attribute, or its name when it has none.
        /// </summary>
        public static string GetDescription(this Enum value)
        {
            var campo = value.GetType().GetField(value.ToString());
            var attributo = (DescriptionAttribute)Attribute.GetCustomAttribute(campo, typeof(DescriptionAttribute));
            return attributo?.Description ?? value.ToString();
        }
    }
}
