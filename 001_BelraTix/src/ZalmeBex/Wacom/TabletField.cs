/*
 * Holds one field's data in auto-properties: page, sequence number, id, original and resized
 * Rectangle, integer type, required flag, value and signature strings. No code links the
 * properties, so callers must keep BoundaryResized consistent with Boundary.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using GalaSoft.MvvmLight.Messaging;

namespace ZalmeBex.Wacom {
    public class TabletField {
        private int _page;
        private int _prog;
        private string _id;
        private Rectangle _boundary;
        private Rectangle _boundaryResized;
        private int _type;
        private bool _required;
        private string _value;
        private string _signImageBase64;
        private string _signData;
        private string _who;

        public int Page { get; set; }
        public int Prog { get; set; }
        public string Id { get; set; }
        public Rectangle Boundary { get; set; }
        public Rectangle BoundaryResized { get; set; }
        public int Type { get; set; }
        public bool Required { get; set; }
        public string Value { get; set; }
        /// <summary>
        /// The image is kept as Base64 text, so it stays a plain string.
        /// </summary>
        public string SignImageBase64 { get; set; }
        public string SignData { get; set; }
        public string Who { get; set; }
    }
}
