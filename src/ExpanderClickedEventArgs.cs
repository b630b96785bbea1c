/*
 * Event data carrying a read-only expanded flag, fixed when the constructor runs.
 */
using System;

namespace SelraRio
{
    public class ExpanderClickedEventArgs : EventArgs
    {
        bool m_IsExpanded;

        public bool IsExpanded
        {
            get
            { return m_IsExpanded; }

        }

        public ExpanderClickedEventArgs(bool expanded)
        {
            this.m_IsExpanded = expanded;
        }



    }
}
