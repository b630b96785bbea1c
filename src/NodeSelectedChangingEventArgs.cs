using System.ComponentModel;


namespace SelraRio
{
    /// <summary>
    /// Provides Information about a GraphicNode that is being
    /// Selected
    /// </summary>
    public class NodeSelectedChangingEventArgs : CancelEventArgs
    {
        GraphicNode graphicNode;

        public GraphicNode GraphicNode
        {
            get { return graphicNode; }
        }


        public NodeSelectedChangingEventArgs(GraphicNode node)
        {
            this.graphicNode = node;
        }
    }
}
