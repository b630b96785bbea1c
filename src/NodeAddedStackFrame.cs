namespace SelraRio {
	/// <summary>
	/// Undo frame for nodes that were added: executing it removes them again, and its opposite puts
	/// them back.
	/// </summary>
	public class NodeAddedStackFrame:IStackFrame {
		private GraphicNode[] m_GrNodes;
		private XmlDocumentFile m_Document;
		public NodeAddedStackFrame(GraphicNode[] grNodes, XmlDocumentFile document) {
			this.m_Document = document;
			this.m_GrNodes = grNodes;
		}
		#region IStackFrame Members
		/// <summary>
		/// Each node is removed from the document and also hidden, so it leaves both the model and
		/// the view. The nodes come parent before child, so they are removed from the last one.
		/// </summary>
		public void Execute() {
			for(int i = m_GrNodes.Length - 1; i >= 0; i--) {
				GraphicNode gn = m_GrNodes[i];
				this.m_Document.RemoveNode(gn);
				gn.Visible = false;
			}
		}
		/// <summary>
		/// Returns the last node in the array, or null when the array is empty.
		/// </summary>
		public GraphicNode GetGraphicNode() {
			if(m_GrNodes.Length > 0)
				return m_GrNodes[m_GrNodes.Length - 1];
			return null;
		}
		public IStackFrame CreateOpposite() {
			// Shares the same node array and document rather than copies of them.
			return new NodeDeletedStackFrame(m_GrNodes, m_Document);
		}

		#endregion
	}
}
