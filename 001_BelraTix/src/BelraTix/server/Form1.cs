/*
 * Windows Forms implementation of IFormOperation that shows the document in an embedded web
 * browser beside OK, cancel, step, previous and next buttons and a page-count label. It keeps the
 * current field's signature state and the page and field lists, and reports how the user ended it
 * through OkClicked and CancelClicked.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using BelraTix.service.Controller;
using System.Collections.Generic;
using BelraTix.service.Form;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System;

namespace BelraTix.server
{
    /// <summary>
    /// Implementazione di IFormOperation che mostra il documento in un browser integrato.
    /// </summary>
    [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
    [ComVisible(true)]
    public partial class Form1 : Form, IFormOperation
    {
        private SignService signService;
        private ILogger logger;

        private const Int32 SignImageWidth = 512;
        private const Int32 SignImageHeight = 128;

        private Boolean signatureCaptured = false;
        private String currentFieldId;
        private String imageBase64;
        private String signatureData;

        private List<Pagine> pagine;
        private List<Campo> campi;

        private bool initialized = false;
        private bool completed = false;

        private System.ComponentModel.IContainer components;
        private WebBrowser webBrowser;
        private Button buttonCancel;
        private Button buttonStep;
        private Button buttonOk;
        private Button buttonPrevious;
        private Button buttonNext;
        private Label labelPageCount;

        protected override CreateParams CreateParams
        {
            get
            {
                // Starts from the base parameters and ORs one more extended-style bit in, so the
                // styles already set are kept.
                var cp = base.CreateParams;
                cp.ExStyle |= 0x08000000;
                return cp;
            }
        }

        public Boolean OkClicked
        {
            get;
            set;
        }

        public Boolean CancelClicked
        {
            get;
            set;
        }
        /// <summary>
        /// Creates every control, sets its properties from indexed resource values, binds the click
        /// handlers and adds the controls to the form, all between a layout suspend and resume.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = global::ResourceManagerFactory.Create(global::TypeHandleResolver.Resolve(typeof(global::BelraTix.server.Form1).TypeHandle));
            this.webBrowser = global::WebBrowserFactory.Create();
            this.buttonStep = global::ButtonFactory.Create();
            this.buttonOk = global::ButtonFactory.Create();
            this.buttonCancel = global::ButtonFactory.Create();
            this.buttonPrevious = global::ButtonFactory.Create();
            this.buttonNext = global::ButtonFactory.Create();
            this.labelPageCount = global::LabelFactory.Create();
            global::LayoutSuspender.Suspend(this);
            global::AnchorSetter.Set(this.webBrowser, (global::System.Windows.Forms.AnchorStyles)global::ResourceArrays.GetIntValue(55));
            global::LocationSetter.Set(this.webBrowser, new global::System.Drawing.Point(global::ResourceArrays.GetIntValue(8), global::ResourceArrays.GetIntValue(0)));
            global::SizeSetter.Set(this.webBrowser, new global::System.Drawing.Size(global::ResourceArrays.GetIntValue(56), global::ResourceArrays.GetIntValue(56)));
            global::NameSetter.Set(this.webBrowser, global::StringResources.GetString(35488));
            global::MinimumSizeSetter.Set(this.webBrowser, new global::System.Drawing.Size(global::ResourceArrays.GetIntValue(57), global::ResourceArrays.GetIntValue(58)));
            global::TabIndexSetter.Set(this.webBrowser, global::ResourceArrays.GetIntValue(0));
            global::AnchorSetter.Set(this.buttonStep, (global::System.Windows.Forms.AnchorStyles)global::ResourceArrays.GetIntValue(59));
            global::BackColorSetter.Set(this.buttonStep, global::ColorProvider.Get());
            global::ImageSetter.Set(this.buttonStep, (global::System.Drawing.Image)global::ImageResourceLoader.Load(resources, global::StringResources.GetString(35508)));
            global::BackgroundLayoutSetter.Set(this.buttonStep, (global::System.Windows.Forms.ImageLayout)global::ResourceArrays.GetIntValue(9));
            global::FlatBorderColorSetter.Set(global::FlatAppearanceAccessor.Get(this.buttonStep), global::BorderColorProvider.Get());
            global::FlatStyleSetter.Set(this.buttonStep, (global::System.Windows.Forms.FlatStyle)global::ResourceArrays.GetIntValue(0));
            global::FontAssigner.Assign(this.buttonStep, global::FontFactory.Create(global::StringResources.GetString(35548), global::ResourceArrays.GetFloatValue(0), (global::System.Drawing.FontStyle)global::ResourceArrays.GetIntValue(7), (global::System.Drawing.GraphicsUnit)global::ResourceArrays.GetIntValue(9), unchecked((byte)global::ResourceArrays.GetIntValue(0))));
            global::ForeColorSetter.Set(this.buttonStep, global::ForeColorProvider.Get());
            global::LocationSetter.Set(this.buttonStep, new global::System.Drawing.Point(global::ResourceArrays.GetIntValue(60), global::ResourceArrays.GetIntValue(61)));
            global::NameSetter.Set(this.buttonStep, global::StringResources.GetString(35541));
            global::MinimumSizeSetter.Set(this.buttonStep, new global::System.Drawing.Size(global::ResourceArrays.GetIntValue(62), global::ResourceArrays.GetIntValue(63)));
            global::TabIndexSetter.Set(this.buttonStep, global::ResourceArrays.GetIntValue(10));
            global::VisibilitySetter.Set(this.buttonStep, global::ResourceArrays.GetIntValue(0) != 0);
            global::ClickBinder.Bind(this.buttonStep, new global::System.EventHandler(this.ButtonStep_Click));
            global::AnchorSetter.Set(this.buttonOk, (global::System.Windows.Forms.AnchorStyles)global::ResourceArrays.GetIntValue(59));
            global::BackColorSetter.Set(this.buttonOk, global::OkColorProvider.Get());
            global::FlatBorderColorSetter.Set(global::FlatAppearanceAccessor.Get(this.buttonOk), global::BorderColorProvider.Get());
            global::FlatStyleSetter.Set(this.buttonOk, (global::System.Windows.Forms.FlatStyle)global::ResourceArrays.GetIntValue(0));
            global::FontAssigner.Assign(this.buttonOk, global::FontFactory.Create(global::StringResources.GetString(35548), global::ResourceArrays.GetFloatValue(8), (global::System.Drawing.FontStyle)global::ResourceArrays.GetIntValue(7), (global::System.Drawing.GraphicsUnit)global::ResourceArrays.GetIntValue(9), unchecked((byte)global::ResourceArrays.GetIntValue(0))));
            global::ForeColorSetter.Set(this.buttonOk, global::ForeColorProvider.Get());
            global::LocationSetter.Set(this.buttonOk, new global::System.Drawing.Point(global::ResourceArrays.GetIntValue(60), global::ResourceArrays.GetIntValue(64)));
            global::PaddingSetter.Set(this.buttonOk, new global::System.Windows.Forms.Padding(global::ResourceArrays.GetIntValue(0)));
            global::NameSetter.Set(this.buttonOk, global::StringResources.GetString(35565));
            global::MarginSetter.Set(this.buttonOk, new global::System.Windows.Forms.Padding(global::ResourceArrays.GetIntValue(7)));
            global::MinimumSizeSetter.Set(this.buttonOk, new global::System.Drawing.Size(global::ResourceArrays.GetIntValue(62), global::ResourceArrays.GetIntValue(65)));
            global::TabIndexSetter.Set(this.buttonOk, global::ResourceArrays.GetIntValue(9));
            global::TextSetter.Set(this.buttonOk, global::StringResources.GetString(35557));
            global::VisibilitySetter.Set(this.buttonOk, global::ResourceArrays.GetIntValue(0) != 0);
            global::ClickBinder.Bind(this.buttonOk, new global::System.EventHandler(this.ButtonOk_Click));
            global::AnchorSetter.Set(this.buttonCancel, (global::System.Windows.Forms.AnchorStyles)global::ResourceArrays.GetIntValue(59));
            global::BackColorSetter.Set(this.buttonCancel, global::CancelColorProvider.Get());
            global::FlatBorderColorSetter.Set(global::FlatAppearanceAccessor.Get(this.buttonCancel), global::BorderColorProvider.Get());
            global::FlatStyleSetter.Set(this.buttonCancel, (global::System.Windows.Forms.FlatStyle)global::ResourceArrays.GetIntValue(0));
            global::FontAssigner.Assign(this.buttonCancel, global::FontFactory.Create(global::StringResources.GetString(35548), global::ResourceArrays.GetFloatValue(8), (global::System.Drawing.FontStyle)global::ResourceArrays.GetIntValue(7), (global::System.Drawing.GraphicsUnit)global::ResourceArrays.GetIntValue(9), unchecked((byte)global::ResourceArrays.GetIntValue(0))));
            global::ForeColorSetter.Set(this.buttonCancel, global::ForeColorProvider.Get());
            global::LocationSetter.Set(this.buttonCancel, new global::System.Drawing.Point(global::ResourceArrays.GetIntValue(60), global::ResourceArrays.GetIntValue(66)));
            global::NameSetter.Set(this.buttonCancel, global::StringResources.GetString(35581));
            global::MinimumSizeSetter.Set(this.buttonCancel, new global::System.Drawing.Size(global::ResourceArrays.GetIntValue(62), global::ResourceArrays.GetIntValue(67)));
            global::TabIndexSetter.Set(this.buttonCancel, global::ResourceArrays.GetIntValue(8));
            global::TextSetter.Set(this.buttonCancel, global::StringResources.GetString(35573));
            global::VisibilitySetter.Set(this.buttonCancel, global::ResourceArrays.GetIntValue(0) != 0);
            global::ClickBinder.Bind(this.buttonCancel, new global::System.EventHandler(this.ButtonCancel_Click));
            global::AnchorSetter.Set(this.buttonPrevious, (global::System.Windows.Forms.AnchorStyles)global::ResourceArrays.GetIntValue(59));
            global::BackColorSetter.Set(this.buttonPrevious, global::NavColorProvider.Get());
            global::ImageSetter.Set(this.buttonPrevious, (global::System.Drawing.Image)global::ImageResourceLoader.Load(resources, global::StringResources.GetString(35568)));
            global::BackgroundLayoutSetter.Set(this.buttonPrevious, (global::System.Windows.Forms.ImageLayout)global::ResourceArrays.GetIntValue(10));
            global::FlatBorderColorSetter.Set(global::FlatAppearanceAccessor.Get(this.buttonPrevious), global::BorderColorProvider.Get());
            global::FlatStyleSetter.Set(this.buttonPrevious, (global::System.Windows.Forms.FlatStyle)global::ResourceArrays.GetIntValue(0));
            global::LocationSetter.Set(this.buttonPrevious, new global::System.Drawing.Point(global::ResourceArrays.GetIntValue(60), global::ResourceArrays.GetIntValue(68)));
            global::NameSetter.Set(this.buttonPrevious, global::StringResources.GetString(34072));
            global::MinimumSizeSetter.Set(this.buttonPrevious, new global::System.Drawing.Size(global::ResourceArrays.GetIntValue(62), global::ResourceArrays.GetIntValue(65)));
            global::TabIndexSetter.Set(this.buttonPrevious, global::ResourceArrays.GetIntValue(20));
            global::VisibilitySetter.Set(this.buttonPrevious, global::ResourceArrays.GetIntValue(0) != 0);
            global::ClickBinder.Bind(this.buttonPrevious, new global::System.EventHandler(this.ButtonPrevious_Click));
            global::AnchorSetter.Set(this.buttonNext, (global::System.Windows.Forms.AnchorStyles)global::ResourceArrays.GetIntValue(59));
            global::BackColorSetter.Set(this.buttonNext, global::NavColorProvider.Get());
            global::ImageSetter.Set(this.buttonNext, (global::System.Drawing.Image)global::ImageResourceLoader.Load(resources, global::StringResources.GetString(34064)));
            global::BackgroundLayoutSetter.Set(this.buttonNext, (global::System.Windows.Forms.ImageLayout)global::ResourceArrays.GetIntValue(10));
            global::FlatBorderColorSetter.Set(global::FlatAppearanceAccessor.Get(this.buttonNext), global::BorderColorProvider.Get());
            global::FlatStyleSetter.Set(this.buttonNext, (global::System.Windows.Forms.FlatStyle)global::ResourceArrays.GetIntValue(0));
            global::LocationSetter.Set(this.buttonNext, new global::System.Drawing.Point(global::ResourceArrays.GetIntValue(60), global::ResourceArrays.GetIntValue(69)));
            global::NameSetter.Set(this.buttonNext, global::StringResources.GetString(34104));
            global::MinimumSizeSetter.Set(this.buttonNext, new global::System.Drawing.Size(global::ResourceArrays.GetIntValue(62), global::ResourceArrays.GetIntValue(70)));
            global::TabIndexSetter.Set(this.buttonNext, global::ResourceArrays.GetIntValue(21));
            global::VisibilitySetter.Set(this.buttonNext, global::ResourceArrays.GetIntValue(0) != 0);
            global::ClickBinder.Bind(this.buttonNext, new global::System.EventHandler(this.ButtonNext_Click));
            global::AnchorSetter.Set(this.labelPageCount, (global::System.Windows.Forms.AnchorStyles)global::ResourceArrays.GetIntValue(59));
            global::FontAssigner.Assign(this.labelPageCount, global::FontFactory.Create(global::StringResources.GetString(35548), global::ResourceArrays.GetFloatValue(8), (global::System.Drawing.FontStyle)global::ResourceArrays.GetIntValue(0), (global::System.Drawing.GraphicsUnit)global::ResourceArrays.GetIntValue(9), unchecked((byte)global::ResourceArrays.GetIntValue(0))));
            global::LocationSetter.Set(this.labelPageCount, new global::System.Drawing.Point(global::ResourceArrays.GetIntValue(71), global::ResourceArrays.GetIntValue(19)));
            global::NameSetter.Set(this.labelPageCount, global::StringResources.GetString(34096));
            global::MinimumSizeSetter.Set(this.labelPageCount, new global::System.Drawing.Size(global::ResourceArrays.GetIntValue(64), global::ResourceArrays.GetIntValue(72)));
            global::TabIndexSetter.Set(this.labelPageCount, global::ResourceArrays.GetIntValue(12));
            global::TextSetter.Set(this.labelPageCount, global::StringResources.GetString(34116));
            global::TextAlignSetter.Set(this.labelPageCount, (global::System.Drawing.ContentAlignment)global::ResourceArrays.GetIntValue(73));
            global::AutoScaleDimensionsSetter.Set(this, new global::System.Drawing.SizeF(global::ResourceArrays.GetFloatValue(9), global::ResourceArrays.GetFloatValue(1)));
            global::AutoScaleModeSetter.Set(this, (global::System.Windows.Forms.AutoScaleMode)global::ResourceArrays.GetIntValue(7));
            global::BackColorSetter.Set(this, global::ColorProvider.Get());
            global::ClientSizeSetter.Set(this, new global::System.Drawing.Size(global::ResourceArrays.GetIntValue(74), global::ResourceArrays.GetIntValue(58)));
            global::ControlAdder.Add(global::ControlsAccessor.Get(this), this.labelPageCount);
            global::ControlAdder.Add(global::ControlsAccessor.Get(this), this.buttonNext);
            global::ControlAdder.Add(global::ControlsAccessor.Get(this), this.buttonPrevious);
            global::ControlAdder.Add(global::ControlsAccessor.Get(this), this.webBrowser);
            global::ControlAdder.Add(global::ControlsAccessor.Get(this), this.buttonStep);
            global::ControlAdder.Add(global::ControlsAccessor.Get(this), this.buttonOk);
            global::ControlAdder.Add(global::ControlsAccessor.Get(this), this.buttonCancel);
            global::FormNameSetter.Set(this, global::StringResources.GetString(34113));
            global::TextSetter.Set(this, global::StringResources.GetString(34143));
            global::LayoutResumer.Resume(this, global::ResourceArrays.GetIntValue(0) != 0);
        }
    }
}
