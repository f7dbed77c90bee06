/*
 * Decides once, when constructed, whether the application's license is usable and exposes the
 * result as IsValid. ControlloLicenza looks for a Licenze folder under the given install directory
 * and prefers Licenza.xml over LicenzaDemo.xml. It decrypts each XML text node through
 * DecriptazioneDato and splits the result on ';' into seven expected fields. The license is
 * accepted only if the product-pairing field is "True" and ControlloScadenza finds it not yet
 * expired. Each rejection is logged and yields false.
 */
using System;
using System.IO;
using System.Xml;
using System.Security.Cryptography;
using Ralsario.Helpers;
using NLog;

namespace Ralsario
{
    public class LicenseManager
    {
        /// <summary>
        /// Filled only after a non-empty decryption, and then read at indexes 0 to 6.
        /// </summary>
        private string[] ArrLicenza;

        public ILogger Logger { get; private set; }

        public bool IsValid { get; private set; }

        public LicenseManager(ILogger logger, string dirInstallBelraTix)
        {
            this.Logger = logger;
            // The check runs once, here, and IsValid is never recomputed.
            this.IsValid = ControlloLicenza(dirInstallBelraTix);
        }

        private bool ControlloLicenza(string dirInstallBelraTix)
        {
            Logger?.Info("Inizio ControlloLicenza...");
            // Controllo esistenza directory e delle licenze
            if (!Directory.Exists(dirInstallBelraTix))
            {
                Logger?.Error("Non trovata directory installazione BelraTix  '" + dirInstallBelraTix + "'");
                return false;
            }

            if(!Directory.Exists(Path.Combine(dirInstallBelraTix, "Licenze")))
            {
                Logger?.Error("Non trovata directory licenze BelraTix  '" + Path.Combine(dirInstallBelraTix, "Licenze") + "'");
                return false;
            }

            XmlTextReader textReader;

            if(File.Exists(Path.Combine(dirInstallBelraTix, "Licenze", "Licenza.xml")))
            {
                Logger?.Info("Trovata licenza nel seguente PAth '" + Path.Combine(dirInstallBelraTix, "Licenze") + "'");
                textReader = new XmlTextReader(Path.Combine(dirInstallBelraTix, "Licenze", "Licenza.xml"));
            }
            else if(File.Exists(Path.Combine(dirInstallBelraTix, "Licenze", "LicenzaDemo.xml")))
            {
                Logger?.Info("Trovata licenza DEMO nel seguente PAth '" + Path.Combine(dirInstallBelraTix, "Licenze") + "'");
                textReader = new XmlTextReader(Path.Combine(dirInstallBelraTix, "Licenze", "LicenzaDemo.xml"));
            }
            else
            {
                Logger?.Error("Non trovata nessuna licenza nel seguente Path '" + Path.Combine(dirInstallBelraTix, "Licenze") + "'");
                return false;
            }

            // With no resolver, external DTDs and entities named in the file are not fetched.
            textReader.XmlResolver = null;

            var valoreLicenza = string.Empty;

            Logger?.Info("Inizio trattamento stringa criptata...");
            try
            {
                // Every text node is decrypted, but only the last one's result is kept in
                // valoreLicenza.
                while (textReader.Read())
                {
                    switch (textReader.NodeType)
                    {
                        case XmlNodeType.Text:
                            valoreLicenza = DecriptazioneDato(textReader.Value);
                            break;
                    }
                }
                textReader.Close();
            }
            catch (Exception ex)
            {
                // Catches XML read errors and any non-cryptographic exception from decryption. A
                // CryptographicException is already turned into an empty string inside
                // DecriptazioneDato.
                Logger?.Error(ex.Message, "Errore in lettura licenza");
                return false;
            }

            // Una licenza che non si decripta (risultato vuoto) è rifiutata.
            if (string.IsNullOrEmpty(valoreLicenza))
            {
                Logger?.Error("Licenza non valida: decriptazione fallita");
                return false;
            }

            // Expected fields, separated by ';': holder, creation date, expiry date, warning days,
            // demo flag, maintenance flag, product-pairing flag.
            ArrLicenza = valoreLicenza.Split(';');

            Logger?.Info("--- Dati Licenza ---");
            // A decrypted string with fewer than seven fields makes these index reads throw
            // IndexOutOfRangeException out of the constructor.
            Logger?.Info("Licenza concessa a: '" + ArrLicenza[0] + "'");
            // The flags must match "True" exactly, which is the spelling bool.ToString produces.
            if (ArrLicenza[4] == "True")
            {
                Logger?.Info("Tipo Licenza : DEMO ");
            }
            Logger?.Info("Data Creazione : '" + ArrLicenza[1] + "'");
            Logger?.Info("Data Scadenza :  '" + ArrLicenza[2] + "'");
            Logger?.Info("Tempo di avviso scadenza  : '" + ArrLicenza[3] + " giorni");
            if (ArrLicenza[5] == "True")
            {
                Logger?.Info("Licenza di Manutenzione Attivata");
            }

            if (ArrLicenza[6] == "True")
            {
                Logger?.Info("Licenza abbinata a SCAIbrig");
            }
            else
            {
                Logger?.Error("Licenza non valida. Questa licenza non è abbinata a SCAIbrige. Richiedere una licenza idonea");
                return false;
            }

            Logger?.Info("--- Fine Dati Licenza ---");
            if (!ControlloScadenza(ArrLicenza))
            {
                return false;
            }

            return true;
        }

