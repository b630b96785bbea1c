/*
 * Delegate type for handlers receiving ExpanderClickedEventArgs with the expanded flag.
 */
namespace SelraRio
{
    public delegate void ExpanderClickedEventHandler(object sender, 
        ExpanderClickedEventArgs e);
}
