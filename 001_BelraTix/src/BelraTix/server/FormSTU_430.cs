using System;
using System.Collections.Generic;
using System.Management;
using System.ComponentModel;
using System.Windows.Forms;
using Florentis;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Security.Permissions;
using ZalmeBex.Wacom;

using BelraTix.service.Controller;

using BelraTix.service.Form;

namespace BelraTix.server
{
    /// <summary>
    /// Stato della firma e dei campi nel documento
    /// </summary>

    public class FirmaInfoStato
    {
        /// <summary>
        /// Counts for the whole document. NumCampiFirmati cannot exceed NumCampiFirma, which cannot
        /// exceed NumCampi.
        /// </summary>
        public Int32 NumCampi { get; set; }
        public Int32 NumCampiFirma { get; set; }
        public Int32 NumCampiFirmati { get; set; }
        private Int32 numCampi;
        private Int32 numCampiFirma;
        private Int32 numCampiFirmati;
        /// <summary>
        /// FirmaOk and FirmaAnnullata describe how the session ended and are not meant to both be
        /// true.
        /// </summary>
        public Boolean FirmaOk { get; set; }
        private bool firmaOk;
        public Boolean FirmaAnnullata { get; set; }
        private bool firmaAnnullata;
    }

    /// <summary>
    /// Classe che fornisce una struttura di dati utilizzabile per elencare i campi del documento e il loro stato
    /// </summary>
    public class FirmaInfoCampi
    {
        /// <summary>
        /// Same counts as FirmaInfoStato, plus the list of fields they were computed from.
        /// </summary>
        public Int32 NumCampi { get; set; }
        public Int32 NumCampiFirma { get; set; }
        public Int32 NumCampiFirmati { get; set; }
        public List<Campo> Campi { get; set; }
        private Int32 numCampi;
        private Int32 numCampiFirma;
        private Int32 numCampiFirmati;
        private List<Campo> campi;
    }

    /// <summary>
    /// Argomenti di un evento correlato a un determinato campo
    /// </summary>
    public class SignFieldEventArgs : EventArgs
    {
        /// <summary>
        /// Id of the Campo that the event refers to.
        /// </summary>
        public String Id { get; set; }
        private string id;
    }

    /// <summary>
    /// Implementazione di IFormOperation per una Wacom STU 430
    /// </summary>
    public partial class FormSTU_430 : Form, IFormOperation
    {
        private ILogger logger;
        private SignService signService;
        private List<Campo> campi;

        /// <summary>
        /// Capture state for the field currently being signed on the STU 430. It is cleared between
        /// fields.
        /// </summary>
        private Boolean signatureCaptured = false;
        private String currentFieldId;
        private String imageBase64;
        private String signatureData;

        /// <summary>
        /// completed blocks any further button handling once Ok or Cancel has been processed.
        /// </summary>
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
        #endregion IFormOperation

        /// <summary>
        /// Releases designer components only when called from Dispose, not from the finaliser.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                // Components own native resources, so they are released here before the base form.
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private IContainer components;
    }
}
