namespace SelraRio {
	/// <summary>
	/// Undo frame for nodes that were deleted: executing it inserts them again, and its opposite
	/// removes them.
	/// </summary>
	public class NodeDeletedStackFrame:IStackFrame {
		private GraphicNode[] m_GrNodes;
		private XmlDocumentFile m_Document;
		public NodeDeletedStackFrame(GraphicNode[] grNodes, XmlDocumentFile document) {
			this.m_Document = document;
			this.m_GrNodes = grNodes;
		}
		#region IStackFrame Members
		/// <summary>
		/// Each node is inserted under its parent again and shown, parent before child.
		/// </summary>
		public void Execute() {
			foreach(GraphicNode gn in m_GrNodes) {
				Insert(gn);
				gn.Visible = true;
			}
		}
		/// <summary>
		/// InsertNode places one node at the end of its parent, so a deleted subtree is taken
		/// apart and inserted again node by node, and the node is moved back to the position it
		/// kept when it was removed. Its children are taken out of its element only once it is in
		/// the document again, where the removal handlers can format what is left.
		/// </summary>
		private void Insert(GraphicNode gn) {
			int position = gn.Position;
			GraphicNode[] children = gn.ChildGraphicNodes.ToArray();
			gn.ChildGraphicNodes.Clear();
			this.m_Document.InsertNode(gn);
			if(gn.Position != position)
				this.m_Document.MoveNode(gn, position);
			foreach(GraphicNode child in children) {
				gn.OutputElement.RemoveChild(child.OutputElement);
				Insert(child);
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
			return new NodeAddedStackFrame(m_GrNodes, m_Document);
		}

		#endregion
	}
}
