/*
 * Delegate type for handlers receiving StartTabItemClickedEventArgs when a start tab item is
 * clicked.
 */
namespace SelraRio
{
    public delegate void StartTabItemClickedEventHandler(object sender,StartTabItemClickedEventArgs e);
}
