/*
 * Keeps two stacks of IStackFrame actions. Undo and Redo each pop a frame, push its CreateOpposite
 * onto the other stack and return the popped frame, or return null when their stack is empty.
 */
using System.Collections.Generic;

namespace SelraRio
{
	internal class UndoRedoStack
	{
		private Stack<IStackFrame> m_UndoStack = new Stack<IStackFrame>();
		private Stack<IStackFrame> m_RedoStack = new Stack<IStackFrame>();

		public bool CanUndo
		{
			get { return m_UndoStack.Count > 0; }
		}

		public bool CanRedo
		{
			get { return m_RedoStack.Count > 0; }
		}

		public IStackFrame Undo()
		{
			if (CanUndo)
			{
				IStackFrame f = m_UndoStack.Pop();
				m_RedoStack.Push(f.CreateOpposite());
				return f;
			}
			return null;
		}

		public IStackFrame Redo()
		{
			if (CanRedo)
			{
				IStackFrame f = m_RedoStack.Pop();
				m_UndoStack.Push(f.CreateOpposite());
				return f;
			}
			return null;
		}

		/// <summary>
		/// A new action clears all redo frames, so redo is only possible straight after undoing.
		/// </summary>
		public void NewUndoAction(IStackFrame stFrame)
		{
			m_RedoStack.Clear();
			m_UndoStack.Push(stFrame);
		}

		public void ClearUndoRedo()
		{
			m_RedoStack.Clear();
			m_UndoStack.Clear();
		}

	}

}
