using Florentis;
using BelraTix.ViewModel;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

/// <summary>
/// Sets the font of a control (Form1) or of the tablet wizard (STU_530Helper).
/// </summary>
internal static class FontAssigner
{
    internal static void Assign(Control control, Font font)
    {
        control.Font = font;
    }

    internal static void egs(AxWizCtl wizard, Font font)
    {
        wizard.SetFont(font);
    }
}

namespace ZalmeBex.Wacom
{
    // Helpers called by STU_530Helper: each one is the plain call or property it stands for.

    #region Traccia

    internal static class en
    {
        internal static void ebm(HomePageViewModel homePageViewModel, string text)
        {
            Trace.WriteLine(text);
        }
    }

    #endregion

    #region TabletField

    internal static class gs
    {
        internal static int efu(TabletField field)
        {
            return field.Page;
        }
    }

    internal static class fx
    {
        internal static int eee(TabletField field)
        {
            return field.Type;
        }
    }

    internal static class fy
    {
        internal static string eeg(TabletField field)
        {
            return field.SignImageBase64;
        }
    }

    internal static class ix
    {
        internal static void ejw(TabletField field, string value)
        {
            field.SignImageBase64 = value;
        }
    }

    internal static class gf
    {
        internal static string eeu(TabletField field)
        {
            return field.Value;
        }
    }

    internal static class jk
    {
        internal static void ekw(TabletField field, string value)
        {
            field.Value = value;
        }
    }

    internal static class jb
    {
        internal static void eke(TabletField field, string value)
        {
            field.SignData = value;
        }
    }

    internal static class hp
    {
        internal static string eho(TabletField field)
        {
            return field.Who;
        }
    }

    #endregion

    #region WizardParams

    internal static class hr
    {
        internal static string ehs(WizardParams parameters)
        {
            return parameters.Why;
        }
    }

    internal static class it
    {
        internal static float ejo(WizardParams parameters)
        {
            return parameters.SignWidth;
        }
    }

    internal static class iu
    {
        internal static uint ejq(WizardParams parameters)
        {
            return parameters.SignInk;
        }
    }

    internal static class iy
    {
        internal static Func<string, string> ejy(WizardParams parameters)
        {
            return parameters.Encrypt;
        }
    }

    internal static class ja
    {
        internal static string ekc(Func<string, string> encrypt, string text)
        {
            return encrypt(text);
        }
    }

    internal static class jc
    {
        internal static bool ekg(WizardParams parameters)
        {
            return parameters.OneSign;
        }
    }

    internal static class go
    {
        internal static bool efm(WizardParams parameters)
        {
            return parameters.SequenceSign;
        }
    }

    internal static class jj
    {
        internal static void eku(WizardParams parameters, bool value)
        {
            parameters.SequenceSign = value;
        }
    }

    internal static class jd
    {
        internal static Func<IEnumerable<TabletField>, bool> eki(WizardParams parameters)
        {
            return parameters.Ok;
        }
    }

    internal static class je
    {
        internal static Func<bool> ekk(WizardParams parameters)
        {
            return parameters.Cancel;
        }
    }

    internal static class jf
    {
        internal static bool ekm(Func<bool> callback)
        {
            return callback();
        }
    }

    internal static class jh
    {
        internal static Image ekq(WizardParams parameters)
        {
            return parameters.SignImage;
        }
    }

    #endregion

    #region NavigationContext

    internal static class ig
    {
        internal static int eis(STU_530Helper.NavigationContext context)
        {
            return context.offset;
        }
    }

    internal static class ih
    {
        internal static int eiu(STU_530Helper.NavigationContext context)
        {
            return context.height;
        }
    }

    internal static class ii
    {
        internal static int eiw(STU_530Helper.NavigationContext context)
        {
            return context.currentPage;
        }
    }

    internal static class ij
    {
        internal static void eiy(STU_530Helper.NavigationContext context, int value)
        {
            context.currentPage = value;
        }
    }

