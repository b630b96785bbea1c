/*
 * Keeps an ordered list of XAttribute objects with no duplicates, and raises AttributeAdded or
 * AttributeRemoved only when Add or Remove actually changes that list.
 */
namespace SelraRio.XDocs
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	
	public class XAttributeCollection : IEnumerable<XAttribute>
	{
		public event XAttributeAddedOrRemovedEventHandler AttributeAdded;
		public event XAttributeAddedOrRemovedEventHandler AttributeRemoved;
		
		private List<XAttribute> m_AttrList = new List<XAttribute>();
		
		protected virtual void OnAttributeAdded(XAttributeAddedOrRemovedEventArgs e)
		{
			if(AttributeAdded != null){
				AttributeAdded(this, e);
			}
		}
		
		protected virtual void OnAttributeRemoved(XAttributeAddedOrRemovedEventArgs e)
		{
			if(AttributeRemoved != null){
				AttributeRemoved(this, e);
			}
		}
		
		public void Add(XAttribute attr)
		{
			// Equality comes from List.Contains, so adding an attribute already present does
			// nothing and raises no event.
			if(!m_AttrList.Contains(attr)){
				m_AttrList.Add(attr);
				
				OnAttributeAdded(new XAttributeAddedOrRemovedEventArgs(attr));
			}
		}
		
		public void Remove(XAttribute attr)
		{
			if(m_AttrList.Remove(attr)){
				OnAttributeRemoved(new XAttributeAddedOrRemovedEventArgs(attr));
			}
		}
		
		/// <summary>
		/// Clear empties the list without raising AttributeRemoved for any attribute.
		/// </summary>
		internal void Clear()
		{
			m_AttrList.Clear();
		}
		
		public int Count{
			get{return m_AttrList.Count;}
		}
		
		
		/// <summary>
		/// A linear scan returns the first attribute whose Name equals s, or null when none
		/// matches.
		/// </summary>
		public XAttribute this[string s]{
			get{
				foreach(XAttribute i in m_AttrList){
					if(i.Name == s){
						return i;
					}
				}
				
				return null;
			}
		}
		
		public XAttribute this[int i]{
			get{return m_AttrList[i];}
		}
		
		
		public XAttribute[] ToArray()
		{
			return m_AttrList.ToArray();
		}
		
		/// <summary>
		/// Adding or removing attributes while this enumeration runs makes the List enumerator
		/// throw InvalidOperationException.
		/// </summary>
		public System.Collections.Generic.IEnumerator<XAttribute> GetEnumerator()
		{
			foreach(XAttribute attr in m_AttrList){
				yield return attr;
			}
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}