        private string DecriptazioneDato(string val)
        {
            Logger?.Info("Inizio DecriptazioneDato...");

            var resultDec = "";

            // A new helper is built on every call. Only a CryptographicException is mapped to an
            // empty result, which ControlloLicenza then rejects, and any other exception
            // propagates to its catch.
            var cryptLib = new CryptDecryptHelper("<LICENSE_KEY>");
            try
            {
                resultDec = cryptLib.DecryptData(val);
            }
            catch (CryptographicException ex)
            {
                Logger?.Info("Valore paramentro da decriptare : '" + val + "'");
                Logger?.Info(ex.Message);
                Logger?.Info("Decriptazione licenza fallita! Contattare amministratore.");
                resultDec = "";
            }

            return resultDec;
        }

        /// <summary>
        /// Compares today with field 2 and warns if fewer than field 3 days remain. For example,
        /// with expiry on the 20th and 2 warning days: on the 18th, g = 2 and 2 &lt; 2 is false, so
        /// there is no warning; on the 19th it warns 1; on the 20th it logs and still returns true;
        /// from the 21st it returns false.
        /// </summary>
        private bool ControlloScadenza(string[] arrLicenza)
        {
            Logger?.Info("inizio gestione controllo scadenza");
            //La scadenza funziona in questo modo:
            //1) viene salvata in licenza la data inizio validità e la data scadenza.
            //2) in configurazione viene impostato un tempo di avviso scadenza.
            //Esempio di funzionamento:
            //Configurazione:
            //Avviso impostato a 2 giorni
            //Licenza
            //Validità licenze dal 17/07/2012 alla data scadenza del 20/07/2012
            //Risultato App
            //Parte l'App fino al 17/07/2012 ma avvisa che la licenza scade entro 2 giorni
            //Parte il 18/07/2012 (avvisa che scade entro 1 giorno)
            //Parte il 19/07/2012(avvisa che scade entro 0 giorni)
            //Parte il 20/07/2012 non parte più.
            var ret = true;

            var d1 = DateTime.Today;
            // Convert.ToDateTime uses the current culture, and int.Parse throws on a non-numeric
            // warning field. Both run outside any try block, so their exceptions leave the
            // constructor.
            var scad = Convert.ToDateTime(arrLicenza[2]);
            var avviso = int.Parse(arrLicenza[3].ToString());

            var result = DateTime.Compare(d1, scad);
            if (result < 0)
            {
                // Today is at midnight, so a date-only expiry gives a whole number of days. An
                // expiry with a time part gives a fractional count.
                var g = (scad - d1).TotalDays;
                if (g < avviso)
                {
                    Logger?.Info("Attenzione! Mancano '" + g + "' giorni alla scadenza della licenza");
                }
            }
            else if (result == 0)
            {
                Logger?.Info("Attenzione! Domani la licenza sarà scaduta. L'applicazione non funzionerà!");
            }
            else
            {
                Logger?.Error("Impossibile proseguire! Licenza SCADUTA il: '" + scad.ToString() + "' ");
                ret = false;
            }
            return ret;
        }
    }
}
