/*
 * Delegate type for handlers receiving NodePositionChangedEventArgs when a node's position
 * changes.
 */
namespace SelraRio
{
    public delegate void NodePositionChangedEventHandler(object sender, NodePositionChangedEventArgs e);
}
