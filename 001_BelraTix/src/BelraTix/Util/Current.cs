using System;

namespace BelraTix.Util
{
    /// <summary>
    /// Utente e impostazioni della sessione corrente, letti da VaiSuTavoletta_STU_5 per preparare
    /// il servizio di firma.
    /// </summary>
    public static class Current
    {
        /// <summary>
        /// Nome dell'utente Windows: sceglie l'indice della chiave e la rimozione del margine.
        /// </summary>
        public static string WindowsUserName { get; set; } = Environment.UserName;

        /// <summary>
        /// "CAdES" o "PAdES"; ogni altro valore dà AdesType.NONE.
        /// </summary>
        public static string FormatoFirma { get; set; } = string.Empty;

        /// <summary>
        /// "additional" o "mandatory"; ogni altro valore, null compreso, dà Fingerprint.NEVER.
        /// </summary>
        public static string Fingerprint { get; set; }

        public static bool AllOrNone { get; set; }

        public static bool NotificaTSP { get; set; }

        public static bool VerificaFirmaCAdES { get; set; }
    }
}
