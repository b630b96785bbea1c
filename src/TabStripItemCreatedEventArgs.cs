/*
 * Event data for a newly created tab: the FATabStripItem passed to the constructor, returned
 * unchanged by CreatedTabStripItem.
 */
using System;
using FarsiLibrary.Win;

namespace SelraRio
{
	public class TabStripItemCreatedEventArgs: EventArgs
	{
		private FATabStripItem m_TabStripItem;

		public FATabStripItem CreatedTabStripItem
		{
			get { return m_TabStripItem; }
		}

		public TabStripItemCreatedEventArgs(FATabStripItem tsi)
		{
			m_TabStripItem = tsi;
		}

	}

}
