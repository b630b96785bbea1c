using System;

namespace SelraRio
{
    /// <summary>
    /// Text range, start and end index, of the clicked start tab item.
    /// </summary>
    public class StartTabItemClickedEventArgs: EventArgs
    {
        int m_StartIndex, m_EndIndex;

        public int StartIndex
        {
            get { return m_StartIndex; }
        }

        public int EndIndex
        {
            get { return m_EndIndex; }
        }

        public StartTabItemClickedEventArgs(int start, int end)
        {
            m_StartIndex = start;
            m_EndIndex = end;
        }


    }
}
