namespace SelraRio
{
    /// <summary>
    /// Reports that a graphic node moved in the text; Difference is the character offset added to
    /// its positions.
    /// </summary>
    public class NodePositionChangedEventArgs
    {
        GraphicNode graphicNode;
        int difference;

        public GraphicNode GraphicNode
        {
            get { return graphicNode; }
        }
        public int Difference
        {
            get { return difference; }
        }

        public NodePositionChangedEventArgs(GraphicNode node, int diff)
        {
            difference = diff;
            graphicNode = node;
        }
    }
}
