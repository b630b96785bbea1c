using System;
using SelraRio.IntelliSense;

namespace SelraRio
{
    /// <summary>
    /// Element chosen when the popup closed.
    /// </summary>
    public class PopupClosedEventArgs: EventArgs
    {
        Element m_Tag;

        public Element SelectedTag
        {
            get { return m_Tag; }
        }

        public PopupClosedEventArgs(Element tag)
        {
            m_Tag = tag;
        }



    }
}
