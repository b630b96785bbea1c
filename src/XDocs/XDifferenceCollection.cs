/*
 * Thin wrapper holding XDifference items in insertion order, with add, remove, clear, indexing and
 * array copy passed straight to an inner List. Enumeration walks that list through an iterator, so
 * changing the collection inside a foreach makes the List enumerator throw on its next step.
 */
using System.Collections.Generic;

namespace SelraRio.XDocs
{
    public class XDifferenceCollection : IEnumerable <XDifference>
    {
        List<XDifference> diffList = new List<XDifference>();

        public int Count
        {
            get { return diffList.Count; }
        }

        public void Add(XDifference diff)
        {
            diffList.Add(diff);
        }

        public void Remove(XDifference diff)
        {
            diffList.Remove(diff);
        }

        public void Clear()
        {
            diffList.Clear();
        }

        public void RemoveAt(int index)
        {
            diffList.RemoveAt(index);
        }

        public XDifference this[int i]
        {
            get
            {
                return diffList[i];
            }
        }


        /// <summary>
        /// Returns a fresh array, so later changes to the collection do not show up in it.
        /// </summary>
        public XDifference[] ToArray()
        {
            return diffList.ToArray();
        }

        #region IEnumerable<XDifference> Members

        public IEnumerator<XDifference> GetEnumerator()
        {
            foreach (XDifference diff in diffList)
            {
                yield return diff;
            }
        }

        #endregion

        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        #endregion
    }
}
