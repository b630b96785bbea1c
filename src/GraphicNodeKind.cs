/*
 * Serializable kinds a graphic node can take: Bubble or Text.
 */
using System;

namespace SelraRio
{
    [Serializable()]
    public enum GraphicNodeKind
    {
        Bubble,
        Text
    }


}
