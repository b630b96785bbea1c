/*
 * Undo/redo frame for one attribute value change: Execute puts back the stored old value, and
 * CreateOpposite swaps old and new so the reverse frame reapplies the change.
 */
using System;

namespace SelraRio
{
    public class AttributeChangedStackFrame : IStackFrame
    {
        string m_OldValue;
        string m_NewValue;
        Attribute m_Attrib;

        GraphicNode m_GrNode;

        public void Execute()
        {
            m_Attrib.InsertIntoOutput = true;
            m_Attrib.Value = m_OldValue;
        }

        public GraphicNode GetGraphicNode()
        {
            return m_GrNode;
        }

        public AttributeChangedStackFrame(Attribute attrib, string oldValue, string newValue)
        {
            m_OldValue = oldValue;
            m_Attrib = attrib;
            m_NewValue = newValue;
            // The graphic node is captured here, so GetGraphicNode reports the node the attribute
            // had when the frame was built.
            m_GrNode = attrib.GraphicNode;
        }

        public IStackFrame CreateOpposite()
        {
            return new AttributeChangedStackFrame(m_Attrib, m_NewValue, m_OldValue);
        }
    }
}
