namespace SelraRio
{
    /// <summary>
    /// Represents the method that will handle the 
    /// NodeSelected event of a GraphicNode
    /// </summary>
    /// <param name="sender">GraphicNode that raises this event</param>
    /// <param name="e">Data that GraphicNode object supplies</param>
    public delegate void NodeSelectedChangingEventHandler(object sender, 
        NodeSelectedChangingEventArgs e);


}
