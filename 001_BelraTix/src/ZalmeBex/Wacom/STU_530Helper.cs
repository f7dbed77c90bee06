/*
 * Builds the screens of a signature tablet's wizard control and reacts to taps on them.
 * BuildScreen either renders one vertical band of a document page, with its fields overlaid and
 * navigation icons around it, or renders a signature-capture screen for a single target field. It
 * then registers the request's event handler and displays the screen. OnTap decodes a tapped
 * object id into a scroll step, a confirm, save, cancel or sign-all command, or a field tap, and
 * then calls BuildScreen again with updated state from a NavigationContext. Fields are changed in
 * place (images, signature data, values), so each later render shows what earlier taps stored.
 */
using Florentis;
using Microsoft.CSharp.RuntimeBinder;
using BelraTix;
using BelraTix.ViewModel;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace ZalmeBex.Wacom
{
    public static partial class STU_530Helper
    {
        /// <summary>
        /// Signature control whose Signature is put on the capture screen and read back as a SigObj
        /// when the signature is confirmed.
        /// </summary>
        private static SigCtl sigCtl;
        private static readonly string defaultName;
        /// <summary>
        /// Icon images added as tappable objects on the page view. The certificate icon is only
        /// added when at least one field satisfies isSignedField.
        /// </summary>
        private static byte[] topLeftIcon;
        private static byte[] scrollUpIcon;
        private static byte[] bottomRightIcon;
        private static byte[] scrollDownIcon;
        private static byte[] certificateIcon;
        private static byte[] signIcon;
        private static byte[] sealIcon;
        public static byte[] _slide;
        public static byte[] _iconWarn;
        private static HomePageViewModel homePageViewModel;
        /// <summary>
        /// Recomputed on each page-view render from the field list and shared by both passes over
        /// the fields. When true, checkbox fields are drawn as framed text instead of checkbox
        /// objects, and type-3 fields get a frame instead of a placeholder. The signature screen
        /// does not update it.
        /// </summary>
        private static bool hasImageFields;
        private static Color requiredColor;
        private static Color optionalColor;
        private static Color placeholderColor;
        /// <summary>
        /// requiredBrush fills unsigned type-0 placeholders, the marker square of required
        /// checkboxes, and type-3 placeholders whose Id contains the required marker. optionalBrush
        /// and placeholderBrush cover the other cases.
        /// </summary>
        private static Brush requiredBrush;
        private static Brush optionalBrush;
        private static Brush placeholderBrush;
        private static string labelText;
        private static string captionText;
        /// <summary>
        /// Runtime-binder call site built the first time a signature screen is shown and reused
        /// after that. It is needed because sigCtl.Signature is passed as a dynamic object to the
        /// wizard member named in the string table.
        /// </summary>
        private static CallSite<Action<CallSite, AxWizCtl, ObjectType, string, int, int, object, object>> signatureObjectSite;

        /// <summary>
        /// Builds one screen of the tablet wizard from the page list and returns false, with
        /// nothing shown, when there are no pages or the page index is out of range. With a target
        /// field it builds the signature-capture screen instead of the page view. Here Offset
        /// carries the vertical scroll position and Height the height of the visible band.
        /// </summary>
        internal static bool BuildScreen(IEnumerable<TabletPage> pages, int pageIndex, int offset, int height, IEnumerable<TabletField> fields, TabletField targetField = null, WizardParams parameters = null)
        {
            // The request carries this render's arguments. Its OnWizardEvent later becomes the
            // screen's event handler, so each displayed screen keeps the request it was built
            // from.
            RenderRequest request = new RenderRequest();
            request.Pages = pages;
            request.PageIndex = pageIndex;
            request.Offset = offset;
            request.Height = height;
            request.Fields = fields;
            request.TargetField = targetField;
            request.Parameters = parameters;
            Trace.WriteLine(StringResources.GetString(36438));
            // Without a wizard control nothing is built. The control is not reset, so whatever it
            // last showed is left untouched.
            if (wizCtl == null)
            {
                return false;
            }
            // An empty page list returns false before the target-field override can read a page
            // index.
            if (request.Pages == null || request.Pages.Count() <= 0)
            {
                return false;
            }

            // A target field overrides the page index and scroll position so that the field sits
            // in the middle of the visible band. For example, a field at Y 900 with height 100 and
            // a band of 400 gives 900 + 50 - 200 = 750. A field near the top gives a negative
            // result, which is clamped to 0 here; one past the page end is clamped after signing.
            if (request.TargetField != null)
            {
                request.PageIndex = request.TargetField.Page;
                request.Offset = request.TargetField.Boundary.Y + request.TargetField.Boundary.Height / 2 - request.Height / 2;
                if (request.Offset < 0)
                {
                    request.Offset = 0;
                }
            }

            // This check runs after the target override, so a target field whose Page is outside
            // the list also returns false.
            if (request.PageIndex < 0 || request.PageIndex >= request.Pages.Count())
            {
                return false;
            }

            // Reset clears the previous screen. Every object added below belongs to the new screen
            // only, which is why each navigation step rebuilds everything.
            wizCtl.Reset();

            if (request.TargetField == null)
            {
                // An empty ImageResized page returns false after the Reset above, so the control
                // has been cleared but nothing new is displayed.
                Image pageImage = request.Pages.ElementAt(request.PageIndex).ImageResized;
                if (pageImage == null)
                {
                    return false;
                }
                // visibleImage is the band that is drawn on and sent to the tablet. From here on,
                // field Y coordinates are shifted up by Offset to fit the band.
                Image visibleImage = ImageBand.Copy(pageImage, request.Offset, request.Height);
                // The predicate delegate is created from Instance on first use and cached in the
                // static field. The same lazy pattern is used for every FieldPredicates member
                // below.
                hasImageFields = request.Fields.Count(FieldPredicates.isImageField ?? (FieldPredicates.isImageField = FieldPredicates.Instance.IsImageField)) > 0;
                using (Graphics graphics = Graphics.FromImage(visibleImage))
                using (Font font = new Font(StringResources.GetString(36472), ResourceArrays.GetFloatValue(0)))
                using (SolidBrush textBrush = new SolidBrush(Color.Black))
                {
                    // This first pass paints static content into the band bitmap. The second pass
                    // further down adds the tappable objects on top of it.
                    foreach (TabletField field in request.Fields)
                    {
                        // Fields from other pages are skipped. For example, a field with Y 1000
                        // and height 80 under Offset 900 is drawn at Y 100 in the band.
                        if (field.Page == request.PageIndex)
                        {
                            // A field is drawn when its top or its bottom falls inside the visible
                            // band, from Offset to Offset + Height.
                            if (BandRows.Contains(field.Boundary, request.Offset) || BandRows.Contains(field.Boundary, request.Offset + request.Height))
                            {
                                // A type-0 field that already has a signature image is drawn with
                                // a frame and gets no tappable object in the second pass, so it
                                // cannot be signed again from here.
                                if (field.Type == 0 && field.SignImageBase64 != null)
                                {
                                    using (Image fieldImage = Image.FromStream(new MemoryStream(Convert.FromBase64String(field.SignImageBase64))))
                                    {
                                        graphics.DrawImage(fieldImage, field.Boundary.X, field.Boundary.Y - request.Offset, field.Boundary.Width, field.Boundary.Height);
                                        graphics.DrawRectangle(Pens.Black, field.Boundary.X, field.Boundary.Y - request.Offset, field.Boundary.Width, field.Boundary.Height);
                                    }
                                    continue;
                                }
                                // A signed type-3 field is drawn like a signed type-0 field. An
                                // unsigned one is framed only when image fields exist; otherwise
                                // it gets a placeholder in the second pass.
                                if (field.Type == 3)
                                {
                                    if (field.SignImageBase64 != null)
                                    {
                                        using (Image fieldImage = Image.FromStream(new MemoryStream(Convert.FromBase64String(field.SignImageBase64))))
                                        {
                                            graphics.DrawImage(fieldImage, field.Boundary.X, field.Boundary.Y - request.Offset, field.Boundary.Width, field.Boundary.Height);
                                            graphics.DrawRectangle(Pens.Black, field.Boundary.X, field.Boundary.Y - request.Offset, field.Boundary.Width, field.Boundary.Height);
                                        }
                                        continue;
                                    }
                                    if (hasImageFields)
                                    {
                                        graphics.DrawRectangle(Pens.Black, field.Boundary.X, field.Boundary.Y - request.Offset, field.Boundary.Width, field.Boundary.Height);
                                    }
                                }
                                else if (field.Type == 2)
                                {
                                    // Without image fields, a small square coloured by Required is
                                    // painted just above and left of the field's origin, and the
                                    // checkbox object itself is added in the second pass.
                                    if (!hasImageFields)
                                    {
                                        Brush brush = field.Required ? requiredBrush : optionalBrush;
                                        graphics.FillRectangle(brush, field.Boundary.X - 4, field.Boundary.Y - request.Offset - 2, ResourceArrays.GetIntValue(11), ResourceArrays.GetIntValue(11));
                                    }
                                    else
                                    {
                                        // With image fields there is no checkbox object. The
                                        // current Value is drawn as text centred at the top of the
                                        // field's box, and the box is framed.
                                        if (field.Value != null)
                                        {
                                            Rectangle rect = field.Boundary;
                                            rect.Y = rect.Y - request.Offset;
                                            StringFormat format = new StringFormat();
                                            format.Alignment = StringAlignment.Center;
                                            format.LineAlignment = StringAlignment.Near;
                                            graphics.DrawString(field.Value, font, textBrush, rect, format);
                                        }
                                        graphics.DrawRectangle(Pens.Black, field.Boundary.X, field.Boundary.Y - request.Offset, field.Boundary.Width, field.Boundary.Height);
                                    }
                                }
                            }
                        }
                    }
                }

                // The finished band is sent as one PNG image object and then disposed. Only its
                // bytes are kept by the wizard call.
                wizCtl.AddObject((ObjectType)ResourceArrays.GetIntValue(12), "", StringResources.GetString(36470), StringResources.GetString(36467), ImageBytes.ToPng(visibleImage), null);
                visibleImage.Dispose();
                // The page counter appears only for multi-page documents. For example, PageIndex 1
                // of 3 pages is formatted with 2 and 3.
                if (request.Pages.Count() > 1)
                {
                    wizCtl.SetFont(new Font(StringResources.GetString(36495), ResourceArrays.GetFloatValue(1), FontStyle.Regular));
                    wizCtl.AddObject((ObjectType)ResourceArrays.GetIntValue(0), StringResources.GetString(36487), ResourceArrays.GetIntValue(13), 0, string.Format(StringResources.GetString(36509), request.PageIndex + 1, request.Pages.Count()), null);
                }

                wizCtl.SetFont(new Font(StringResources.GetString(36495), ResourceArrays.GetFloatValue(2), FontStyle.Regular));
                // The top-left icon is added on any view other than the first band of the first
                // page.
                if (request.PageIndex > 0 || request.Offset > 0)
                {
                    wizCtl.AddObject((ObjectType)ResourceArrays.GetIntValue(12), StringResources.GetString(36497), StringResources.GetString(36524), StringResources.GetString(36467), topLeftIcon, null);
                }
                // The scroll-up icon is added only when there is content above the band on this
                // page.
                if (request.Offset > 0)
                {
                    wizCtl.AddObject((ObjectType)ResourceArrays.GetIntValue(12), StringResources.GetString(36522), StringResources.GetString(36524), ResourceArrays.GetIntValue(14), scrollUpIcon, null);
                }
                // The scroll-down icon is added while the band ends above the page bottom. For
                // example, Offset 600 and Height 400 on a 1200-high page give 1000 < 1200, so it
                // is shown.
                if (request.Offset + request.Height < pageImage.Height)
                {
                    wizCtl.AddObject((ObjectType)ResourceArrays.GetIntValue(12), StringResources.GetString(36512), StringResources.GetString(36524), ResourceArrays.GetIntValue(15), scrollDownIcon, null);
                }
                // The bottom-right icon is added when there is a later page or more content below
                // on this page.
                if (request.PageIndex < request.Pages.Count() - 1 || request.Offset + request.Height < pageImage.Height)
                {
                    wizCtl.AddObject((ObjectType)ResourceArrays.GetIntValue(12), StringResources.GetString(36536), StringResources.GetString(36524), StringResources.GetString(36533), bottomRightIcon, null);
                }
                // Sign and seal icons are added on every page view.
                wizCtl.AddObject((ObjectType)ResourceArrays.GetIntValue(12), StringResources.GetString(36556), StringResources.GetString(36524), ResourceArrays.GetIntValue(16), signIcon, null);
                wizCtl.AddObject((ObjectType)ResourceArrays.GetIntValue(12), StringResources.GetString(36555), StringResources.GetString(36524), ResourceArrays.GetIntValue(17), sealIcon, null);
                if (request.Fields.Count(FieldPredicates.isSignedField ?? (FieldPredicates.isSignedField = FieldPredicates.Instance.IsSignedField)) > 0)
                {
                    wizCtl.AddObject((ObjectType)ResourceArrays.GetIntValue(12), StringResources.GetString(36574), StringResources.GetString(36524), ResourceArrays.GetIntValue(18), certificateIcon, null);
                }
                // This second pass adds the tappable objects. Each uses field.Id as its object id,
                // which is how OnTap later finds the field that was touched.
                foreach (TabletField field in request.Fields)
                {
                    if (field.Page == request.PageIndex)
                    {
                        if (BandRows.Contains(field.Boundary, request.Offset) || BandRows.Contains(field.Boundary, request.Offset + request.Height))
                        {
                            switch (field.Type)
                            {
                                case 0:
                                    {
                                        if (field.SignImageBase64 != null)
                                        {
                                            continue;
                                        }
                                        // An unsigned type-0 field gets a solid placeholder image
                                        // with the field's size, filled with requiredBrush and
                                        // placed at its band position.
                                        Bitmap placeholder = new Bitmap(field.Boundary.Width, field.Boundary.Height);
                                        using (Graphics placeholderGraphics = Graphics.FromImage(placeholder))
                                        {
                                            placeholderGraphics.FillRectangle(requiredBrush, 0, 0, field.Boundary.Width, field.Boundary.Height);
                                        }
                                        wizCtl.AddObject((ObjectType)ResourceArrays.GetIntValue(12), field.Id, field.Boundary.X, field.Boundary.Y - request.Offset, ImageBytes.ToPng(placeholder), null);
                                        placeholder.Dispose();
                                        continue;
                                    }
                                case 2:
                                    {
                                        if (hasImageFields)
                                        {
                                            continue;
                                        }
                                        // The checked option bit is OR-ed into the base options
                                        // only when Value equals the string-table entry.
                                        CheckboxOptions checkboxOptions = (CheckboxOptions)ResourceArrays.GetIntValue(8);
                                        if (field.Value == StringResources.GetString(36571))
                                        {
                                            checkboxOptions |= (CheckboxOptions)ResourceArrays.GetIntValue(7);
                                        }
                                        wizCtl.AddObject((ObjectType)ResourceArrays.GetIntValue(8), field.Id, field.Boundary.X, field.Boundary.Y - request.Offset, null, checkboxOptions);
                                        continue;
                                    }
                                case 3:
                                    {
                                        // A type-3 placeholder is added only when the field is
                                        // unsigned and there are no image fields. The brush
                                        // depends on whether the Id contains the marker string.
                                        if (field.SignImageBase64 == null && !hasImageFields)
                                        {
                                            Bitmap placeholder = new Bitmap(field.Boundary.Width, field.Boundary.Height);
                                            using (Graphics placeholderGraphics = Graphics.FromImage(placeholder))
                                            {
                                                Brush brush = field.Id.Contains(StringResources.GetString(36565)) ? requiredBrush : placeholderBrush;
                                                placeholderGraphics.FillRectangle(brush, 0, 0, field.Boundary.Width, field.Boundary.Height);
                                            }
                                            wizCtl.AddObject((ObjectType)ResourceArrays.GetIntValue(12), field.Id, field.Boundary.X, field.Boundary.Y - request.Offset, ImageBytes.ToPng(placeholder), null);
                                            placeholder.Dispose();
                                        }
                                        continue;
                                    }
                                default:
                                    continue;
                            }
                        }
                    }
                }
            }
            else
            {
                // Signature screen. TargetField is non-null here and has already set PageIndex and
                // Offset. Parameters must be non-null, because Why is read without a check.
                if (signatureObjectSite == null)
                {
                    CSharpArgumentInfo[] argumentInfo = new CSharpArgumentInfo[]
                    {
                        CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.UseCompileTimeType, null),
                        CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.UseCompileTimeType | CSharpArgumentInfoFlags.Constant, null),
                        CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.UseCompileTimeType | CSharpArgumentInfoFlags.Constant, null),
                        CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.UseCompileTimeType | CSharpArgumentInfoFlags.Constant, null),
                        CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.UseCompileTimeType | CSharpArgumentInfoFlags.Constant, null),
                        CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null),
                        CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.Constant, null)
                    };
                    signatureObjectSite = CallSite<Action<CallSite, AxWizCtl, ObjectType, string, int, int, object, object>>.Create(
                        Microsoft.CSharp.RuntimeBinder.Binder.InvokeMember((CSharpBinderFlags)ResourceArrays.GetIntValue(19), StringResources.GetString(36562), null, typeof(STU_530Helper), argumentInfo));
                }
                // The signature control's Signature is placed at 0,0 through the cached dynamic
                // call site.
                signatureObjectSite.Target(signatureObjectSite, wizCtl, (ObjectType)ResourceArrays.GetIntValue(9), StringResources.GetString(36580), 0, 0, sigCtl.Signature, null);

                // When the field's Who is empty, a default text from the string table is shown
                // instead.
                string deviceName = string.IsNullOrEmpty(request.TargetField.Who) ? StringResources.GetString(36576) : request.TargetField.Who;
                string deviceInfo = request.Parameters.Why;
                // The timestamp is formatted with a fixed culture, so its layout does not depend
                // on the machine's regional settings.
                string timestamp = DateTime.Now.ToString(StringResources.GetString(36603), new CultureInfo(StringResources.GetString(35102)));
                wizCtl.SetFont(new Font(StringResources.GetString(36495), ResourceArrays.GetFloatValue(3), FontStyle.Regular));

                wizCtl.AddObject((ObjectType)ResourceArrays.GetIntValue(0), StringResources.GetString(35092), StringResources.GetString(36470), StringResources.GetString(36467), deviceInfo, null);
                // This text row repeats one character a number of times, both taken from the value
                // table, and is placed between the other text rows.
                wizCtl.AddObject((ObjectType)ResourceArrays.GetIntValue(0), StringResources.GetString(35088), ResourceArrays.GetIntValue(22), ResourceArrays.GetIntValue(23), new string((char)ResourceArrays.GetIntValue(24), ResourceArrays.GetIntValue(25)), null);
                wizCtl.AddObject((ObjectType)ResourceArrays.GetIntValue(0), StringResources.GetString(35116), ResourceArrays.GetIntValue(22), ResourceArrays.GetIntValue(26), deviceName, null);
                wizCtl.AddObject((ObjectType)ResourceArrays.GetIntValue(0), StringResources.GetString(35112), ResourceArrays.GetIntValue(22), ResourceArrays.GetIntValue(27), timestamp, null);
                wizCtl.SetFont(new Font(StringResources.GetString(36495), ResourceArrays.GetFloatValue(2), FontStyle.Regular));
                // Three buttons are added at positions from the value table. Their ids come back
                // to OnTap as the confirm and other commands.
                wizCtl.AddObject((ObjectType)ResourceArrays.GetIntValue(7), StringResources.GetString(35108), 0, StringResources.GetString(36533), StringResources.GetString(35108), ResourceArrays.GetIntValue(28));
                wizCtl.AddObject((ObjectType)ResourceArrays.GetIntValue(7), StringResources.GetString(35111), ResourceArrays.GetIntValue(29), StringResources.GetString(36533), StringResources.GetString(35133), ResourceArrays.GetIntValue(28));
                wizCtl.AddObject((ObjectType)ResourceArrays.GetIntValue(7), StringResources.GetString(35126), ResourceArrays.GetIntValue(30), StringResources.GetString(36533), StringResources.GetString(35149), ResourceArrays.GetIntValue(28));
            }
            // The handler is attached before Display, so taps on this screen go to this render's
            // request.
            WizardCallback callback = new WizardCallback();
            callback.EventHandler = new WizardCallback.Handler(request.OnWizardEvent);
            wizCtl.SetEventHandler(callback);
            wizCtl.Display();
            return true;
        }

        /// <summary>
        /// Each tapped id is compared in turn with the command ids from the string table, and the
        /// first match handles the tap and returns. An id that matches no command is treated as a
        /// field id.
        /// </summary>
        private static void OnTap(object ctl, object id, object type, NavigationContext context)
        {
            CommandInfo command = new CommandInfo();
            Trace.WriteLine(StringResources.GetString(35190));
            command.Name = id.ToString();
            string text = command.Name;

            if (text == StringResources.GetString(35220))
            {
                // Scrolls up one full band. For example, offset 900 with height 400 gives 500. At
                // offset 0 with a previous page, it moves to that page's bottom band: on a
                // 1200-high page the offset becomes 800.
                int offset = context.offset - context.height;
                if (context.offset == 0 && context.currentPage > 0)
                {
                    context.currentPage = context.currentPage - 1;
                    offset = context.pages.ElementAt(context.currentPage).ImageResized.Height - context.height;
                }
                if (offset < 0)
                {
                    offset = 0;
                }
                // When nothing moved, for example at the top of the first page, no redraw happens.
                if (offset == context.offset)
                {
                    return;
                }
                BuildScreen(context.pages, context.currentPage, offset, context.height, context.fields, null, context.parameters);
                return;
            }

            if (text == StringResources.GetString(35223))
            {
                // Same as the step above but moves a quarter band. With offset 300 and a band of
                // 400 the new offset is 200. At the top of a page it shows the previous page's
                // bottom band, as above.
                int offset = context.offset - context.height / 4;
                if (context.offset == 0 && context.currentPage > 0)
                {
                    context.currentPage = context.currentPage - 1;
                    offset = context.pages.ElementAt(context.currentPage).ImageResized.Height - context.height;
                }
                if (offset < 0)
                {
                    offset = 0;
                }
                if (offset == context.offset)
                {
                    return;
                }
                BuildScreen(context.pages, context.currentPage, offset, context.height, context.fields, null, context.parameters);
                return;
            }

            if (text == StringResources.GetString(35245))
            {
                // Scrolls down one full band. For example, offset 500 with height 400 gives 900 on
                // a 1200-high page, which the clamp below lowers to 800 so the band ends at the
                // page bottom.
                TabletPage tabletPage = context.pages.ElementAt(context.currentPage);
                int offset = context.offset + context.height;
                // Once the band would start at or past the page bottom, it moves to the top of the
                // next page. On the last page the tap does nothing.
                if (offset >= tabletPage.ImageResized.Height)
                {
                    if (context.currentPage >= context.pages.Count() - 1)
                    {
                        return;
                    }
                    context.currentPage = context.currentPage + 1;
                    offset = 0;
                }
                if (offset > tabletPage.ImageResized.Height || offset + context.height > tabletPage.ImageResized.Height)
                {
                    offset = tabletPage.ImageResized.Height - context.height;
                }
                if (offset == context.offset)
                {
                    return;
                }
                BuildScreen(context.pages, context.currentPage, offset, context.height, context.fields, null, context.parameters);
                return;
            }

            if (text == StringResources.GetString(35242))
            {
                TabletPage tabletPage = context.pages.ElementAt(context.currentPage);
                // Scrolls down a quarter band. For example, offset 800 with height 400 gives 900,
                // which is clamped back to 800 on a 1200-high page; that equals the current
                // offset, so nothing is redrawn.
                int offset = context.offset + context.height / 4;
                if (offset >= tabletPage.ImageResized.Height)
                {
                    if (context.currentPage >= context.pages.Count() - 1)
                    {
                        return;
                    }
                    context.currentPage = context.currentPage + 1;
                    offset = 0;
                }
                if (offset > tabletPage.ImageResized.Height || offset + context.height > tabletPage.ImageResized.Height)
                {
                    offset = tabletPage.ImageResized.Height - context.height;
                }
                if (offset == context.offset)
                {
                    return;
                }
                BuildScreen(context.pages, context.currentPage, offset, context.height, context.fields, null, context.parameters);
                return;
            }

            if (text == StringResources.GetString(35234))
            {
                // Confirms a signature. If nothing was captured, no field changes, but the flow
                // below still runs and redraws.
                SigObj signature = (SigObj)(dynamic)sigCtl.Signature;
                if (signature.IsCaptured)
                {
                    TabletField currentField = context.currentField;
                    // The captured signature is rendered with the parameters' width and ink and
                    // stored as the field's image string. Its text form goes through
                    // parameters.Encrypt into SignData.
                    currentField.SignImageBase64 = (string)(dynamic)signature.RenderBitmap(null, ResourceArrays.GetIntValue(15), ResourceArrays.GetIntValue(47), StringResources.GetString(35283), context.parameters.SignWidth, context.parameters.SignInk, (uint)ResourceArrays.GetIntValue(48), ResourceArrays.GetFloatValue(4), ResourceArrays.GetFloatValue(4), (RBFlags)ResourceArrays.GetIntValue(49));
                    context.currentField.SignData = context.parameters.Encrypt(signature.SigText);
                }
                // In one-sign mode, when the current field's Id contains the marker, its image is
                // copied to every other still-unsigned field whose Id also contains it.
                if (context.parameters.OneSign)
                {
                    foreach (TabletField tabletField in context.fields)
                    {
                        if (context.currentField.Id.Contains(StringResources.GetString(35301)) && tabletField.SignImageBase64 == null && tabletField.Id.Contains(StringResources.GetString(35301)))
                        {
                            tabletField.SignImageBase64 = context.currentField.SignImageBase64;
                        }
                    }
                }
                int offset = context.offset;
                TabletField nextField = null;
                if (!context.parameters.OneSign && context.parameters.SequenceSign)
                {
                    // In sequence mode the signature fields are walked in order until the current
                    // Id, then advanced once more. If the current field is last, nextField stays
                    // null and the page view returns.
                    IEnumerator<TabletField> signatureFields = context.fields.Where(FieldPredicates.isSignatureField ?? (FieldPredicates.isSignatureField = FieldPredicates.Instance.IsSignatureField)).GetEnumerator();
                    while (signatureFields.MoveNext())
                    {
                        if (signatureFields.Current.Id == context.currentField.Id && signatureFields.MoveNext())
                        {
                            nextField = signatureFields.Current;
                            break;
                        }
                    }
                }
                // Without a next field the page view is shown again, with the offset clamped so
                // the band fits. For example, offset 900 and height 400 on a 1200-high page become
                // 800.
                if (nextField == null)
                {
                    TabletPage tabletPage = context.pages.ElementAt(context.currentPage);
                    if (offset > tabletPage.ImageResized.Height || offset + context.height > tabletPage.ImageResized.Height)
                    {
                        offset = tabletPage.ImageResized.Height - context.height;
                    }
                }
                // A non-null nextField makes BuildScreen re-centre on that field and show the
                // signature screen again, which chains the sequence.
                BuildScreen(context.pages, context.currentPage, offset, context.height, context.fields, nextField, context.parameters);
                return;
            }

            if (text == StringResources.GetString(35261))
            {
                return;
            }

            if (text == StringResources.GetString(35259))
            {
                // Confirms a text field. It uses the same next-field walk as the signature
                // confirm, over text fields in sequence mode only, and stores nothing on the
                // field.
                int offset = context.offset;
                TabletField nextField = null;
                if (context.parameters.SequenceSign)
                {
                    IEnumerator<TabletField> textFields = context.fields.Where(FieldPredicates.isTextField ?? (FieldPredicates.isTextField = FieldPredicates.Instance.IsTextField)).GetEnumerator();
                    while (textFields.MoveNext())
                    {
                        if (textFields.Current.Id == context.currentField.Id)
                        {
                            if (!textFields.MoveNext())
                            {
                                break;
                            }
                            nextField = textFields.Current;
                            break;
                        }
                    }
                }
                if (nextField == null)
                {
                    TabletPage tabletPage = context.pages.ElementAt(context.currentPage);
                    if (offset > tabletPage.ImageResized.Height || offset + context.height > tabletPage.ImageResized.Height)
                    {
                        offset = tabletPage.ImageResized.Height - context.height;
                    }
                }
                BuildScreen(context.pages, context.currentPage, offset, context.height, context.fields, nextField, context.parameters);
                return;
            }

            if (text == StringResources.GetString(35250))
            {
                // Save passes the whole field list to the Ok callback. A null parameters object or
                // callback makes the tap do nothing, and the callback's result is not used.
                WizardParams saveParams = context.parameters;
                if (saveParams == null)
                {
                    return;
                }
                Func<IEnumerable<TabletField>, bool> saveCallback = saveParams.Ok;
                if (saveCallback == null)
                {
                    return;
                }
                saveCallback.Invoke(context.fields);
                return;
            }

            if (text == StringResources.GetString(35273))
            {
                // Cancel invokes the Cancel callback under the same null checks, and its result is
                // not used either.
                WizardParams actionParams = context.parameters;
                if (actionParams == null)
                {
                    return;
                }
                Func<bool> actionCallback = actionParams.Cancel;
                if (actionCallback == null)
                {
                    return;
                }
                actionCallback.Invoke();
                return;
            }

            if (text == StringResources.GetString(35292))
            {
                // Sign-all is refused with a message box while any field matches isEmptyField.
                TabletField selectedField = null;
                if (context.fields.Count(FieldPredicates.isEmptyField ?? (FieldPredicates.isEmptyField = FieldPredicates.Instance.IsEmptyField)) > 0)
                {
                    MessageBox.Show(StringResources.GetString(35298), StringResources.GetString(35318));
                    return;
                }
                // In one-sign mode, a preset SignImage is encoded as PNG base64 into every
                // unsigned type-0 field and the page view is redrawn with no target. Without a
                // preset image, the first isFirstField match is opened for signing.
                if (context.parameters.OneSign)
                {
                    Image signatureImage = null;
                    if (context.parameters.SignImage != null)
                    {
                        signatureImage = context.parameters.SignImage;
                    }
                    else
                    {
                        selectedField = context.fields.FirstOrDefault(FieldPredicates.isFirstField ?? (FieldPredicates.isFirstField = FieldPredicates.Instance.IsFirstField));
                    }
                    if (signatureImage != null)
                    {
                        foreach (TabletField tabletField in context.fields)
                        {
                            if (tabletField.SignImageBase64 == null && tabletField.Type == 0)
                            {
                                tabletField.SignImageBase64 = Convert.ToBase64String(ImageBytes.ToPng(signatureImage));
                            }
                        }
                    }
                }
                else
                {
                    // Otherwise, if nothing is unsigned, the tap does nothing. If something is,
                    // SequenceSign is switched on so each confirm moves to the next field,
                    // starting from the first isSelectedField match.
                    if (context.fields.Count(FieldPredicates.isUnsignedField ?? (FieldPredicates.isUnsignedField = FieldPredicates.Instance.IsUnsignedField)) == 0)
                    {
                        return;
                    }
                    context.parameters.SequenceSign = true;
                    selectedField = context.fields.FirstOrDefault(FieldPredicates.isSelectedField ?? (FieldPredicates.isSelectedField = FieldPredicates.Instance.IsSelectedField));
                }
                BuildScreen(context.pages, context.currentPage, context.offset, context.height, context.fields, selectedField, context.parameters);
                return;
            }

            if (text == StringResources.GetString(35289))
            {
                // Redraws the current page view with no target field.
                BuildScreen(context.pages, context.currentPage, context.offset, context.height, context.fields, null, context.parameters);
                return;
            }

            // The field is found with command.HasName. Ids that match neither a command nor a
            // field are ignored.
            TabletField touchedField = context.fields.FirstOrDefault(command.HasName);
            if (touchedField != null)
            {
                switch (touchedField.Type)
                {
                    case 0:
                        // A tap on a signature field is refused while any field matches
                        // isPendingField. Otherwise sequence mode is switched off, so confirming
                        // signs only this field.
                        if (context.fields.Count(FieldPredicates.isPendingField ?? (FieldPredicates.isPendingField = FieldPredicates.Instance.IsPendingField)) > 0)
                        {
                            MessageBox.Show(StringResources.GetString(35298), StringResources.GetString(35318));
                            return;
                        }
                        context.parameters.SequenceSign = false;
                        BuildScreen(context.pages, context.currentPage, context.offset, context.height, context.fields, touchedField, context.parameters);
                        return;
                    case 2:
                        // The value toggles between null and the string-table entry without
                        // rebuilding the screen.
                        touchedField.Value = touchedField.Value == StringResources.GetString(34850) ? null : StringResources.GetString(34850);
                        return;
                    case 3:
                        // Only an unsigned type-3 field opens the signature screen, again with
                        // sequence mode off.
                        if (touchedField.SignImageBase64 == null)
                        {
                            context.parameters.SequenceSign = false;
                            BuildScreen(context.pages, context.currentPage, context.offset, context.height, context.fields, touchedField, context.parameters);
                        }
                        return;
                }
            }
        }

        /// <summary>
        /// Navigation state handed to OnTap. OnTap changes currentPage in place before redrawing,
        /// and reads currentField when a signature or text confirm arrives, so currentField must be
        /// set by then.
        /// </summary>
        internal class NavigationContext
        {
            internal IEnumerable<TabletPage> pages;
            internal int currentPage;
            private Image pageImage;
            internal int offset;
            internal int height;
            internal IEnumerable<TabletField> fields;
            internal TabletField currentField;
            internal WizardParams parameters;

            public int PageIndex { get; set; }

            public int ScrollOffset { get; set; }
        }

        [Serializable]
        internal sealed partial class FieldPredicates
        {
            public static readonly FieldPredicates Instance;
            public static Func<TabletField, int> fieldToInt;
            public static Func<TabletField, bool> isRequiredField;
            public static Func<TabletField, bool> isImageField;
            public static Func<TabletField, bool> isCheckableField;
            public static Func<TabletField, bool> isSignedField;
            public static Func<TabletField, bool> isSignatureField;
            public static Func<TabletField, bool> isTextField;
            public static Func<TabletField, bool> isEmptyField;
            public static Func<TabletField, bool> isFirstField;
            public static Func<TabletField, bool> isUnsignedField;
            public static Func<TabletField, bool> isSelectedField;
            public static Func<TabletField, bool> isPendingField;
        }

        internal sealed partial class RenderRequest
        {
            /// <summary>
            /// Pages, index and fields of one render. Offset is the scroll position and Height is
            /// the band height.
            /// </summary>
            public IEnumerable<TabletPage> Pages;
            /// <summary>
            /// This value is replaced by TargetField.Page when a target field is given.
            /// </summary>
            public int PageIndex;
            public int Offset;
            public int Height;
            public IEnumerable<TabletField> Fields;
            /// <summary>
            /// When this is non-null, BuildScreen builds the signature screen for the field instead
            /// of the page view.
            /// </summary>
            public TabletField TargetField;
            public WizardParams Parameters;
        }

        internal sealed partial class CommandInfo
        {
            /// <summary>
            /// The tapped object's id as a string. OnTap compares it with command ids and, through
            /// HasName, with field ids.
            /// </summary>
            public string Name;
        }
    }
}
