/*
 * Serializable choice among code editor, design, or both views.
 */
using System;

namespace SelraRio
{
    [Serializable()]
    public enum DocumentTabStripView
    {
        CodeEditorView,
        DesignView,
        BothView
    }
}
