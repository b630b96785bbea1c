using System;

namespace SelraRio
{
    /// <summary>
    /// Carries the window created for a new tab.
    /// </summary>
    public class TabStripItemCreatedEventArgs: EventArgs
    {
        DocumentWindow m_NewWindow;

        public DocumentWindow DocumentWindow
        {
            get { return m_NewWindow; }
        }

        public TabStripItemCreatedEventArgs(DocumentWindow window)
        {
            m_NewWindow = window;
        }



    }
}
