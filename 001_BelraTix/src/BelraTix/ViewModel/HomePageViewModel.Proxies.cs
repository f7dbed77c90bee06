/*
 * Each class reads one value from an Apitron Kit object and returns it unchanged. A widget's
 * Boundary gives left, bottom, width and height, and a SignatureField gives its name.
 */
using Apitron.PDF.Kit.Interactive.Annotations;
using Apitron.PDF.Kit.Interactive.Forms;

namespace BelraTix.ViewModel
{
    // Helpers called by HomePageViewModel.VaiSuTavoletta_STU_5: the rectangle of a signature
    // field's widget and the field's name.

    internal static class PositionX
    {
        internal static double Get(WidgetAnnotation widget)
        {
            return widget.Boundary.Left;
        }
    }

    internal static class PositionY
    {
        internal static double Get(WidgetAnnotation widget)
        {
            // Bottom is used as Y, so the position is the rectangle's lower-left corner, matching
            // PDF page coordinates that grow upward.
            return widget.Boundary.Bottom;
        }
    }

    internal static class Width
    {
        internal static double Get(WidgetAnnotation widget)
        {
            return widget.Boundary.Width;
        }
    }

    internal static class Height
    {
        internal static double Get(WidgetAnnotation widget)
        {
            return widget.Boundary.Height;
        }
    }

    internal static class Name
    {
        internal static string Get(SignatureField field)
        {
            // ConcludiFirma compares this name, with underscores replaced by dots, to each Campo
            // Id.
            return field.FieldName;
        }
    }
}
