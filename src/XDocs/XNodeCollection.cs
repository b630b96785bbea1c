/*
 * Keeps an ordered list of nodes without duplicates. NodeAdded and NodeRemoved are raised only
 * when Add or Remove actually changes the list, while the assembly-internal Clear empties it
 * without raising any events.
 */
using System;
using System.Collections.Generic;

namespace SelraRio.XDocs
{
	public class XNodeCollection : IEnumerable<XNode>
	{
		private List<XNode> m_NodeList = new List<XNode>();
		
		public int Count
		{
			get
			{
				return m_NodeList.Count;
			}
		}

		public event XNodeAddedOrRemovedEventHandler NodeAdded;
		public event XNodeAddedOrRemovedEventHandler NodeRemoved;

		protected virtual void OnNodeAdded(XNodeAddedOrRemovedEventArgs e)
		{
			if (NodeAdded != null)
				NodeAdded(this, e);
		}

		protected virtual void OnNodeRemoved(XNodeAddedOrRemovedEventArgs e)
		{
			if (NodeRemoved != null)
				NodeRemoved(this, e);
		}

		public void Add(XNode node)
		{
			// Contains relies on the node's equality, so adding a node that is already present
			// does nothing and raises no event.
			if (!m_NodeList.Contains(node))
			{
				m_NodeList.Add(node);
				OnNodeAdded(new XNodeAddedOrRemovedEventArgs(node));
			}
		}

		public void Remove(XNode node)
		{
			// A node that is not in the list raises no NodeRemoved event.
			if (m_NodeList.Remove(node))
				OnNodeRemoved(new XNodeAddedOrRemovedEventArgs(node));
		}

		/// <summary>
		/// Unlike Remove, Clear raises no NodeRemoved events, so listeners are not told which nodes
		/// left.
		/// </summary>
		internal void Clear()
		{
			m_NodeList.Clear();
		}

		public XNode this[int i]
		{
			get
			{
				return m_NodeList[i];
			}
		}

		/// <summary>
		/// Returns a snapshot array, so callers can change the collection while looping over the
		/// result.
		/// </summary>
		public XNode[] ToArray()
		{
			return m_NodeList.ToArray();
		}
		#region IEnumerable<XNode> Members

		/// <summary>
		/// This iterator walks the live list, so adding or removing nodes during a foreach makes
		/// List throw InvalidOperationException.
		/// </summary>
		public IEnumerator<XNode> GetEnumerator()
		{
			foreach (XNode node in m_NodeList)
				yield return node;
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
