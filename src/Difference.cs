/*
 * Records one difference between two tags, with its kind and optional extra text, and orders
 * differences by their tags so they can be sorted.
 */
using System;
using SelraRio.IntelliSense;
using SelraRio;


namespace SelraRio
{
    /// <summary>
    /// Represents differences between two Tags
    /// </summary>
    public class Difference : IComparable<Difference>
    {


        private Tag m_Tag1;
        private Tag m_Tag2;
        private DifferenceType m_Type;
        private string m_ExtraInfo;
        

        public Tag Tag1
        {
            get { return m_Tag1; }
            set { m_Tag1 = value; }
        }

        public Tag Tag2
        {
            get { return m_Tag2; }
            set { m_Tag2 = value; }
        }

        public DifferenceType Type
        {
            get { return m_Type; }
            set { m_Type = value; }
        }


        public Difference(Tag t1, Tag t2, DifferenceType dt)
        {
            m_Tag1 = t1;
            m_Tag2 = t2;
            m_Type = dt;
        }


        public string ExtraInfo
        {
            get { return m_ExtraInfo; }
            set { m_ExtraInfo = value; }
        }


        #region IComparable<Difference> Members

        public int CompareTo(Difference diff)
        {
           // Ordering uses the first tags when both differences have one, otherwise the second
           // tags when both have one; if neither pair is complete the result is 0, e.g. a
           // difference with only Tag2 against one with only Tag1 compares as equal.
           if ( this.m_Tag1 != null && diff.Tag1 != null)
            {
                return this.m_Tag1.CompareTo(diff.Tag1);
            }
            else if ( m_Tag2 != null && diff.Tag2 != null)
            {
                return this.m_Tag2.CompareTo(diff.Tag2);
            }

            return 0;
        }

        #endregion
    }

}
