/*
 * Event data naming the child XNode that was added or removed; read-only.
 */
namespace SelraRio.XDocs
{
    public class XNodeAddedOrRemovedEventArgs
    {


        XNode m_Node;

        public XNode Node
        {
            get { return m_Node; }
        }


        public XNodeAddedOrRemovedEventArgs(XNode node)
        {
            m_Node = node;
        }
    }
}
