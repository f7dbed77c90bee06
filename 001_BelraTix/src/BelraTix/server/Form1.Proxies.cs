/*
 * Wraps, one call each, the Windows Forms operations used to build the signing form. These cover
 * creating controls and a resource manager, loading resource objects, setting layout, colour, font
 * and button-style properties, wiring Click handlers and adding controls to their parents. The
 * colour providers at the end each return one fixed colour.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

// Helpers called by Form1.InitializeComponent: each one is the plain designer call it stands for.

internal static class ResourceManagerFactory
{
    internal static ComponentResourceManager Create(Type type)
    {
        // Resources are looked up under the type's full name in the type's assembly.
        return new ComponentResourceManager(type);
    }
}

internal static class TypeHandleResolver
{
    internal static Type Resolve(RuntimeTypeHandle handle)
    {
        // Turns a RuntimeTypeHandle, such as typeof(Form1).TypeHandle, back into its Type.
        return Type.GetTypeFromHandle(handle);
    }
}

internal static class ImageResourceLoader
{
    internal static object Load(ComponentResourceManager resources, string name)
    {
        // Returns null rather than throwing when no resource has that name. The caller must cast
        // the object, for example to Image.
        return resources.GetObject(name);
    }
}

internal static class WebBrowserFactory
{
    internal static WebBrowser Create()
    {
        return new WebBrowser();
    }
}

internal static class ButtonFactory
{
    internal static Button Create()
    {
        return new Button();
    }
}

internal static class LabelFactory
{
    internal static Label Create()
    {
        return new Label();
    }
}

internal static class LayoutSuspender
{
    internal static void Suspend(Control control)
    {
        // Layout is deferred until the matching ResumeLayout. Suspend calls nest, so every Suspend
        // needs its own Resume.
        control.SuspendLayout();
    }
}

internal static class LayoutResumer
{
    /// <summary>
    /// Closes the designer block opened by LayoutSuspender.Suspend.
    /// </summary>
    internal static void Resume(Form form, bool performLayout)
    {
        // With performLayout true, the layout deferred since Suspend runs at once; with false it
        // waits for the next layout pass.
        form.ResumeLayout(performLayout);
    }
}

internal static class AnchorSetter
{
    internal static void Set(Control control, AnchorStyles value)
    {
        // Anchored edges keep their distance from the parent's edges when the form is resized.
        control.Anchor = value;
    }
}

internal static class LocationSetter
{
    internal static void Set(Control control, Point value)
    {
        control.Location = value;
    }
}

internal static class SizeSetter
{
    internal static void Set(Control control, Size value)
    {
        control.Size = value;
    }
}

internal static class ClientSizeSetter
{
    internal static void Set(Form form, Size value)
    {
        // ClientSize excludes the title bar and borders, so the outer form is larger than this
        // value.
        form.ClientSize = value;
    }
}

internal static class NameSetter
{
    internal static void Set(Control control, string value)
    {
        control.Name = value;
    }
}

internal static class FormNameSetter
{
    /// <summary>
    /// The designer names the form just before it sets its Text.
    /// </summary>
    internal static void Set(Form form, string value)
    {
        form.Name = value;
    }
}

internal static class TextSetter
{
    internal static void Set(Control control, string value)
    {
        control.Text = value;
    }
}

internal static class MinimumSizeSetter
{
    internal static void Set(Control control, Size value)
    {
        control.MinimumSize = value;
    }
}

internal static class TabIndexSetter
{
    internal static void Set(Control control, int value)
    {
        control.TabIndex = value;
    }
}

internal static class BackColorSetter
{
    internal static void Set(Control control, Color value)
    {
        control.BackColor = value;
    }
}

internal static class ForeColorSetter
{
    internal static void Set(Control control, Color value)
    {
        control.ForeColor = value;
    }
}

internal static class ImageSetter
{
    internal static void Set(ButtonBase button, Image value)
    {
        // Sets BackgroundImage, not Image, so BackgroundLayoutSetter decides how the picture fills
        // the button.
        button.BackgroundImage = value;
    }
}

internal static class BackgroundLayoutSetter
{
    internal static void Set(Control control, ImageLayout value)
    {
        control.BackgroundImageLayout = value;
    }
}

internal static class FlatAppearanceAccessor
{
    internal static FlatButtonAppearance Get(ButtonBase button)
    {
        // Values set on this object show only while the button's FlatStyle is Flat.
        return button.FlatAppearance;
    }
}

internal static class FlatBorderColorSetter
{
    internal static void Set(FlatButtonAppearance appearance, Color value)
    {
        appearance.BorderColor = value;
    }
}

internal static class FlatStyleSetter
{
    internal static void Set(ButtonBase button, FlatStyle value)
    {
        button.FlatStyle = value;
    }
}

internal static class VisibilitySetter
{
    /// <summary>
    /// Last property of each coloured button before its Click, where the designer writes
    /// UseVisualStyleBackColor.
    /// </summary>
    internal static void Set(ButtonBase button, bool value)
    {
        // When the value is true and visual styles are on, the system theme paints the button's
        // background instead of BackColor.
        button.UseVisualStyleBackColor = value;
    }
}

internal static class FontAssigner
{
    internal static void Assign(Control control, Font font)
    {
        control.Font = font;
    }
}

internal static class FontFactory
{
    internal static Font Create(string familyName, float emSize, FontStyle style, GraphicsUnit unit, byte gdiCharSet)
    {
        // emSize is measured in the given unit, so the same number gives different sizes for Point
        // and Pixel.
        return new Font(familyName, emSize, style, unit, gdiCharSet);
    }
}

internal static class ClickBinder
{
    internal static void Bind(Control control, EventHandler handler)
    {
        // Adds to the event, so binding the same handler twice makes it run twice per click.
        control.Click += handler;
    }
}

internal static class PaddingSetter
{
    internal static void Set(Control control, Padding value)
    {
        // Padding is space inside the control's bounds, while MarginSetter sets space outside
        // them.
        control.Padding = value;
    }
}

internal static class MarginSetter
{
    internal static void Set(Control control, Padding value)
    {
        control.Margin = value;
    }
}

internal static class TextAlignSetter
{
    internal static void Set(Label label, ContentAlignment value)
    {
        label.TextAlign = value;
    }
}

internal static class AutoScaleDimensionsSetter
{
    internal static void Set(ContainerControl control, SizeF value)
    {
        control.AutoScaleDimensions = value;
    }
}

internal static class AutoScaleModeSetter
{
    internal static void Set(ContainerControl control, AutoScaleMode value)
    {
        // Scaling compares AutoScaleDimensions with the current font or DPI, as the mode chooses,
        // so this setter and AutoScaleDimensionsSetter work as a pair.
        control.AutoScaleMode = value;
    }
}

internal static class ControlsAccessor
{
    internal static Control.ControlCollection Get(Control control)
    {
        return control.Controls;
    }
}

internal static class ControlAdder
{
    internal static void Add(Control.ControlCollection controls, Control control)
    {
        // Adding a control sets its Parent. A control already in another collection is moved, not
        // copied.
        controls.Add(control);
    }
}

// The form's colours are not in the sources: these are plain choices, one per role.

internal static class ColorProvider
{
    internal static Color Get()
    {
        // Returns the same White as NavColorProvider and ForeColorProvider, but as a separate
        // method, so this role's colour can change without affecting the others.
        return Color.White;
    }
}

internal static class OkColorProvider
{
    internal static Color Get()
    {
        return Color.ForestGreen;
    }
}

internal static class CancelColorProvider
{
    internal static Color Get()
    {
        return Color.Firebrick;
    }
}

internal static class NavColorProvider
{
    internal static Color Get()
    {
        return Color.White;
    }
}

internal static class BorderColorProvider
{
    internal static Color Get()
    {
        return Color.Gray;
    }
}

internal static class ForeColorProvider
{
    internal static Color Get()
    {
        return Color.White;
    }
}
