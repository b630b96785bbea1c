using System.ComponentModel;
using SelraRio.IntelliSense;

namespace SelraRio
{
    /// <summary>
    /// Handlers can set Cancel to keep the popup from acting on the selected element.
    /// </summary>
    public class PopupCancelEventArgs: CancelEventArgs
    {
        Element m_SelectedItem;

        public Element SelectedTag
        {
            get { return m_SelectedItem; }
        }


        public PopupCancelEventArgs( Element item)
        {
            m_SelectedItem = item;
        }

        

         
    }
}
