/*
 * Holds attributes in the order they were added and exposes them by count, by index and through
 * foreach; Add does not check its input, so duplicates are kept.
 */
using System;
using System.Collections.Generic;

using SelraRio.XDocs;

namespace SelraRio
{
    public class AttributeList
    {
        private List<Attribute> m_AttrList =new List<Attribute>();

        public int Count
        {
            get
            {
                return this.m_AttrList.Count;
            }
        }

        /// <summary>
        /// This public GetEnumerator lets foreach work on the class even though it implements no
        /// enumerable interface.
        /// </summary>
        public IEnumerator<Attribute> GetEnumerator()
        {
            foreach (Attribute attr in m_AttrList)
                yield return attr;
        }

        public void Add(Attribute attr)
        {
            m_AttrList.Add(attr);
        }

        public Attribute this[int index]
        {
            get 
            {
                return this.m_AttrList[index];
            }
        }
    }
}
