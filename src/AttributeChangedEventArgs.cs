using System;

namespace SelraRio
{
    /// <summary>
    /// Old and new values of a changed attribute, set once at construction.
    /// </summary>
    public class AttributeChangedEventArgs
    {
        
        string m_OldValue;
        string m_NewValue;
        Attribute m_Attrib;
    

        /// <summary>
        /// Values are stored as given; null is not checked.
        /// </summary>
        public AttributeChangedEventArgs(Attribute attrib, string oldValue, string newValue)
        {
            m_OldValue = oldValue;
            m_Attrib = attrib;
            m_NewValue = newValue;
    
        }
        #region Properties

        /// <summary>
        /// Attribute that was changed
        /// </summary>
        public Attribute Attrib
        {
            get { return m_Attrib; }
        }

        /// <summary>
        /// Old Value 
        /// </summary>
        public string OldValue
        {
            get { return m_OldValue; }
        }

        /// <summary>
        /// New Value 
        /// </summary>
        public string NewValue
        {
            get { return m_NewValue; }
        }

        
        #endregion
    }
}
