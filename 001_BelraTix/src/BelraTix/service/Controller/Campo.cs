using System;

namespace BelraTix.service.Controller
{
    /// <summary>
    /// Dati relativi a un campo firma o un campo informativi contenuti nel documento allegato
    /// </summary>
    public class Campo
    {
        /// <summary>
        /// Identificativo univoco del campo nel documento
        /// </summary>
        public String Id { get; set; }
        /// <summary>
        /// Fields in a document are looked up by this id, so it must be unique within the document.
        /// </summary>
        private string id;

        /// <summary>
        /// Numero della pagina contenente il campo
        /// </summary>
        public Int32 Pagina { get; set; }
        /// <summary>
        /// Page numbers are matched against Pagine.Pagina.
        /// </summary>
        private int pagina;

        /// <summary>
        /// Coordinata Y
        /// </summary>
        public Double Y { get; set; }
        /// <summary>
        /// X, Y, W and H are in the page's coordinate space. They become pixels only after scaling
        /// to the rendered page size.
        /// </summary>
        private double y;

        /// <summary>
        /// Coordinata X
        /// </summary>
        public Double X { get; set; }
        private double x;

        /// <summary>
        /// Larghezza
        /// </summary>
        public Double W { get; set; }
        private double w;

        /// <summary>
        /// Altezza
        /// </summary>
        public Double H { get; set; }
        private double h;

        /// <summary>
        /// Tipo del campo (testo, immagine, firma autografa, data)
        /// </summary>
        public Int32 TipoCampo { get; set; }
        /// <summary>
        /// The numeric code selects how the field is filled: text, image, handwritten signature or
        /// date.
        /// </summary>
        private int tipoCampo;

        /// <summary>
        /// Numero progressivo del campo
        /// </summary>
        public Int32 Prog { get; set; }
        /// <summary>
        /// Order in which fields are visited when the signer moves from one field to the next.
        /// </summary>
        private int prog;

        /// <summary>
        /// Nome del campo
        /// </summary>
        public String Nome { get; set; }
        private string nome;

        /// <summary>
        /// Firmatario del campo
        /// </summary>
        public String Firmatario { get; set; }
        private string firmatario;

        /// <summary>
        /// True se è obbligatorio compilare il campo
        /// </summary>
        public Boolean Obbligatorio { get; set; }
        /// <summary>
        /// A required field left empty should prevent confirmation.
        /// </summary>
        private bool obbligatorio;

        /// <summary>
        /// Valore del campo
        /// </summary>
        public ValoreCampo Valore { get; set; }
        /// <summary>
        /// Null until the field has been filled in.
        /// </summary>
        private ValoreCampo valore;

        /// <summary>
        /// Altezza della pagina meno l'altezza del campo
        /// </summary>
        public Int32 YAppoggio { get; set; }
    }

    /// <summary>
    /// A field's value. Only the members that suit the field type are set.
    /// </summary>
    public class ValoreCampo
    {
        private DateTime? timestamp;

        /// <summary>
        /// Null when the field has not been filled in yet.
        /// </summary>
        public DateTime? Timestamp { get; set; }

        /// <summary>
        /// Immagine della firma in formato base64
        /// </summary>
        public String FirmaImgBase64 { get; set; }
        private string firmaImgBase64;

        /// <summary>
        /// Dati biometrici della firma in formato base64
        /// </summary>
        public String FirmaData { get; set; }
        private string firmaData;

        /// <summary>
        /// Valore testuale che si vuole assegnare a quel campo
        /// </summary>
        public String Valore { get; set; }
        private string valore;
    }

    /// <summary>
    /// One rendered page. W and H are the pixel size at which field coordinates are scaled.
    /// </summary>
    public class Pagine
    {
        public int Pagina { get; set; }
        public int W { get; set; }
        public int H { get; set; }
        /// <summary>
        /// Address of the page image shown by the browser or the tablet.
        /// </summary>
        public string Url { get; set; }
        private int pagina;
        private int w;
        private int h;
        private string url;
    }
}
