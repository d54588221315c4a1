/*
 * Exposes each application setting as a typed property that queries tabImpostazioni by name on
 * every read, with no caching, so a changed row takes effect on the next access. Leggi turns the
 * stored text into the property's type and falls back to the default given with the property when
 * no row exists. MailService, for one, builds this service and reads the SMTP properties it needs.
 */
using System;
using System.Globalization;
using System.Linq;
using VelroVel.DTO.EnumeratoriDTO;
using VelroVel.ORM;

namespace VelroVel.Service
{
    /// <summary>
    /// The application options, each read from the tabImpostazioni row of its name (descrizione)
    /// when asked, with a default when the row is missing.
    /// </summary>
    public class OptionManagerService : BaseDALService
    {
        public OptionManagerService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        /// <summary>
        /// Each property opens its own context and runs one query per get, so reading SmtpHost
        /// twice queries twice.
        /// </summary>
        public OptionItem<int> CodiceDittaEsportazioneGamma => Leggi("CodiceDittaEsportazioneGamma", 0);
        public OptionItem<bool> PrezziFatturaNettoIva => Leggi("prezziFatturaNettoIva", false);
        public OptionItem<string> SiglaGIS => Leggi("SiglaGIS", "");
        public OptionItem<string> CodiceMastroClientiGIS => Leggi("CodiceMastroClientiGIS", "");
        public OptionItem<string> ContoRicavoDefaultGIS => Leggi("ContoRicavoDefaultGIS", "");
        public OptionItem<TipoExport> TipoEsportazioneversoGestionaleEsterno => Leggi("TipoEsportazioneversoGestionaleEsterno", TipoExport.IlMioPrimoTipoDiEsportazioneCustomIgnoralo);
        public OptionItem<string> ContabilitaGamma_PercorsoDati => Leggi("ContabilitaGamma_PercorsoDati", "");
        public OptionItem<int> IdBollettarioForzato => Leggi("IdBollettarioForzato", 0);
        public OptionItem<string> PercorsoReport => Leggi("PercorsoReport", "");
        public OptionItem<string> SmtpHost => Leggi("SmtpHost", "localhost");
        public OptionItem<int> SmtpPort => Leggi("SmtpPort", 25);
        public OptionItem<string> SmtpMittente => Leggi("SmtpMittente", "");
        public OptionItem<string> SmtpUtente => Leggi("SmtpUtente", "");
        public OptionItem<string> SmtpPassword => Leggi("SmtpPassword", "");
        public OptionItem<string> UrlServerCentrale => Leggi("UrlServerCentrale", "");

        private OptionItem<T> Leggi<T>(string nome, T predefinito)
        {
            string valore;
            using (var context = GetVelroVelModelContext())
            {
                valore = context.tabImpostazioni.Where(x => x.descrizione == nome).Select(x => x.Valore).FirstOrDefault();
            }
            // Only a missing row or a null Valore gives the default; an empty Valore is converted
            // like any other text.
            if (valore == null)
                return new OptionItem<T>(predefinito);
            // Enum.Parse accepts a member name or its number, case-sensitively, and unknown text
            // throws ArgumentException.
            if (typeof(T).IsEnum)
                return new OptionItem<T>((T)Enum.Parse(typeof(T), valore));
            // Only "1" or "true", in any case, gives true; any other text, "yes" included, gives
            // false rather than an error.
            if (typeof(T) == typeof(bool))
                return new OptionItem<T>((T)(object)(valore == "1" || valore.Equals("true", StringComparison.OrdinalIgnoreCase)));
            // Other types are converted with the invariant culture, so "25" gives port 25 and
            // decimals use a dot; text that does not fit the type throws.
            return new OptionItem<T>((T)Convert.ChangeType(valore, typeof(T), CultureInfo.InvariantCulture));
        }
    }

    /// <summary>
    /// The value of one option.
    /// </summary>
    public class OptionItem<T>
    {
        public OptionItem(T optionValue)
        {
            OptionValue = optionValue;
        }

        public T OptionValue { get; }
    }
}
