/*
 * Wraps framework calls used by WinConfigurationViewModel: logging, text and number parsing, RGB
 * colours and brushes, message boxes, window resources, paths, and writing an XML file one node at
 * a time through an XmlTextWriter. Exceptions thrown inside a wrapper reach the caller unchanged.
 */
namespace BelraTix.ViewModel
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Text;
    using System.Windows;
    using System.Windows.Media;
    using System.Xml;
    using MediaColor = System.Windows.Media.Color;

    // Helpers called by WinConfigurationViewModel; ImageValidator is the only one that is more
    // than the plain call it stands for.

    internal static class LogWriter
    {
        internal static void Write(object source, string text)
        {
            // The category is the runtime type name of source, so a null source throws
            // NullReferenceException before anything is written.
            Trace.WriteLine(text, source.GetType().Name);
        }
    }

    internal static class TextValue
    {
        internal static string From(string text)
        {
            return text;
        }
    }

    internal static class TextSplitter
    {
        internal static string[] Split(string text, char[] separators)
        {
            // Adjacent separators give empty entries: "255,,0" split on ',' yields three strings,
            // and the middle one is empty.
            return text.Split(separators);
        }
    }

    internal static class TextLength
    {
        internal static int Of(string text)
        {
            return text.Length;
        }
    }

    internal static class ByteValue
    {
        internal static byte Parse(string text)
        {
            // Accepts only 0 to 255. "256" throws OverflowException and "abc" throws
            // FormatException.
            return byte.Parse(text);
        }
    }

    internal static class ColorBuilder
    {
        internal static MediaColor FromRgb(byte r, byte g, byte b)
        {
            // FromRgb always sets alpha to 255, so the colour is fully opaque.
            return MediaColor.FromRgb(r, g, b);
        }
    }

    internal static class BrushBuilder
    {
        internal static SolidColorBrush Create(MediaColor color)
        {
            return new SolidColorBrush(color);
        }
    }

    internal static class NormalColor
    {
        internal static MediaColor Get()
        {
            return Colors.White;
        }
    }

    internal static class ErrorColor
    {
        internal static MediaColor Get()
        {
            return Colors.Red;
        }
    }

    internal static class MessageDisplay
    {
        internal static void Show(string text)
        {
            MessageBox.Show(text);
        }
    }

    internal static class ObjectText
    {
        internal static string From(object value)
        {
            return value.ToString();
        }
    }

    internal static class WindowResources
    {
        internal static object Find(Window window, string key)
        {
            // FindResource throws ResourceReferenceKeyNotFoundException when no reachable
            // dictionary holds the key, unlike TryFindResource, which returns null.
            return window.FindResource(key);
        }
    }

    internal static class IntegerParser
    {
        internal static bool TryParse(string text, ref int value)
        {
            // The ref argument is overwritten even on failure: "12a" returns false and leaves
            // value at 0.
            return int.TryParse(text, out value);
        }
    }

    internal static class IntegerValue
    {
        internal static int Of(string text)
        {
            return int.Parse(text);
        }
    }

    internal static class TextComparer
    {
        /// <summary>
        /// True when the text differs from the default one.
        /// </summary>
        internal static bool Compare(string text, string defaultText)
        {
            // The comparison is ordinal and case-sensitive, so "Rosso" and "rosso" count as
            // different, and null differs from the empty string.
            return text != defaultText;
        }
    }

    internal static class ImageValidator
    {
        /// <summary>
        /// True when the path names a file that loads as an image.
        /// </summary>
        internal static bool IsValid(string path)
        {
            // File.Exists returns false rather than throwing for a null, empty or malformed path.
            if (!File.Exists(path))
            {
                return false;
            }
            try
            {
                // The using block disposes the image at once, so the file is not held locked after
                // the check.
                using (System.Drawing.Image.FromFile(path))
                {
                    return true;
                }
            }
            catch (Exception)
            {
                // Image.FromFile throws OutOfMemoryException for a file it cannot decode, so any
                // exception is read as "not an image".
                return false;
            }
        }
    }

    internal static class PathBuilder
    {
        internal static string Combine(string path1, string path2)
        {
            // An absolute second path replaces the first rather than being appended to it.
            return Path.Combine(path1, path2);
        }
    }

    internal static class TextEncoding
    {
        internal static Encoding Get()
        {
            return Encoding.UTF8;
        }
    }

    internal static class XmlWriterBuilder
    {
        internal static XmlTextWriter Create(string path, Encoding encoding)
        {
            // Creates or overwrites the file at path. The encoding is also named in the
            // declaration that WriteStartDocument writes.
            return new XmlTextWriter(path, encoding);
        }
    }

    internal static class XmlIndentation
    {
        internal static void Set(XmlTextWriter writer, int indentation)
        {
            // Indentation takes effect only when Formatting is Indented, which is set through
            // XmlFormatting.
            writer.Indentation = indentation;
        }
    }

    internal static class XmlFormatting
    {
        internal static void Set(XmlTextWriter writer, Formatting formatting)
        {
            writer.Formatting = formatting;
        }
    }

    internal static class XmlDocumentStart
    {
        internal static void Write(XmlTextWriter writer)
        {
            writer.WriteStartDocument();
        }
    }

    internal static class XmlElementStart
    {
        internal static void Write(XmlTextWriter writer, string name)
        {
            writer.WriteStartElement(name);
        }
    }

    internal static class XmlValueWriter
    {
        internal static void Write(XmlTextWriter writer, string value)
        {
            writer.WriteString(value);
        }
    }

    internal static class XmlElementEnd
    {
        internal static void Write(XmlTextWriter writer)
        {
            writer.WriteEndElement();
        }
    }

    internal static class XmlWriterEnd
    {
        internal static void Finish(XmlTextWriter writer)
        {
            // WriteEndDocument closes any elements still open, so the output stays well formed
            // even when an XmlElementEnd call is missing.
            writer.WriteEndDocument();
        }
    }

    internal static class Disposer
    {
        internal static void Dispose(IDisposable value)
        {
            // Disposing the XmlTextWriter flushes and closes the underlying file, and the output
            // may be incomplete until then.
            value.Dispose();
        }
    }

    internal static class TextJoiner
    {
        internal static string Concat(string text1, string text2)
        {
            // string.Concat treats null as empty, so Concat(null, "x") gives "x".
            return string.Concat(text1, text2);
        }
    }
}
