// Stand-in for Apitron PDF Kit, backed by PDFsharp: a fixed content becomes a form XObject whose
// content stream draws its text blocks with a standard font.
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using Apitron.PDF.Kit.FixedLayout;
using Apitron.PDF.Kit.FixedLayout.Resources.Fonts;
using Apitron.PDF.Kit.FlowLayout.Content;
using Apitron.PDF.Kit.Styles;
using Apitron.PDF.Kit.Styles.Appearance;
using Apitron.PDF.Kit.Styles.Text;
using PdfSharp.Pdf;

namespace Apitron.PDF.Kit.FixedLayout.Resources.XObjects
{
    public class FixedContent
    {
        private readonly Boundary _boundary;

        // The id names the XObject among resources; an appearance stream is reached by reference
        // and needs no name.
        public FixedContent(string id, Boundary boundary)
        {
            _boundary = boundary;
        }

        public FixedContentElements Content { get; } = new FixedContentElements();

        internal PdfDictionary ToForm(PdfDocument document)
        {
            var fonts = new PdfDictionary(document);
            var operators = new StringBuilder();
            foreach (var (block, width, height) in Content.Elements)
            {
                block.Draw(operators, width, height, fonts);
            }
            var resources = new PdfDictionary(document);
            resources.Elements["/Font"] = fonts;

            var form = new PdfDictionary(document);
            document.Internals.AddObject(form);
            form.Elements.SetName("/Type", "/XObject");
            form.Elements.SetName("/Subtype", "/Form");
            form.Elements.SetRectangle("/BBox", _boundary.ToRectangle());
            form.Elements["/Resources"] = resources;
            var bytes = new byte[operators.Length];
            for (int i = 0; i < operators.Length; i++)
            {
                bytes[i] = (byte)operators[i];
            }
            form.CreateStream(bytes);
            return form;
        }
    }

    public class FixedContentElements
    {
        internal List<(TextBlock, double, double)> Elements { get; } = new List<(TextBlock, double, double)>();

        public void AppendContentElement(TextBlock element, double width, double height)
        {
            Elements.Add((element, width, height));
        }
    }
}

namespace Apitron.PDF.Kit.FixedLayout.Resources.Fonts
{
    // The names are the PDF base font names.
    public enum StandardFonts
    {
        Helvetica,
    }
}

namespace Apitron.PDF.Kit.FlowLayout.Content
{
    public class TextBlock
    {
        public TextBlock(string text)
        {
            Text = text ?? "";
        }

        public string Text { get; }
        public Font Font { get; set; }
        public Display Display { get; set; }
        public Color Color { get; set; } = RgbColors.Black;
        public double Width { get; set; }
        public double Height { get; set; }
        public Color Background { get; set; } = RgbColors.Transparent;
        public double LineHeight { get; set; }
        public VerticalAlign VerticalAlign { get; set; }
        public Border Border { get; set; }
        public Color BorderColor { get; set; } = RgbColors.Black;
        public Align Align { get; set; }

        // One line in a box of width x height with its origin at the bottom left. The line box sits at
        // the bottom (VerticalAlign.Bottom) with the text in its middle; the text width is taken
        // as half an em a character, near the average of Helvetica.
        internal void Draw(StringBuilder operators, double width, double height, PdfDictionary fonts)
        {
            width = Width > 0 ? Width : width;
            height = Height > 0 ? Height : height;
            operators.Append("q\n");
            if (!Background.IsTransparent)
            {
                operators.Append($"{Background} rg 0 0 {FormatNumber(width)} {FormatNumber(height)} re f\n");
            }
            if (Border == Border.Solid)
            {
                operators.Append($"{BorderColor} RG 1 w 0.5 0.5 {FormatNumber(width - 1)} {FormatNumber(height - 1)} re S\n");
            }
            Font font = Font ?? new Font(StandardFonts.Helvetica, 10);
            string name = "/" + font.Name;
            if (fonts.Elements.GetDictionary(name) == null)
            {
                var dict = new PdfDictionary(fonts.Owner);
                dict.Elements.SetName("/Type", "/Font");
                dict.Elements.SetName("/Subtype", "/Type1");
                dict.Elements.SetName("/BaseFont", name);
                dict.Elements.SetName("/Encoding", "/WinAnsiEncoding");
                fonts.Elements[name] = dict;
            }
            double lineHeight = LineHeight > 0 ? LineHeight : font.Size * 1.2;
            double x = Align == Align.Center ? (width - Text.Length * font.Size / 2) / 2 : 2;
            double y = (lineHeight - font.Size) / 2 + font.Size * 0.22;
            operators.Append($"BT {name} {FormatNumber(font.Size)} Tf {Color} rg {FormatNumber(x)} {FormatNumber(y)} Td (");
            foreach (char c in Text)
            {
                if (c == '(' || c == ')' || c == '\\')
                {
                    operators.Append('\\');
                }
                operators.Append(c < 256 ? c : '?');
            }
            operators.Append(") Tj ET\nQ\n");
        }

        internal static string FormatNumber(double value)
        {
            return value.ToString("0.###", CultureInfo.InvariantCulture);
        }
    }
}

namespace Apitron.PDF.Kit.Styles
{
    public class Color
    {
        internal Color(double red, double green, double blue, bool transparent = false)
        {
            Red = red;
            Green = green;
            Blue = blue;
            IsTransparent = transparent;
        }

        internal double Red { get; }
        internal double Green { get; }
        internal double Blue { get; }
        internal bool IsTransparent { get; }

        // The three operands of the rg and RG operators.
        public override string ToString()
        {
            return TextBlock.FormatNumber(Red) + " " + TextBlock.FormatNumber(Green) + " " + TextBlock.FormatNumber(Blue);
        }
    }

    public static class RgbColors
    {
        public static readonly Color Black = new Color(0, 0, 0);
        public static readonly Color Transparent = new Color(0, 0, 0, true);
    }
}

namespace Apitron.PDF.Kit.Styles.Text
{
    public class Font
    {
        public Font(StandardFonts font, double size)
        {
            Name = font.ToString();
            Size = size;
        }

        internal string Name { get; }
        internal double Size { get; }
    }
}

namespace Apitron.PDF.Kit.Styles.Appearance
{
    public enum Display
    {
        Block,
    }

    public enum VerticalAlign
    {
        Bottom,
    }

    public enum Border
    {
        None,
        Solid,
    }

    public enum Align
    {
        Left,
        Center,
    }
}
