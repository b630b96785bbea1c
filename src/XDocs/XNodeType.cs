namespace SelraRio.XDocs
{
}
