using System;

namespace SelraRio
{
    /// <summary>
    /// Represents method that will handle the
    /// Attribute Changed Event of an Attribute
    /// </summary>
    /// <param name="sender">Attribute that raises this event</param>
    /// <param name="e">Data that Attribute object supplies</param>
    public delegate void AttributeChangedEventHandler(object sender, AttributeChangedEventArgs e);

}
