/*
 * One form field filled in during PDF composition: its type, name and value, its placement by X,
 * Y, Width and Height, and the integer Req, Seq, Page and Input values passed to the composer.
 */
using System;

namespace Ralsario.Models
{
    public class PdfFields
    {
        public string Type { get; set; }
        public string Name { get; set; }
        public string Value { get; set; }
        public int X { get; set; }
        public int Y { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
        public int Req { get; set; }
        public int Seq { get; set; }
        public int Page { get; set; }
        public int Input { get; set; }
    }
}
