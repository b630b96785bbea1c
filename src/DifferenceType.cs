/*
 * Kinds of difference a Difference can record between two tags.
 */
namespace SelraRio
{
    public enum DifferenceType
    {
        ExtraElement,
        ExtraAttribute,
        DifferentAttributeValue
    }
}
