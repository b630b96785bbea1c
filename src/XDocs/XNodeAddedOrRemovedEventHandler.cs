namespace SelraRio.XDocs
{
    /// <summary>
    /// Represents the method that will handle the 
    /// Child Node Added Or Removed Events of XNode
    /// </summary>
    /// <param name="sender">XNode that raises this event</param>
    /// <param name="e">Data that XNode object supplies</param>
    public delegate void XNodeAddedOrRemovedEventHandler(object sender, XNodeAddedOrRemovedEventArgs e);
}
