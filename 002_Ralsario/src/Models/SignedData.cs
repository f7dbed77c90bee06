/*
 * Reply posted as JSON: base64 signed PDFs and status files in parallel arrays, or esito 1 with
 * descrErrore on failure.
 */
namespace Ralsario.Models
{
    public class SignedData
    {
        public string SID { get; set; }
        public string IP_CLI { get; set; }
        public string UID { get; set; }
        public string[] PDF { get; set; }
        public string[] PDFDATA { get; set; }
        public string TOKEN { get; set; }
        public int esito { get; set; }
        public string descrErrore { get; set; }
    }
}
