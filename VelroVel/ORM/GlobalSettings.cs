/*
 * Process-wide static settings readable from any code: the log, the two database tokens and two
 * flags. The legacy values can be set only through InizializzaLegacy. GetVelroVelModelContext
 * builds a context from a token, defaulting to the back office.
 */
using VelroVel.LogNet;

namespace VelroVel.ORM
{
    /// <summary>
    /// Process-wide settings: the log, the back-office and point-of-sale databases, the legacy
    /// point-of-sale values and whether the back office is unreachable.
    /// </summary>
    public static class GlobalSettings
    {
        public static Logger Log { get; set; }
        public static DTOConnToken ConnStringBackoffice { get; set; }
        public static DTOConnToken ConnStringPuntoCassa { get; set; }
        /// <summary>
        /// Has a public setter, independent of InizializzaLegacy setting it.
        /// </summary>
        public static bool IsLegacyInitialized { get; set; }
        public static bool ModalitaOffline { get; set; }

        public static int PuntoCassa_RecuperaDistintabase { get; private set; }
        public static int GiacenzaPerCodice { get; private set; }
        public static int PrintAliquotavenditaProdotti { get; private set; }
        public static string PrefissoAliquotaIvaVendita { get; private set; }
        public static string PostfissoAliquotaIvaVendita { get; private set; }
        public static string BollettarioForzato { get; private set; }

        /// <summary>
        /// Sets all six legacy values together and sets IsLegacyInitialized last.
        /// </summary>
        public static void InizializzaLegacy(int puntoCassa_RecuperaDistintabase, int giacenzaPerCodice, int printAliquotavenditaProdotti,
            string prefissoAliquotaIvaVendita, string postfissoAliquotaIvaVendita, string bollettarioForzato)
        {
            PuntoCassa_RecuperaDistintabase = puntoCassa_RecuperaDistintabase;
            GiacenzaPerCodice = giacenzaPerCodice;
            PrintAliquotavenditaProdotti = printAliquotavenditaProdotti;
            PrefissoAliquotaIvaVendita = prefissoAliquotaIvaVendita;
            PostfissoAliquotaIvaVendita = postfissoAliquotaIvaVendita;
            BollettarioForzato = bollettarioForzato;
            IsLegacyInitialized = true;
        }

        /// <summary>
        /// A new context on the token's database; with no token, the back office.
        /// </summary>
        public static VelroVelModelContext GetVelroVelModelContext(DTOConnToken connToken = null)
        {
            // A null token falls back to ConnStringBackoffice; if that is null too, reading
            // ConnectionString throws NullReferenceException.
            return VelroVelModelContext.Create((connToken ?? ConnStringBackoffice).ConnectionString);
        }
    }
}
