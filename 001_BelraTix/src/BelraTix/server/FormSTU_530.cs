/*
 * Windows Forms implementation of IFormOperation for a tablet device; SignService.signDocument
 * creates it, starts signing with InitSign, shows it, and on close passes it to the home page view
 * model's ConcludiFirma. It holds the service, logger and view model, the field and page lists,
 * and the current field's signature image and data. It also keeps busy, signing and completed
 * flags, and reports how the user ended it through OkClicked and CancelClicked.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Florentis;
using ZalmeBex.Wacom;
using System.Drawing;
using System.Windows.Forms;
using System.Security.Permissions;

using BelraTix.service.Controller;

using BelraTix.service.Form;
using BelraTix.ViewModel;

namespace BelraTix.server
{
    /// <summary>
    /// Implementazione di IFormOperation per una Wacom STU 530
    /// </summary>
    public partial class FormSTU_530 : Form, IFormOperation
    {
        private SignService signService;
        private ILogger logger;

        private HomePageViewModel homePageViewModel;
        private List<Campo> campi;
        private List<Pagine> pagine;

        private Boolean signatureCaptured = false;
        private String currentFieldId;

        private Image signatureImage;
        private String signatureData;

        private bool initialized = false;
        private bool completed = false;

        #region IFormOperation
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

        private bool IsSigning {
            get;
            set;
        }
        private bool IsCompleted {
            get;
            set;
        }
        private bool busy = false;
        #endregion IFormOperation

        /// <summary>
        /// Argomenti di un evento che riporta i campi della tavoletta
        /// </summary>
        internal class FieldsEventArgs : EventArgs
        {
            /// <summary>
            /// Fields below has its own hidden storage, so this field is separate from it.
            /// </summary>
            private IEnumerable<TabletField> fields;
            public IEnumerable<TabletField> Fields
            {
                get;
                set;
            }
        }

        private IContainer components;
    }
}
