/*
 * Byte-sized kinds of XML item, from attributes and values to elements, comments and instructions.
 */
using System;

namespace SelraRio.IntelliSense
{
    public enum ItemType : byte
    {
        Attribute,
        AtrributeValue,
        CDataSection,
        Comment,
        Element,
        ElementClosed,
        ElementWithAttrib,
        XmlInstruction,
    }
}
