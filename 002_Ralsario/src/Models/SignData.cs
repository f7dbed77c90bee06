/*
 * Result of parsing a request: paths of the written PDFs and their parameter files.
 */
using System.Collections.Generic;

namespace Ralsario.Models
{
    public class SignData
    {
        public byte[] TOKEN { get; set; }
        public List<string> PDF_Names { get; set; } = new List<string>();
        public List<string> PDFDATA_Names { get; set; } = new List<string>();
    }
}
