using System;

namespace SelraRio
{
    /// <summary>
    /// Value formats an attribute can hold.
    /// </summary>
    public enum AttributeType
    {
        /// <summary>
        /// An Int value of attribute
        /// </summary>
        Int,

        /// <summary>
        /// A String Value of attribute
        /// </summary>
        String,

        /// <summary>
        /// A Hash number String
        /// </summary>
        Hash,


        /// <summary>
        /// TimeSpan format
        /// </summary>
        TimeSpan,

        /// <summary>
        /// A free text value
        /// </summary>
        Text,

    }
}
