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
        /// Execute moves the node back to OldPosition; CreateOpposite swaps the positions, giving
        /// redo.
        /// </summary>
        public void Execute()
        {
            m_Document.MoveNode(m_GrNode,this.m_OldPosition);
        }

		public GraphicNode GetGraphicNode()
		{
			return m_GrNode;
		}

		public IStackFrame CreateOpposite()
		{
			// Swapping old and new yields the frame that reverses this move.
			return new NodeMovedStackFrame(m_GrNode, m_Document, m_NewPosition, m_OldPosition);
		}
    }
}
