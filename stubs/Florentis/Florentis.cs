// Stand-in for the Florentis signature SDK (the driver of the signature tablet), which no registry here
// serves. It holds the types that BelraTix names and the members that its code calls; there is no
// tablet behind them: the wizard control shows nothing and reports no tap, and no pen ever signs, so a
// signature is never captured.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace Florentis
{
    /// <summary>
    /// Controllo di acquisizione della firma.
    /// </summary>
    public class SigCtl
    {
        /// <summary>
        /// La firma del controllo; senza tavoletta resta vuota.
        /// </summary>
        public SigObj Signature { get; } = new SigObj();
    }

    /// <summary>
    /// Firma acquisita dalla tavoletta.
    /// </summary>
    public class SigObj
    {
        /// <summary>
        /// Vero quando la penna ha firmato; senza tavoletta è sempre falso.
        /// </summary>
        public bool IsCaptured { get; }

        /// <summary>
        /// Dati biometrici della firma come testo; vuoti finché nulla è acquisito.
        /// </summary>
        public string SigText { get; } = string.Empty;

        /// <summary>
        /// Disegna la firma in un'immagine dimX x dimY sul colore di fondo (0xRRGGBB). Senza file
        /// restituisce l'immagine PNG in base64, altrimenti la salva nel file e ne restituisce il percorso.
        /// </summary>
        public object RenderBitmap(string file, int dimX, int dimY, string mimeType, float inkWidth, uint inkColor, uint backColor, float paddingX, float paddingY, RBFlags flags)
        {
            using (var bitmap = new Bitmap(dimX, dimY))
            {
                using (var graphics = Graphics.FromImage(bitmap))
                {
                    graphics.Clear(Color.FromArgb(255, Color.FromArgb((int)(backColor & 0xFFFFFF))));
                }
                if (file != null)
                {
                    bitmap.Save(file, ImageFormat.Png);
                    return file;
                }
                using (var stream = new MemoryStream())
                {
                    bitmap.Save(stream, ImageFormat.Png);
                    return Convert.ToBase64String(stream.ToArray());
                }
            }
        }
    }

    /// <summary>
    /// Controllo che mostra le schermate (wizard) sulla tavoletta.
    /// </summary>
    public class AxWizCtl
    {
        /// <summary>
        /// Svuota la schermata.
        /// </summary>
        public void Reset()
        {
        }

        /// <summary>
        /// Carattere dei testi aggiunti dopo.
        /// </summary>
        public void SetFont(Font font)
        {
        }

        /// <summary>
        /// Aggiunge un oggetto (testo, immagine, pulsante, casella...) alla schermata.
        /// </summary>
        public void AddObject(ObjectType type, string id, object x, object y, object data, object options)
        {
        }

        /// <summary>
        /// Riceverà i tocchi sulla schermata: senza tavoletta non ne arriva nessuno.
        /// </summary>
        public void SetEventHandler(WizardCallback callback)
        {
        }

        /// <summary>
        /// Mostra la schermata: senza tavoletta non c'è nulla su cui mostrarla.
        /// </summary>
        public void Display()
        {
        }
    }

    /// <summary>
    /// Tipo di un oggetto aggiunto alla schermata; i valori arrivano come interi.
    /// </summary>
    public enum ObjectType
    {
    }

    /// <summary>
    /// Opzioni di una casella di spunta; i valori arrivano come interi e si combinano.
    /// </summary>
    [Flags]
    public enum CheckboxOptions
    {
    }

    /// <summary>
    /// Opzioni di resa della firma in immagine; i valori arrivano come interi.
    /// </summary>
    public enum RBFlags
    {
    }

    /// <summary>
    /// Riceve i tocchi sulla schermata della tavoletta.
    /// </summary>
    public class WizardCallback
    {
        public delegate void Handler(object ctl, object id, object type);

        public Handler EventHandler { get; set; }
    }
}
