/*
 * Event data naming the XAttribute that was added or removed; the attribute is set by the
 * constructor and only readable afterwards.
 */
using System;

namespace SelraRio.XDocs
{
    public class XAttributeAddedOrRemovedEventArgs
    {

        XAttribute m_Attribute;

        public XAttribute Attribute
        {
            get { return m_Attribute; }
        }

        public XAttributeAddedOrRemovedEventArgs(XAttribute attr)
        {
            m_Attribute = attr;
        }

    }
}
