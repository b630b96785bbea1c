using System.Collections.Generic;

namespace SelraRio
{
    /// <summary>
    /// A Stack Frame In Undo/Redo Stack
    /// </summary>
    public interface IStackFrame
    {
        /// <summary>
        /// Execute the frame
        /// </summary>
        void Execute();

        /// <summary>
        /// GraphicNode against which the action occurred
        /// </summary>
        /// <returns></returns>
        GraphicNode GetGraphicNode();

        /// <summary>
        /// Create Opposite For Undo-Redo
        /// </summary>
        IStackFrame CreateOpposite();
    }
}
