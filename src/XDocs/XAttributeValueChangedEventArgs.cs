/*
 * Event data for an attribute value change, holding the attribute together with its old and new
 * values. Both values are fixed by the constructor and read-only, while the Attribute property can
 * still be reassigned.
 */
using System;

namespace SelraRio.XDocs
{
    public class XAttributeValueChangedEventArgs
    {

        string m_NewValue;
        string m_OldValue;
        XAttribute m_Attr;

        public string NewValue
        {
            get { return m_NewValue; }
        }

        public string OldValue
        {
            get { return m_OldValue; }
        }


        public XAttribute Attribute
        {
            get { return m_Attr; }
            set { m_Attr = value; }
        }

        #region Constructors

        public XAttributeValueChangedEventArgs(XAttribute attr, string oldValue, string newValue)
        {
            m_OldValue = oldValue;
            m_NewValue = newValue;
            m_Attr = attr;
        }

        #endregion
    }
}
