using System;

namespace SelraRio.XDocs
{
    /// <summary>
    /// Represents the method that will handle the 
    /// Attribute Value Changed events of XNode
    /// </summary>
    /// <param name="sender">XNode that raises this event</param>
    /// <param name="e">Data that XNode object supplies</param>
    public delegate void XAttributeValueChangedEventHandler(object sender, XAttributeValueChangedEventArgs e);
}
