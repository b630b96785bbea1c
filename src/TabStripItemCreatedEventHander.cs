/*
 * Delegate type for handlers receiving TabStripItemCreatedEventArgs when a tab strip item is
 * created.
 */
namespace SelraRio
{
    public delegate void TabStripItemCreatedEventHander(object sender, TabStripItemCreatedEventArgs e);
}
