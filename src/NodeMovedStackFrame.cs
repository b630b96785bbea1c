using SelraRio.XDocs;

namespace SelraRio
{
    public class NodeMovedStackFrame : IStackFrame
    {
        private int m_OldPosition;
        private int m_NewPosition;
        private GraphicNode m_GrNode;
        private XmlDocumentFile m_Document;

        public int OldPosition
        {
            get 
            { 
                return this.m_OldPosition; 
            }
        }

        public int NewPosition
        {
            get
            {
                return this.m_NewPosition;
            }
        }

        public NodeMovedStackFrame(GraphicNode grNode, XmlDocumentFile document, int oldPosition, int newPosition)
        {
            this.m_GrNode = grNode;
            this.m_NewPosition = newPosition;
            this.m_OldPosition = oldPosition;
            this.m_Document = document;
        }

        /// <summary>
        /// Execute moves the node back to OldPosition. MoveNode inserts before the given index of
        /// the list that still holds the node, so a node below its target moves there directly
        /// and a node above it passes its own subtree.
        /// </summary>
        public void Execute()
        {
            int target = this.m_OldPosition;
            if (target > m_GrNode.Position)
                target += NodesUtility.GetTotalChildrenCount(m_GrNode) + 1;
            m_Document.MoveNode(m_GrNode, target);
        }

		public GraphicNode GetGraphicNode()
		{
			return m_GrNode;
		}

		public IStackFrame CreateOpposite()
		{
			// Created before this frame runs, so the node's present position is where the reverse
			// move puts it back.
			return new NodeMovedStackFrame(m_GrNode, m_Document, m_GrNode.Position, m_OldPosition);
		}
    }
}
