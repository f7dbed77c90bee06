/*
 * Incoming signing request: base64 PDFs in Pdf, with PdfValue entries matched by the same index.
 */
namespace Ralsario.Models
{
    public class RequestData
    {
        public string SID { get; set; }
        public string IP_CLI { get; set; }
        public string UID { get; set; }
        public string[] Pdf { get; set; }
        public Models.PdfValues[] PdfValue { get; set; }
    }
}
