/*
 * Tool-strip text box that shows a dimmed placeholder while empty and unfocused. Text reads as
 * empty in that state, and TextChanged is withheld while it lasts. Entering clears the
 * placeholder, and leaving with no real text puts it back and dims it.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace SelraRio
{
    [global::System.ComponentModel.ToolboxItem(false)]
    internal class ToolStripSearchTextBox : ToolStripTextBox
    {
        private string m_SearchText = "<search>";
        private bool m_IsSearchTextDisplayed = true;

        /// <summary>
        /// Changing the placeholder only stores it; the text on screen is left as it is.
        /// </summary>
        public string SearchText
        {
            get { return m_SearchText; }
            set { m_SearchText = value; }
        }

        public bool IsSearchTextDisplayed
        {
            get { return m_IsSearchTextDisplayed; }
            set { m_IsSearchTextDisplayed = value; }
        }

        /// <summary>
        /// base.Text is assigned before the flag is cleared, so that assignment is handled with the
        /// flag's previous value.
        /// </summary>
        public new string Text
        {
            get { return m_IsSearchTextDisplayed ? string.Empty : base.Text; }
            set
            {
                if (value != base.Text)
                {
                    base.Text = value;
                    m_IsSearchTextDisplayed = false;
                }
            }
        }

        /// <summary>
        /// The setter clears the flag, so it is set back afterwards to mark the initial text as the
        /// placeholder.
        /// </summary>
        public ToolStripSearchTextBox()
            : base()
        {
            Text = m_SearchText;
            m_IsSearchTextDisplayed = true;
        }

        protected override void OnEnter(EventArgs e)
        {
            if (m_IsSearchTextDisplayed)
            {
                base.Text = "";
                m_IsSearchTextDisplayed = false;
            }
            base.OnEnter(e);
        }

        protected override void OnLeave(EventArgs e)
        {
            if (Text == "")
            {
                m_IsSearchTextDisplayed = true;
                base.Text = m_SearchText;
                SetColor();
            }

            base.OnLeave(e);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            SetColor();
            if (!m_IsSearchTextDisplayed)
            {
                base.OnTextChanged(e);
            }
        }

        private void SetColor()
        {
            ForeColor = m_IsSearchTextDisplayed ? Color.DimGray : SystemColors.WindowText;
        }
    }
}
