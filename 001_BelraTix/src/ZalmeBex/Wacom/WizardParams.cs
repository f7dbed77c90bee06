/*
 * Settings bag for a tablet signing wizard: each property reads and writes its own private field
 * with no checks or conversions. Three delegates carry the caller's callbacks. Cancel takes
 * nothing and returns a bool, Ok receives the collected TabletField values and returns a bool, and
 * Encrypt maps one string to another. The remaining properties are plain values: one-sign and
 * sequence flags, a signature image, who and why texts, SignInk as a uint, a pen width and a
 * biometric flag.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace ZalmeBex.Wacom
{
    public class WizardParams
    {
        private Func<bool> cancel;
        private Func<IEnumerable<TabletField>, bool> ok;
        private Func<string, string> encrypt;
        private bool oneSign;
        private bool sequenceSign;
        private Image signImage;
        private string who;
        private string why;
        private uint signInk;
        private float signWidth;
        private bool useBiometric;

        /// <summary>
        /// Stays null until set, because nothing in this class gives it a default, and invoking it
        /// while unset throws NullReferenceException.
        /// </summary>
        public Func<bool> Cancel
        {
            get
            {
                return (this.cancel);
            }

            set
            {
                this.cancel = value;
            }
        }

        /// <summary>
        /// Gets the fields as an IEnumerable, so a lazily built sequence is only evaluated when the
        /// callback walks it.
        /// </summary>
        public Func<IEnumerable<TabletField>, bool> Ok
        {
            get
            {
                return (this.ok);
            }

            set
            {
                this.ok = value;
            }
        }

        public Func<string, string> Encrypt
        {
            get
            {
                return (this.encrypt);
            }

            set
            {
                this.encrypt = value;
            }
        }

        public bool OneSign
        {
            get
            {
                return (this.oneSign);
            }

            set
            {
                this.oneSign = value;
            }
        }

        /// <summary>
        /// Stores the reference as given, so the caller and the wizard share one Image object.
        /// </summary>
        public Image SignImage
        {
            get
            {
                return (this.signImage);
            }

            set
            {
                this.signImage = value;
            }
        }

        public bool SequenceSign
        {
            get
            {
                return (this.sequenceSign);
            }

            set
            {
                this.sequenceSign = value;
            }
        }

        public string Who
        {
            get
            {
                return (this.who);
            }

            set
            {
                this.who = value;
            }
        }

        public string Why
        {
            get
            {
                return (this.why);
            }

            set
            {
                this.why = value;
            }
        }

        /// <summary>
        /// Kept as a raw 32-bit unsigned value with no range check.
        /// </summary>
        public uint SignInk
        {
            get
            {
                return (this.signInk);
            }

            set
            {
                this.signInk = value;
            }
        }

        /// <summary>
        /// Any float is accepted, including zero or negative values.
        /// </summary>
        public float SignWidth
        {
            get
            {
                return (this.signWidth);
            }

            set
            {
                this.signWidth = value;
            }
        }

        public bool UseBiometric
        {
            get
            {
                return (this.useBiometric);
            }

            set
            {
                this.useBiometric = value;
            }
        }

    }
}
