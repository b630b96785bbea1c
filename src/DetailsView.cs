/*
 * Edits one attribute changer's text through an editor chosen by its attribute type: five spinners
 * for a TimeSpan, or a text box, an MD5/SHA1 choice and a button for a Hash. The constructor that
 * takes a changer reads its type and text once, reveals only the designer controls that type needs
 * and seeds them from the text. Every later edit returns through SetAttributeText, which writes
 * the changer's text and raises AttributeChanged when the text differs. OnPaint draws a rounded
 * steel-blue border around the control.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel.Design.Serialization;

namespace SelraRio
{
    public partial class DetailsView : UserControl
    {
        /// <summary>
        /// The changer this view reads and writes. It stays null with the parameterless
        /// constructor, and then both edit handlers do nothing.
        /// </summary>
        private AttributeChanger m_AttributeChanger;
        private AttributeType m_Type;
        /// <summary>
        /// Corner radius in pixels for the border. The arcs in OnPaint use a fixed 20-pixel box,
        /// which is twice this value, so both must change together.
        /// </summary>
        private const int RADIUS = 10;

        /// <summary>
        /// Raised when a value set in the view changes the attribute changer's text, with the old
        /// and the new text, as the changer's own edits are reported.
        /// </summary>
        public event AttributeChangedEventHandler AttributeChanged;

        /// <summary>
        /// Copied from the changer when the view is built. With the parameterless constructor it
        /// keeps the enum's default value.
        /// </summary>
        public AttributeType Type
        {
            get
            { 
                return m_Type;
            }
        }

        /// <summary>
        /// Leaves the changer null, so every editor control stays hidden as the designer created
        /// it.
        /// </summary>
        public DetailsView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Creates a details view and populates the corresponding gui components
        /// to reflect the attributes value
        /// </summary>
        /// <param name="attrChngr"></param>
        public DetailsView(AttributeChanger attrChngr)
        {
            InitializeComponent();
            this.m_AttributeChanger = attrChngr;
            // Left margin for the labels. The Hash layout also uses it as part of the bottom
            // padding.
            int startLeft = 5;
            this.m_Type = attrChngr.AttributeType;
            // populate the user controll depending on the text representing
            // the attributes value
            if (this.m_Type == AttributeType.TimeSpan)
            {
                // Only FormatException is caught, so an unparsable text leaves the spinners
                // visible at zero and the changer's text untouched. A component outside a
                // spinner's range, such as a negative span (the designer sets no Minimum), throws
                // out of the constructor.
                try
                {
                    this.nudDays.Visible = true;
                    this.nudHours.Visible = true;
                    this.nudMinutes.Visible = true;
                    this.nudSeconds.Visible = true;
                    this.nudMilliseconds.Visible = true;
                    lblDays.Visible = true;
                    this.lblHours.Visible = true;
                    this.lblMibutes.Visible = true;
                    this.lblMilliseconds.Visible = true;
                    this.lblSeconds.Visible = true;
                    this.lblDays.Left = startLeft;
                    this.lblHours.Left = startLeft;
                    this.lblMibutes.Left = startLeft;
                    this.lblMilliseconds.Left = startLeft;
                    this.lblSeconds.Left = startLeft;
                    // For example, the text "1.02:03:04.5000000" parses to days 1, hours 2,
                    // minutes 3, seconds 4 and milliseconds 500.
                    TimeSpanConverter tsc = new TimeSpanConverter();
                    TimeSpan ts = (TimeSpan)tsc.ConvertFromString(attrChngr.AttributeText);
                    // Each assignment that changes a spinner fires numericUD_ValueChanged, because
                    // m_AttributeChanger is already set. The changer's text is therefore rewritten
                    // step by step from the spinners set so far, ending with the full rebuilt
                    // span. Any ticks below a millisecond are dropped in the process.
                    nudDays.Value = ts.Days;
                    nudHours.Value = ts.Hours;
                    nudMinutes.Value = ts.Minutes;
                    nudSeconds.Value = ts.Seconds;
                    nudMilliseconds.Value = ts.Milliseconds;
                }
                catch (FormatException)
                {
                    
                }
            }
            else if (m_Type == AttributeType.Hash)
            {
                this.rbuttMD5.Visible = true;
                this.rbuttSHA1.Visible = true;
                this.btnHash.Visible = true;
                this.tboxHash.Visible = true;
                this.lblText.Visible = true;
                // The text label shares the row with the text box, so the label moves to the
                // margin and the MD5 button moves to 10.
                this.rbuttMD5.Left = 10;
                this.lblText.Left = startLeft;
                // Shrinks the control to fit the button. With the designer values this is 48 + 23
                // + 5 + 5 = 81, instead of the designed 115.
                this.Height = this.btnHash.Top + this.btnHash.Height + 5 + startLeft;
            }
        }

        /// <summary>
        /// Called when time values have been changed. Sets the attribute
        /// value to the updated time string
        /// </summary>
        private void numericUD_ValueChanged(object sender, EventArgs e)
        {
            // Returns quietly for a view built without a changer.
            if (this.m_AttributeChanger != null)
            {
                // The spinner maxima (23, 59, 59, 999) keep each component in its normal range.
                // For example, 1, 2, 3, 4 and 500 become "1.02:03:04.5000000".
                TimeSpan ts = new TimeSpan((int)nudDays.Value, (int)nudHours.Value,
                    (int)nudMinutes.Value, (int)nudSeconds.Value, (int)nudMilliseconds.Value);
                SetAttributeText(ts.ToString());
            }
        }

        /// <summary>
        /// Sets the attribute changer's text and raises AttributeChanged when the text differs.
        /// </summary>
        private void SetAttributeText(string value)
        {
            // The old text is read first so the event can carry both values. The text is written
            // even when it is unchanged, but the event fires only when it differs and there is a
            // subscriber.
            string oldValue = this.m_AttributeChanger.AttributeText;
            this.m_AttributeChanger.AttributeText = value;
            if (oldValue != value && AttributeChanged != null)
                AttributeChanged(this, new AttributeChangedEventArgs(m_AttributeChanger, oldValue, value));
        }

        /// <summary>
        /// Calculates the hash value of a cooresponding text
        /// </summary>
        private void btnHash_Click(object sender, EventArgs e)
        {
            if (this.m_AttributeChanger != null)
            {
                // MD5 starts checked, and the two radio buttons share one container, so they
                // exclude each other and the else branch means SHA1.
                if (this.rbuttMD5.Checked)
                {
                    // The hash replaces the attribute's text. The typed input itself is not stored
                    // anywhere.
                    SetAttributeText(CalculateMD5Hash(tboxHash.Text));
                }
                else
                {
                    SetAttributeText(CalculateSHA1Hash(tboxHash.Text));
                }
            }
        }
        /// <summary>
        /// calculates the md5 hash of an input string
        /// </summary>
        /// <param name="input">Input string to be hashed</param>
        /// <returns>md5 hash</returns>
        private string CalculateMD5Hash(string input)
        {
            // step 1, calculate MD5 hash from input
            System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create();
            // UTF-8 bytes make the same text hash the same way on every machine. The result is 32
            // hex characters for MD5.
            byte[] inputBytes = System.Text.Encoding.UTF8.GetBytes(input);
            byte[] hash = md5.ComputeHash(inputBytes);

            // step 2, convert byte array to hex string
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < hash.Length; i++)
            {
                // "x2" writes each byte as two lowercase hex digits, for example 10 as "0a". This
                // keeps the output length fixed at twice the hash length.
                sb.Append(hash[i].ToString("x2"));
            }
            return sb.ToString();
        }
        /// <summary>
        /// calculates the SHA1 hash of an input string
        /// </summary>
        /// <param name="input">Input string to be hashed</param>
        /// <returns>sha1 hash</returns>
        private string CalculateSHA1Hash(string input)
        {
            // step 1, calculate SHA1 hash from input
            System.Security.Cryptography.SHA1 sha1 = System.Security.Cryptography.SHA1.Create();
            // Same encoding and hex steps as the MD5 method, giving 40 hex characters for SHA1.
            byte[] inputBytes = System.Text.Encoding.UTF8.GetBytes(input);
            byte[] hash = sha1.ComputeHash(inputBytes);

            // step 2, convert byte array to hex string
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < hash.Length; i++)
            {
                sb.Append(hash[i].ToString("x2"));
            }
            return sb.ToString();

        }

        /// <summary>
        /// Disposes the designer's component container only when disposing managed resources, then
        /// lets the base class release the control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Overrides the onpaint method to draw rounded edges
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            // Antialiasing smooths the arcs of the border.
            g.SmoothingMode = SmoothingMode.AntiAlias;
          
            // The path runs from the top edge through the top-left, bottom-left, bottom-right and
            // top-right corners. The last arc ends at (Width-1-RADIUS, 0), which is where the
            // first line starts, so the outline closes. The -1 keeps the right and bottom strokes
            // inside the control's area.
            GraphicsPath gp = new GraphicsPath();
            // draw 4 edges
            gp.AddLine(this.Width - 1 - RADIUS, 0, RADIUS, 0);
            // Each arc's box is 20 by 20 and sweeps -90 degrees from the end of the line before
            // it. For example, this one runs from 270 to 180 degrees, joining the top edge to the
            // left edge.
            gp.AddArc(0, 0, 20, 20, 270, -90);

            gp.AddLine(0, RADIUS, 0, this.Height - 1 - RADIUS);
            gp.AddArc(0, this.Height - 1 - 20, 20, 20, 180, -90);

            gp.AddLine(RADIUS, this.Height - 1, this.Width - 1 - RADIUS, this.Height - 1);
            gp.AddArc(this.Width - 1 - 20, this.Height - 1 - 20, 20, 20, 90, -90);

            gp.AddLine(this.Width - 1, this.Height - 1 - RADIUS, this.Width - 1, RADIUS);
            gp.AddArc(this.Width - 1 - 20, 0, 20, 20, 0, -90);

            // draw path
            Color c = Color.SteelBlue;
            // The pen is released by the using block, and the path is disposed right after
            // drawing.
            using (Pen pen = new Pen(c, 2))
                g.DrawPath(pen, gp);
            gp.Dispose();
        }
    }
}
