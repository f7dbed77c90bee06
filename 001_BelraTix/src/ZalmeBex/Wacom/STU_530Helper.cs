using Florentis;
using Microsoft.CSharp.RuntimeBinder;
using BelraTix;
using BelraTix.ViewModel;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Runtime.CompilerServices;

namespace ZalmeBex.Wacom
{
    public static partial class STU_530Helper
    {
        private static SigCtl sigCtl;
        private static readonly string defaultName;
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
        private static bool hasImageFields;
        private static Color requiredColor;
        private static Color optionalColor;
        private static Color placeholderColor;
        private static Brush requiredBrush;
        private static Brush optionalBrush;
        private static Brush placeholderBrush;
        private static string labelText;
        private static string captionText;
        private static CallSite<Action<CallSite, AxWizCtl, ObjectType, string, int, int, object, object>> signatureObjectSite;

        /// <summary>
        /// Builds one screen of the tablet wizard from the page list and returns false, with
        /// nothing shown, when there are no pages or the page index is out of range. With a target
        /// field it builds the signature-capture screen instead of the page view. Here OffsetX
        /// carries the vertical scroll position and OffsetY the height of the visible band.
        /// </summary>
        internal static bool cci(IEnumerable<TabletPage> pages, int pageIndex, int offset, int height, IEnumerable<TabletField> fields, TabletField targetField = null, WizardParams parameters = null)
        {
            RenderRequest request = new RenderRequest();
            request.Pages = pages;
            request.PageIndex = pageIndex;
            request.OffsetX = offset;
            request.OffsetY = height;
            request.Fields = fields;
            request.TargetField = targetField;
            request.Parameters = parameters;
            en.ebm(homePageViewModel, StringResources.dwr(36438));
            if (cbo == null)
            {
                return false;
            }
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
                request.PageIndex = gs.efu(request.TargetField);
                request.OffsetX = request.TargetField.Boundary.Y + request.TargetField.Boundary.Height / 2 - request.OffsetY / 2;
                if (request.OffsetX < 0)
                {
                    request.OffsetX = 0;
                }
            }

            // This check runs after the target-field override, so an index taken from the field is
            // checked too.
            if (request.PageIndex < 0 || request.PageIndex >= request.Pages.Count())
            {
                return false;
            }

            gt.efw(cbo);

