/*
 * Reasons a change may be reported: attribute count, attribute value, or child node count.
 */
namespace SelraRio.XDocs
{
    public enum ChangedReason
    {
        AttributesCountChanged,
        AttributeValueChanged,
        ChildNodesCountChanged
    }
}