    internal static class ik
    {
        internal static IEnumerable<TabletPage> eja(STU_530Helper.NavigationContext context)
        {
            return context.pages;
        }
    }

    internal static class il
    {
        internal static IEnumerable<TabletField> ejc(STU_530Helper.NavigationContext context)
        {
            return context.fields;
        }
    }

    internal static class im
    {
        internal static WizardParams eje(STU_530Helper.NavigationContext context)
        {
            return context.parameters;
        }
    }

    internal static class ir
    {
        internal static TabletField ejm(STU_530Helper.NavigationContext context)
        {
            return context.currentField;
        }
    }

    internal static class gq
    {
        internal static bool efq(IEnumerable<TabletPage> pages, int pageIndex, int offset, int height, IEnumerable<TabletField> fields, TabletField targetField, WizardParams parameters)
        {
            return STU_530Helper.cci(pages, pageIndex, offset, height, fields, targetField, parameters);
        }
    }

    internal static class jg
    {
        internal static void eko(string text, string caption, STU_530Helper.NavigationContext context)
        {
            MessageBox.Show(text, caption);
        }
    }

    internal static class ic
    {
        internal static string eio(object id)
        {
            return id.ToString();
        }
    }

    #endregion

    #region Tavoletta

    internal static class gt
    {
        internal static void efw(AxWizCtl wizard)
        {
            wizard.Reset();
        }
    }

    internal static class hc
    {
        internal static void ego(AxWizCtl wizard, ObjectType type, string id, object x, object y, object data, object options)
        {
            wizard.AddObject(type, id, x, y, data, options);
        }
    }

    internal static class hw
    {
        internal static WizardCallback eic()
        {
            return new WizardCallback();
        }
    }

    internal static class hx
    {
        internal static void eie(WizardCallback callback, WizardCallback.Handler handler)
        {
            callback.EventHandler = handler;
        }
    }

    internal static class hy
    {
        internal static void eig(AxWizCtl wizard, WizardCallback callback)
        {
            wizard.SetEventHandler(callback);
        }
    }

    internal static class hz
    {
        internal static void eii(AxWizCtl wizard)
        {
            wizard.Display();
        }
    }

    internal static class hn
    {
        internal static object ehk(SigCtl sigCtl)
        {
            return sigCtl.Signature;
        }
    }

    internal static class iq
    {
        internal static bool ejk(SigObj signature)
        {
            return signature.IsCaptured;
        }
    }

    internal static class iv
    {
        internal static object ejs(SigObj signature, string file, int dimX, int dimY, string mimeType, float inkWidth, uint inkColor, uint backColor, float paddingX, float paddingY, RBFlags flags)
        {
            return signature.RenderBitmap(file, dimX, dimY, mimeType, inkWidth, inkColor, backColor, paddingX, paddingY, flags);
        }
    }

    internal static class iz
    {
        internal static string eka(SigObj signature)
        {
            return signature.SigText;
        }
    }

    #endregion

    #region Immagini e disegno

    internal static class fd
    {
        internal static Image ecq(TabletPage page)
        {
            return page.ImageResized;
        }
    }

    internal static class fh
    {
        internal static int ecy(Image image)
        {
            return image.Height;
        }
    }

    internal static class gu
    {
        /// <summary>
        /// Copies the band of the page image from offset down, height pixels high.
        /// </summary>
        internal static Image efy(Image image, int offset, int height)
        {
            Bitmap band = new Bitmap(image.Width, height);
            using (Graphics graphics = Graphics.FromImage(band))
            {
                graphics.DrawImage(image, new Rectangle(0, 0, image.Width, height), new Rectangle(0, offset, image.Width, height), GraphicsUnit.Pixel);
            }
            return band;
        }
    }

    internal static class fk
    {
        internal static Graphics ede(Image image)
        {
            return Graphics.FromImage(image);
        }
    }

