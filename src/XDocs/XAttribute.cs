using System;

namespace SelraRio.XDocs
{
    /// <summary>
    /// An attribute of an XNode, found at StartIndex in the document text.
    /// </summary>
    public class XAttribute
    {
        #region Fields

        private string m_Name;
        private string m_Value;
        private int m_StartIndex;

        #endregion

        public event XAttributeValueChangedEventHandler ValueChanged;

        #region Properties

        public string Name
        {
            get { return m_Name; }
        }

        /// <summary>
        /// A new value raises ValueChanged with the old and the new value.
        /// </summary>
        public string Value
        {
            get { return m_Value; }
            set
            {
                string oldValue = m_Value;
                m_Value = value;
                if (ValueChanged != null)
                    ValueChanged(this, new XAttributeValueChangedEventArgs(this, oldValue, value));
            }
        }

        #endregion

        #region Constructors

        public XAttribute(string name, string value, int startIndex)
        {
            m_Name = name;
            m_Value = value;
            m_StartIndex = startIndex;
        }

        #endregion
    }
}
