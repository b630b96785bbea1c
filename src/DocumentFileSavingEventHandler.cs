/*
 * Delegate type for handlers that receive DocumentFileSavingEventArgs when a document file is
 * saved.
 */
using System.Windows.Forms;

namespace SelraRio
{
    public delegate void DocumentFileSavingEventHandler(object sender, DocumentFileSavingEventArgs e);
}
