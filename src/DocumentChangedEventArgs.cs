/*
 * Wraps a GraphicNode array given at construction and returns the same reference through a
 * get-only property.
 */
namespace SelraRio
{
	public class DocumentChangedEventArgs
	{
		public DocumentChangedEventArgs(GraphicNode[] grns)
		{
			m_GraphicNodes = grns;
		}

		private GraphicNode[] m_GraphicNodes;

		public GraphicNode[] GraphicNodes
		{
			get { return m_GraphicNodes; }
		}

	}

}
