/*
 * Delegate type for handlers that receive PopupCancelEventArgs when a popup cancel event fires.
 */
using SelraRio.IntelliSense;

namespace SelraRio
{
    public delegate void PopupCancelEventHandler(object sender, PopupCancelEventArgs e);
}
