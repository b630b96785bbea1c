/*
 * Text box that shows a dimmed placeholder while empty and unfocused. The placeholder flag decides
 * what Text returns, the colour, and whether TextChanged is raised, so placeholder swaps never
 * reach listeners. Entering clears the placeholder, and leaving with empty text restores it.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace SelraRio
{
    internal class SearchTextBox : TextBox
    {
        private string m_SearchText = "<search>";
        private bool m_IsSearchTextDisplayed = true;
                
        /// <summary>
        /// Changing the placeholder also updates what is displayed, if the placeholder is currently
        /// shown.
        /// </summary>
        public string SearchText
        {
            get { return m_SearchText; }
            set
            {
                m_SearchText = value;
                if (m_IsSearchTextDisplayed)
                    base.Text = value;
            }
        }

        public bool IsSearchTextDisplayed
        {
            get { return m_IsSearchTextDisplayed; }
            set { m_IsSearchTextDisplayed = value; }
        }
        
        /// <summary>
        /// Hides the base property. Reads give an empty string while the placeholder shows, and any
        /// differing assignment counts as real text.
        /// </summary>
        public new string Text
        {
            get { return m_IsSearchTextDisplayed ? string.Empty : base.Text; }
            set
            {
                if (value != base.Text)
                {
                    m_IsSearchTextDisplayed = false;
                    base.Text = value;
                }
            }
        }

        public SearchTextBox()
            : base()
        {
            // The setter cleared the flag, so it is set back here and the placeholder dimmed.
            Text = m_SearchText;
            m_IsSearchTextDisplayed = true;
            SetColor();
        }

        /// <summary>
        /// The clear happens while the flag is still set, so it raises no TextChanged.
        /// </summary>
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

        /// <summary>
        /// Listeners see only changes to real text.
        /// </summary>
        protected override void OnTextChanged(EventArgs e)
        {
            SetColor();
            if(!m_IsSearchTextDisplayed)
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
