/*
 * Combinable search flags; for example, IgnoreCase | ElementName gives 0x3.
 */
using System;

namespace SelraRio
{
    [Flags]
    public enum SearchOptions
    {
        None = 0x0,
        IgnoreCase = 0x1,
        ElementName = 0x2,
        ElementDescription = 0x4,
        AttributeName = 0x8,
        AttributeDescription = 0x10
    }
}
