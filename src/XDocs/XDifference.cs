namespace SelraRio.XDocs
{
    /// <summary>
    /// One difference between two XDocuments, held by XDifferenceCollection.
    /// </summary>
    public class XDifference
    {
    }
}
