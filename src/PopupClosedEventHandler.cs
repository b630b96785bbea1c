/*
 * Delegate type for handlers that receive PopupClosedEventArgs when a popup closed event fires.
 */
using SelraRio.IntelliSense;

namespace SelraRio
{
    public delegate void PopupClosedEventHandler(object sender, PopupClosedEventArgs e);
}
