/*
 * Enumerates three file kinds: WebConfig, plain Text, and XML.
 */
namespace SelraRio
{
    public enum FileType
    {
        WebConfig,
        Text,
        XML
    }
}
