/*
 * Wraps a toggle of an attribute's InsertIntoOutput flag as an undoable stack frame that also
 * records the attribute's graphic node.
 */
using System;

namespace SelraRio
{
    public class AttributeInsertedStackFrame : IStackFrame
    {
        private Attribute m_Attrib;
        private GraphicNode m_GrNode;

        public void Execute()
        {
            m_Attrib.InsertIntoOutput = !m_Attrib.InsertIntoOutput;
        }

		public GraphicNode GetGraphicNode()
		{
			return m_GrNode;
		}
        
        public AttributeInsertedStackFrame(Attribute attrib)
        {
            m_Attrib = attrib;
            m_GrNode = attrib.GraphicNode;
        }
        public IStackFrame CreateOpposite()
        {
            // Toggling the flag twice restores it, so the reverse action is simply another toggle
            // on the same attribute.
            return new AttributeInsertedStackFrame(m_Attrib);
        }
    }
}