            if (request.TargetField == null)
            {
                Image pageImage = fd.ecq(request.Pages.ElementAt(request.PageIndex));
                if (pageImage == null)
                {
                    return false;
                }
                Image visibleImage = gu.efy(pageImage, request.OffsetX, request.OffsetY);
                // The predicate delegate is created once and cached in the static field, so later
                // calls reuse it. When any image field exists, checkbox and photo fields are drawn
                // as outlines on the page image instead of being added as separate wizard objects.
                hasImageFields = request.Fields.Count(FieldPredicates.isImageField ?? (FieldPredicates.isImageField = FieldPredicates.Instance.cdo)) > 0;
                // The graphics, font and brush are disposed before the image is passed to the
                // wizard, so all drawing is finished first.
                using (Graphics graphics = fk.ede(visibleImage))
                using (Font font = fl.edg(StringResources.dwr(36472), ResourceArrays.GetFloatValue(0)))
                using (SolidBrush textBrush = ef.eaw(fm.edi()))
                {
                    foreach (TabletField field in request.Fields)
                    {
                        if (gs.efu(field) == request.PageIndex)
                        {
                            // A field is drawn when its top or its bottom falls inside the visible
                            // band, from OffsetX to OffsetX + OffsetY.
                            if (gv.ega(field.Boundary, request.OffsetX) || gv.ega(field.Boundary, request.OffsetX + request.OffsetY))
                            {
                                if (fx.eee(field) == 0 && fy.eeg(field) != null)
                                {
                                    using (Image fieldImage = gb.eem(ga.eek(fz.eei(fy.eeg(field)))))
                                    {
                                        // Field Y is in page coordinates. Subtracting the scroll
                                        // offset moves it into the coordinates of the visible
                                        // band.
                                        graphics.DrawImage(fieldImage, field.Boundary.X, field.Boundary.Y - request.OffsetX, field.Boundary.Width, field.Boundary.Height);
                                        graphics.DrawRectangle(gl.efg(), field.Boundary.X, field.Boundary.Y - request.OffsetX, field.Boundary.Width, field.Boundary.Height);
                                    }
                                    // A field that already holds an image is finished here and
                                    // gets no further drawing.
                                    continue;
                                }
                                if (fx.eee(field) == 3)
                                {
                                    if (fy.eeg(field) != null)
                                    {
                                        using (Image fieldImage = gb.eem(ga.eek(fz.eei(fy.eeg(field)))))
                                        {
                                            graphics.DrawImage(fieldImage, field.Boundary.X, field.Boundary.Y - request.OffsetX, field.Boundary.Width, field.Boundary.Height);
                                            graphics.DrawRectangle(gl.efg(), field.Boundary.X, field.Boundary.Y - request.OffsetX, field.Boundary.Width, field.Boundary.Height);
                                        }
                                        continue;
                                    }
                                    if (hasImageFields)
                                    {
                                        graphics.DrawRectangle(gl.efg(), field.Boundary.X, field.Boundary.Y - request.OffsetX, field.Boundary.Width, field.Boundary.Height);
                                    }
                                }
                                else if (fx.eee(field) == 2)
                                {
                                    if (!hasImageFields)
                                    {
                                        Brush brush = field.Required ? requiredBrush : optionalBrush;
                                        gz.egi(graphics, brush, field.Boundary.X - 4, field.Boundary.Y - request.OffsetX - 2, ResourceArrays.GetIntValue(11), ResourceArrays.GetIntValue(11));
                                    }
                                    else
                                    {
                                        if (gf.eeu(field) != null)
                                        {
                                            Rectangle rect = field.Boundary;
                                            ha.egk(ref rect, rect.Y - request.OffsetX);
                                            StringFormat format = gh.eey();
                                            gi.efa(format, StringAlignment.Center);
                                            gj.efc(format, StringAlignment.Near);
                                            gk.efe(graphics, gf.eeu(field), font, textBrush, gg.eew(rect), format);
                                        }
                                        graphics.DrawRectangle(gl.efg(), field.Boundary.X, field.Boundary.Y - request.OffsetX, field.Boundary.Width, field.Boundary.Height);
                                    }
                                }
                            }
                        }
                    }
                }

                // The page image is added before the navigation buttons, which are drawn over it.
                hc.ego(cbo, (ObjectType)ResourceArrays.GetIntValue(12), "", StringResources.dwr(36470), StringResources.dwr(36467), hb.egm(visibleImage), null);
                visibleImage.Dispose();
                // The page counter is only shown for documents with more than one page and is
                // 1-based: the third of five pages shows 3 and 5.
                if (request.Pages.Count() > 1)
                {
                    FontAssigner.egs(cbo, hd.egq(StringResources.dwr(36495), ResourceArrays.GetFloatValue(1), FontStyle.Regular));
                    hc.ego(cbo, (ObjectType)ResourceArrays.GetIntValue(0), StringResources.dwr(36487), ResourceArrays.GetIntValue(13), 0, hf.egu(StringResources.dwr(36509), request.PageIndex + 1, request.Pages.Count()), null);
                }

                FontAssigner.egs(cbo, hd.egq(StringResources.dwr(36495), ResourceArrays.GetFloatValue(2), FontStyle.Regular));
                // The back button is shown unless the view is at the very top of the first page.
                if (request.PageIndex > 0 || request.OffsetX > 0)
                {
                    hc.ego(cbo, (ObjectType)ResourceArrays.GetIntValue(12), StringResources.dwr(36497), StringResources.dwr(36524), StringResources.dwr(36467), topLeftIcon, null);
                }
                if (request.OffsetX > 0)
                {
                    hc.ego(cbo, (ObjectType)ResourceArrays.GetIntValue(12), StringResources.dwr(36522), StringResources.dwr(36524), ResourceArrays.GetIntValue(14), scrollUpIcon, null);
                }
                // Scroll-down is offered while the bottom of the band is above the bottom of the
                // page.
                if (request.OffsetX + request.OffsetY < fh.ecy(pageImage))
                {
                    hc.ego(cbo, (ObjectType)ResourceArrays.GetIntValue(12), StringResources.dwr(36512), StringResources.dwr(36524), ResourceArrays.GetIntValue(15), scrollDownIcon, null);
                }
                // The forward button stays until the last page is scrolled to its bottom.
                if (request.PageIndex < request.Pages.Count() - 1 || request.OffsetX + request.OffsetY < fh.ecy(pageImage))
                {
                    hc.ego(cbo, (ObjectType)ResourceArrays.GetIntValue(12), StringResources.dwr(36536), StringResources.dwr(36524), StringResources.dwr(36533), bottomRightIcon, null);
                }
                hc.ego(cbo, (ObjectType)ResourceArrays.GetIntValue(12), StringResources.dwr(36556), StringResources.dwr(36524), ResourceArrays.GetIntValue(16), signIcon, null);
                hc.ego(cbo, (ObjectType)ResourceArrays.GetIntValue(12), StringResources.dwr(36555), StringResources.dwr(36524), ResourceArrays.GetIntValue(17), sealIcon, null);
                // The certificate button only appears once at least one field matches the
                // signed-field predicate.
                if (request.Fields.Count(FieldPredicates.isSignedField ?? (FieldPredicates.isSignedField = FieldPredicates.Instance.cdq)) > 0)
                {
                    hc.ego(cbo, (ObjectType)ResourceArrays.GetIntValue(12), StringResources.dwr(36574), StringResources.dwr(36524), ResourceArrays.GetIntValue(18), certificateIcon, null);
                }
                // This second pass adds the tappable objects. It uses the same page and
                // visible-band test as the drawing pass, so objects line up with what was drawn.
                foreach (TabletField field in request.Fields)
                {
                    if (gs.efu(field) == request.PageIndex)
                    {
                        if (gv.ega(field.Boundary, request.OffsetX) || gv.ega(field.Boundary, request.OffsetX + request.OffsetY))
                        {
                            switch (fx.eee(field))
                            {
                                case 0:
                                    {
                                        // A signature field that already holds an image gets no
                                        // tap target, so it cannot be signed again from the page
                                        // view.
                                        if (fy.eeg(field) != null)
                                        {
                                            continue;
                                        }
                                        Bitmap placeholder = hg.egw(field.Boundary.Width, field.Boundary.Height);
                                        using (Graphics placeholderGraphics = fk.ede(placeholder))
                                        {
                                            gz.egi(placeholderGraphics, requiredBrush, 0, 0, field.Boundary.Width, field.Boundary.Height);
                                        }
                                        hc.ego(cbo, (ObjectType)ResourceArrays.GetIntValue(12), field.Id, field.Boundary.X, field.Boundary.Y - request.OffsetX, hb.egm(placeholder), null);
                                        placeholder.Dispose();
                                        continue;
                                    }
                                case 2:
                                    {
                                        // With image fields present, checkboxes were already drawn
                                        // into the page image and are not added as wizard
                                        // checkboxes.
                                        if (hasImageFields)
                                        {
                                            continue;
                                        }
                                        CheckboxOptions checkboxOptions = (CheckboxOptions)ResourceArrays.GetIntValue(8);
                                        // The checkbox starts ticked when the field value equals
                                        // this resource string, the same string that a tap sets or
                                        // clears further down.
                                        if (hi.eha(gf.eeu(field), StringResources.dwr(36571)))
                                        {
                                            checkboxOptions |= (CheckboxOptions)ResourceArrays.GetIntValue(7);
                                        }
                                        hc.ego(cbo, (ObjectType)ResourceArrays.GetIntValue(8), field.Id, field.Boundary.X, field.Boundary.Y - request.OffsetX, null, checkboxOptions);
                                        continue;
                                    }
                                case 3:
                                    {
                                        if (fy.eeg(field) == null && !hasImageFields)
                                        {
                                            Bitmap placeholder = hg.egw(field.Boundary.Width, field.Boundary.Height);
                                            using (Graphics placeholderGraphics = fk.ede(placeholder))
                                            {
                                                Brush brush = hj.ehc(field.Id, StringResources.dwr(36565)) ? requiredBrush : placeholderBrush;
                                                gz.egi(placeholderGraphics, brush, 0, 0, field.Boundary.Width, field.Boundary.Height);
                                            }
                                            hc.ego(cbo, (ObjectType)ResourceArrays.GetIntValue(12), field.Id, field.Boundary.X, field.Boundary.Y - request.OffsetX, hb.egm(placeholder), null);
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
                // The dynamic call site is built once and cached, so the runtime binder is not
                // rebuilt on every signature screen.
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
                        Microsoft.CSharp.RuntimeBinder.Binder.InvokeMember((CSharpBinderFlags)ResourceArrays.GetIntValue(19), StringResources.dwr(36562), null, typeof(STU_530Helper), argumentInfo));
                }
                // The signature capture object is added first, and the labels and buttons below
                // are placed around it.
                signatureObjectSite.Target(signatureObjectSite, cbo, (ObjectType)ResourceArrays.GetIntValue(9), StringResources.dwr(36580), 0, 0, hn.ehk(sigCtl), null);

                // An empty name from the field falls back to a fixed resource string.
                string deviceName = hq.ehq(hp.eho(request.TargetField)) ? StringResources.dwr(36576) : hp.eho(request.TargetField);
                string deviceInfo = hr.ehs(request.Parameters);
                DateTime dateTime = hs.ehu();
                string timestamp = hu.ehy(ref dateTime, StringResources.dwr(36603), ht.ehw(StringResources.dwr(35102)));
                FontAssigner.egs(cbo, hd.egq(StringResources.dwr(36495), ResourceArrays.GetFloatValue(3), FontStyle.Regular));

                hc.ego(cbo, (ObjectType)ResourceArrays.GetIntValue(0), StringResources.dwr(35092), StringResources.dwr(36470), StringResources.dwr(36467), deviceInfo, null);
                hc.ego(cbo, (ObjectType)ResourceArrays.GetIntValue(0), StringResources.dwr(35088), ResourceArrays.GetIntValue(22), ResourceArrays.GetIntValue(23), hv.eia((char)ResourceArrays.GetIntValue(24), ResourceArrays.GetIntValue(25)), null);
                hc.ego(cbo, (ObjectType)ResourceArrays.GetIntValue(0), StringResources.dwr(35116), ResourceArrays.GetIntValue(22), ResourceArrays.GetIntValue(26), deviceName, null);
                hc.ego(cbo, (ObjectType)ResourceArrays.GetIntValue(0), StringResources.dwr(35112), ResourceArrays.GetIntValue(22), ResourceArrays.GetIntValue(27), timestamp, null);
                FontAssigner.egs(cbo, hd.egq(StringResources.dwr(36495), ResourceArrays.GetFloatValue(2), FontStyle.Regular));
                hc.ego(cbo, (ObjectType)ResourceArrays.GetIntValue(7), StringResources.dwr(35108), 0, StringResources.dwr(36533), StringResources.dwr(35108), ResourceArrays.GetIntValue(28));
                hc.ego(cbo, (ObjectType)ResourceArrays.GetIntValue(7), StringResources.dwr(35111), ResourceArrays.GetIntValue(29), StringResources.dwr(36533), StringResources.dwr(35133), ResourceArrays.GetIntValue(28));
                hc.ego(cbo, (ObjectType)ResourceArrays.GetIntValue(7), StringResources.dwr(35126), ResourceArrays.GetIntValue(30), StringResources.dwr(36533), StringResources.dwr(35149), ResourceArrays.GetIntValue(28));
            }
            // The callback is attached only after every object is added, so taps are routed
            // through this request.
            WizardCallback callback = hw.eic();
            hx.eie(callback, new WizardCallback.Handler(request.ceg));
            hy.eig(cbo, callback);
            hz.eii(cbo);
            return true;
        }

        /// <summary>
        /// Handles a tap on the tablet. It compares the tapped object's name with each command in
        /// turn, and anything that is not a command is looked up as a field name. Every branch
        /// either returns without redrawing or rebuilds the screen with the new page and offset.
        /// </summary>
        private static void cci(object ctl, object id, object type, NavigationContext context)
        {
            CommandInfo command = new CommandInfo();
            en.ebm(homePageViewModel, StringResources.dwr(35190));
            command.Name = ic.eio(id);
            string text = command.Name;

            if (hi.eha(text, StringResources.dwr(35220)))
            {
                // Scrolls up a whole band. At the top of a page it moves to the previous page and
                // shows that page's bottom band. For example, at offset 300 with a band of 400 it
                // goes to -100, which is clamped to 0.
                int offset = ig.eis(context) - ih.eiu(context);
                if (ig.eis(context) == 0 && ii.eiw(context) > 0)
                {
                    ij.eiy(context, ii.eiw(context) - 1);
                    offset = fh.ecy(fd.ecq(ik.eja(context).ElementAt(ii.eiw(context)))) - ih.eiu(context);
                }
                if (offset < 0)
                {
                    offset = 0;
                }
                // Nothing is redrawn when the offset would not change, for example at the top of
                // the first page.
                if (offset == ig.eis(context))
                {
                    return;
                }
                gq.efq(ik.eja(context), ii.eiw(context), offset, ih.eiu(context), il.ejc(context), null, im.eje(context));
                return;
            }

            if (hi.eha(text, StringResources.dwr(35223)))
            {
                // Same as the step above but moves a quarter band. With offset 300 and a band of
                // 400 the new offset is 200. At the top of a page it shows the previous page's
                // bottom band, as above.
                int offset = ig.eis(context) - ih.eiu(context) / 4;
                if (ig.eis(context) == 0 && ii.eiw(context) > 0)
                {
                    ij.eiy(context, ii.eiw(context) - 1);
                    offset = fh.ecy(fd.ecq(ik.eja(context).ElementAt(ii.eiw(context)))) - ih.eiu(context);
                }
                if (offset < 0)
                {
                    offset = 0;
                }
                if (offset == ig.eis(context))
                {
                    return;
                }
                gq.efq(ik.eja(context), ii.eiw(context), offset, ih.eiu(context), il.ejc(context), null, im.eje(context));
                return;
            }

            if (hi.eha(text, StringResources.dwr(35245)))
            {
                TabletPage tabletPage = ik.eja(context).ElementAt(ii.eiw(context));
                // Scrolls down a whole band. Once the band would start at or past the page end, it
                // moves to the top of the next page. On the last page the tap does nothing.
                int offset = ig.eis(context) + ih.eiu(context);
                if (offset >= fh.ecy(fd.ecq(tabletPage)))
                {
                    if (ii.eiw(context) >= ik.eja(context).Count() - 1)
                    {
                        return;
                    }
                    ij.eiy(context, ii.eiw(context) + 1);
                    offset = 0;
                }
                // The offset is clamped so the band ends at the page bottom. For example, a page
                // of 1000 with a band of 400 at offset 800 gives 600.
                if (offset > fh.ecy(fd.ecq(tabletPage)) || offset + ih.eiu(context) > fh.ecy(fd.ecq(tabletPage)))
                {
                    offset = fh.ecy(fd.ecq(tabletPage)) - ih.eiu(context);
                }
                if (offset == ig.eis(context))
                {
                    return;
                }
                gq.efq(ik.eja(context), ii.eiw(context), offset, ih.eiu(context), il.ejc(context), null, im.eje(context));
                return;
            }

            if (hi.eha(text, StringResources.dwr(35242)))
            {
                TabletPage tabletPage = ik.eja(context).ElementAt(ii.eiw(context));
                // Same as the step above with a quarter-band step.
                int offset = ig.eis(context) + ih.eiu(context) / 4;
                if (offset >= fh.ecy(fd.ecq(tabletPage)))
                {
                    if (ii.eiw(context) >= ik.eja(context).Count() - 1)
                    {
                        return;
                    }
                    ij.eiy(context, ii.eiw(context) + 1);
                    offset = 0;
                }
                if (offset > fh.ecy(fd.ecq(tabletPage)) || offset + ih.eiu(context) > fh.ecy(fd.ecq(tabletPage)))
                {
                    offset = fh.ecy(fd.ecq(tabletPage)) - ih.eiu(context);
                }
                if (offset == ig.eis(context))
                {
                    return;
                }
                gq.efq(ik.eja(context), ii.eiw(context), offset, ih.eiu(context), il.ejc(context), null, im.eje(context));
                return;
            }

            if (hi.eha(text, StringResources.dwr(35234)))
            {
                SigObj signature = (SigObj)(dynamic)hn.ehk(sigCtl);
                // The captured signature is rendered and stored in the current field only when the
                // check on the signature object passes.
                if (iq.ejk(signature))
                {
                    TabletField currentField = ir.ejm(context);
                    ix.ejw(currentField, (string)(dynamic)iv.ejs(signature, null, ResourceArrays.GetIntValue(15), ResourceArrays.GetIntValue(47), StringResources.dwr(35283), it.ejo(im.eje(context)), iu.ejq(im.eje(context)), (uint)ResourceArrays.GetIntValue(48), ResourceArrays.GetFloatValue(4), ResourceArrays.GetFloatValue(4), (RBFlags)ResourceArrays.GetIntValue(49)));
                    jb.eke(ir.ejm(context), ja.ekc(iy.ejy(im.eje(context)), iz.eka(signature)));
                }
                // The signature is copied into every other empty field whose name matches the
                // current field under the same comparison.
                if (jc.ekg(im.eje(context)))
                {
                    foreach (TabletField tabletField in il.ejc(context))
                    {
                        if (hj.ehc(ir.ejm(context).Id, StringResources.dwr(35301)) && fy.eeg(tabletField) == null && hj.ehc(tabletField.Id, StringResources.dwr(35301)))
                        {
                            ix.ejw(tabletField, fy.eeg(ir.ejm(context)));
                        }
                    }
                }
                int offset = ig.eis(context);
                TabletField nextField = null;
                if (!jc.ekg(im.eje(context)) && go.efm(im.eje(context)))
                {
                    IEnumerator<TabletField> signatureFields = il.ejc(context).Where(FieldPredicates.isSignatureField ?? (FieldPredicates.isSignatureField = FieldPredicates.Instance.cdr)).GetEnumerator();
                    while (signatureFields.MoveNext())
                    {
                        // This finds the current field among the signature fields and takes the
                        // one after it. When the current field is last, the second MoveNext fails
                        // and nextField stays null.
                        if (hi.eha(signatureFields.Current.Id, ir.ejm(context).Id) && signatureFields.MoveNext())
                        {
                            nextField = signatureFields.Current;
                            break;
                        }
                    }
                }
                // Without a next field the page view is restored, and the offset is clamped so the
                // band does not run past the page end.
                if (nextField == null)
                {
                    TabletPage tabletPage = ik.eja(context).ElementAt(ii.eiw(context));
                    if (offset > fh.ecy(fd.ecq(tabletPage)) || offset + ih.eiu(context) > fh.ecy(fd.ecq(tabletPage)))
                    {
                        offset = fh.ecy(fd.ecq(tabletPage)) - ih.eiu(context);
                    }
                }
                gq.efq(ik.eja(context), ii.eiw(context), offset, ih.eiu(context), il.ejc(context), nextField, im.eje(context));
                return;
            }

            if (hi.eha(text, StringResources.dwr(35261)))
            {
                return;
            }

            if (hi.eha(text, StringResources.dwr(35259)))
            {
                int offset = ig.eis(context);
                TabletField nextField = null;
                if (go.efm(im.eje(context)))
                {
                    // Same as above over the text-field predicate. A current field that is last
                    // leaves nextField null.
                    IEnumerator<TabletField> textFields = il.ejc(context).Where(FieldPredicates.isTextField ?? (FieldPredicates.isTextField = FieldPredicates.Instance.cds)).GetEnumerator();
                    while (textFields.MoveNext())
                    {
                        if (hi.eha(textFields.Current.Id, ir.ejm(context).Id))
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
                    TabletPage tabletPage = ik.eja(context).ElementAt(ii.eiw(context));
                    if (offset > fh.ecy(fd.ecq(tabletPage)) || offset + ih.eiu(context) > fh.ecy(fd.ecq(tabletPage)))
                    {
                        offset = fh.ecy(fd.ecq(tabletPage)) - ih.eiu(context);
                    }
                }
                gq.efq(ik.eja(context), ii.eiw(context), offset, ih.eiu(context), il.ejc(context), nextField, im.eje(context));
                return;
            }

            if (hi.eha(text, StringResources.dwr(35250)))
            {
                WizardParams saveParams = im.eje(context);
                // A missing parameter object or callback makes the tap a no-op.
                if (saveParams == null)
                {
                    return;
                }
                Func<IEnumerable<TabletField>, bool> saveCallback = jd.eki(saveParams);
                if (saveCallback == null)
                {
                    return;
                }
                saveCallback.Invoke(il.ejc(context));
                return;
            }

            if (hi.eha(text, StringResources.dwr(35273)))
            {
                WizardParams actionParams = im.eje(context);
                if (actionParams == null)
                {
                    return;
                }
                Func<bool> actionCallback = je.ekk(actionParams);
                if (actionCallback == null)
                {
                    return;
                }
                jf.ekm(actionCallback);
                return;
            }

            if (hi.eha(text, StringResources.dwr(35292)))
            {
                TabletField selectedField = null;
                // While any field matches this predicate, a message is shown and the screen is not
                // rebuilt.
                if (il.ejc(context).Count(FieldPredicates.isEmptyField ?? (FieldPredicates.isEmptyField = FieldPredicates.Instance.cdt)) > 0)
                {
                    jg.eko(StringResources.dwr(35298), StringResources.dwr(35318), context);
                    return;
                }
                if (jc.ekg(im.eje(context)))
                {
                    Image signatureImage = null;
                    if (jh.ekq(im.eje(context)) != null)
                    {
                        signatureImage = jh.ekq(im.eje(context));
                    }
                    else
                    {
                        selectedField = il.ejc(context).FirstOrDefault(FieldPredicates.isFirstField ?? (FieldPredicates.isFirstField = FieldPredicates.Instance.cdu));
                    }
                    // A ready-made signature image is copied into every signature field that is
                    // still empty. Otherwise the screen opens on the first matching field.
                    if (signatureImage != null)
                    {
                        foreach (TabletField tabletField in il.ejc(context))
                        {
                            if (fy.eeg(tabletField) == null && fx.eee(tabletField) == 0)
                            {
                                ix.ejw(tabletField, ji.eks(hb.egm(signatureImage)));
                            }
                        }
                    }
                }
                else
                {
                    // If no field matches this predicate, the tap is ignored.
                    if (il.ejc(context).Count(FieldPredicates.isPopulatedField ?? (FieldPredicates.isPopulatedField = FieldPredicates.Instance.cdv)) == 0)
                    {
                        return;
                    }
                    jj.eku(im.eje(context), true);
                    selectedField = il.ejc(context).FirstOrDefault(FieldPredicates.isSelectedField ?? (FieldPredicates.isSelectedField = FieldPredicates.Instance.cdw));
                }
                gq.efq(ik.eja(context), ii.eiw(context), ig.eis(context), ih.eiu(context), il.ejc(context), selectedField, im.eje(context));
                return;
            }

            if (hi.eha(text, StringResources.dwr(35289)))
            {
                gq.efq(ik.eja(context), ii.eiw(context), ig.eis(context), ih.eiu(context), il.ejc(context), null, im.eje(context));
                return;
            }

            // Any name that is not a command is treated as a tap on the field matched by the
            // command object.
            TabletField touchedField = il.ejc(context).FirstOrDefault(command.cem);
            if (touchedField != null)
            {
                switch (fx.eee(touchedField))
                {
                    case 0:
                        // A signature field cannot be opened while any field matches the pending
                        // predicate. A message is shown instead.
                        if (il.ejc(context).Count(FieldPredicates.isPendingField ?? (FieldPredicates.isPendingField = FieldPredicates.Instance.cdx)) > 0)
                        {
                            jg.eko(StringResources.dwr(35298), StringResources.dwr(35318), context);
                            return;
                        }
                        jj.eku(im.eje(context), false);
                        gq.efq(ik.eja(context), ii.eiw(context), ig.eis(context), ih.eiu(context), il.ejc(context), touchedField, im.eje(context));
                        return;
                    case 2:
                        // Tapping toggles the checkbox between this resource string and null. The
                        // screen is not rebuilt, so the page image is not redrawn here.
                        jk.ekw(touchedField, hi.eha(gf.eeu(touchedField), StringResources.dwr(34850)) ? null : StringResources.dwr(34850));
                        return;
                    case 3:
                        // A photo or seal field that already has an image ignores the tap.
                        if (fy.eeg(touchedField) == null)
                        {
                            jj.eku(im.eje(context), false);
                            gq.efq(ik.eja(context), ii.eiw(context), ig.eis(context), ih.eiu(context), il.ejc(context), touchedField, im.eje(context));
                        }
                        return;
                }
            }
        }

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
            public static Func<TabletField, bool> isPopulatedField;
            public static Func<TabletField, bool> isSelectedField;
            public static Func<TabletField, bool> isPendingField;
        }

        internal sealed partial class RenderRequest
        {
            /// <summary>
            /// Pages, index and fields of one render. OffsetX is the scroll position and OffsetY is
            /// the band height.
            /// </summary>
            public IEnumerable<TabletPage> Pages;
            public int PageIndex;
            public int OffsetX;
            public int OffsetY;
            public IEnumerable<TabletField> Fields;
            public TabletField TargetField;
            public WizardParams Parameters;
        }

        internal sealed partial class CommandInfo
        {
            public string Name;
        }
    }
}
