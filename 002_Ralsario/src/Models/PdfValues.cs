/*
 * Field list composed into one PDF, matched to it by array index.
 */
namespace Ralsario.Models
{
    public class PdfValues
    {
        public Models.PdfFields[] Fields { get; set; }
    }
}