    internal static class fl
    {
        internal static Font edg(string familyName, float emSize)
        {
            return new Font(familyName, emSize);
        }
    }

    internal static class hd
    {
        internal static Font egq(string familyName, float emSize, FontStyle style)
        {
            return new Font(familyName, emSize, style);
        }
    }

    internal static class fm
    {
        internal static Color edi()
        {
            return Color.Black;
        }
    }

    internal static class ef
    {
        internal static SolidBrush eaw(Color color)
        {
            return new SolidBrush(color);
        }
    }

    internal static class gl
    {
        internal static Pen efg()
        {
            return Pens.Black;
        }
    }

    internal static class gv
    {
        /// <summary>
        /// True when the row y falls inside the rectangle.
        /// </summary>
        internal static bool ega(Rectangle rectangle, int y)
        {
            return y >= rectangle.Top && y <= rectangle.Bottom;
        }
    }

    internal static class gz
    {
        internal static void egi(Graphics graphics, Brush brush, int x, int y, int width, int height)
        {
            graphics.FillRectangle(brush, x, y, width, height);
        }
    }

    internal static class ha
    {
        internal static void egk(ref Rectangle rectangle, int y)
        {
            rectangle.Y = y;
        }
    }

    internal static class gh
    {
        internal static StringFormat eey()
        {
            return new StringFormat();
        }
    }

    internal static class gi
    {
        internal static void efa(StringFormat format, StringAlignment alignment)
        {
            format.Alignment = alignment;
        }
    }

    internal static class gj
    {
        internal static void efc(StringFormat format, StringAlignment alignment)
        {
            format.LineAlignment = alignment;
        }
    }

    internal static class gg
    {
        internal static RectangleF eew(Rectangle rectangle)
        {
            return rectangle;
        }
    }

    internal static class gk
    {
        internal static void efe(Graphics graphics, string text, Font font, Brush brush, RectangleF layout, StringFormat format)
        {
            graphics.DrawString(text, font, brush, layout, format);
        }
    }

    internal static class fz
    {
        internal static byte[] eei(string text)
        {
            return Convert.FromBase64String(text);
        }
    }

    internal static class ga
    {
        internal static Stream eek(byte[] bytes)
        {
            return new MemoryStream(bytes);
        }
    }

    internal static class gb
    {
        internal static Image eem(Stream stream)
        {
            return Image.FromStream(stream);
        }
    }

    internal static class hb
    {
        internal static byte[] egm(Image image)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                image.Save(stream, ImageFormat.Png);
                return stream.ToArray();
            }
        }
    }

    internal static class ji
    {
        internal static string eks(byte[] bytes)
        {
            return Convert.ToBase64String(bytes);
        }
    }

    internal static class hg
    {
        internal static Bitmap egw(int width, int height)
        {
            return new Bitmap(width, height);
        }
    }

    #endregion

    #region Testo e date

    internal static class hf
    {
        internal static string egu(string format, object arg0, object arg1)
        {
            return string.Format(format, arg0, arg1);
        }
    }

    internal static class hi
    {
        internal static bool eha(string text1, string text2)
        {
            return text1 == text2;
        }
    }

    internal static class hj
    {
        internal static bool ehc(string text, string value)
        {
            return text.Contains(value);
        }
    }

    internal static class hq
    {
        internal static bool ehq(string text)
        {
            return string.IsNullOrEmpty(text);
        }
    }

    internal static class hs
    {
        internal static DateTime ehu()
        {
            return DateTime.Now;
        }
    }

    internal static class ht
    {
        internal static CultureInfo ehw(string name)
        {
            return new CultureInfo(name);
        }
    }

    internal static class hu
    {
        internal static string ehy(ref DateTime dateTime, string format, IFormatProvider provider)
        {
            return dateTime.ToString(format, provider);
        }
    }

    internal static class hv
    {
        internal static string eia(char c, int count)
        {
            return new string(c, count);
        }
    }

    #endregion
}
