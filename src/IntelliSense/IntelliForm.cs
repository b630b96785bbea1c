/*
 * Shows completion candidates as icon rows in a header-less list inside a sizable tool window.
 * SetItems builds the rows from an IntelliItem array that it keeps in row order, so a row index
 * maps straight back to its item, and then fits the form to whole rows. The list itself never
 * scrolls. Selecting a row moves helperPanel onto it, and the auto-scrolling form then scrolls
 * that panel into view. KeyDown decides between accept and cancel, and the KeyPress that follows
 * consumes the key and raises IntelliAccept or IntelliCancel.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.ComponentModel;
using System.Windows.Forms;

namespace SelraRio.IntelliSense
{
	internal class IntelliForm : Form
	{
		private ImageList itemsImageList;
        private IContainer components;
		private IntelliListView itemsListView;
		private ColumnHeader columnHeader1;
		private ColumnHeader columnHeader2;
		public event EventHandler ItemSelected;
		public event EventHandler IntelliCancel;
		public event EventHandler IntelliAccept;

		/// <summary>
		/// Null until a row is selected, and set back to null whenever the selection becomes empty.
		/// </summary>
		private IntelliItem m_SelectedItem;

		public IntelliItem SelectedItem
		{
			get
			{
				return m_SelectedItem;
			}
		}

		private IntelliItem[] m_Items;

		public IntelliItem[] Items
		{
			set
			{
				SetItems(value); 
			}
		}

		/// <summary>
		/// Pixel height of one row, or 0 for an empty list; all the sizing math works in multiples
		/// of it.
		/// </summary>
		private int m_ItemHeight;

		/// <summary>
		/// Moved onto the selected row so that ScrollControlIntoView scrolls the form to that row.
		/// </summary>
		private Panel helperPanel;

		#region Construction
		public IntelliForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		public IntelliForm(IntelliItem[] items)
		{
			InitializeComponent();

			SetItems(items);
		}

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources =
				new System.ComponentModel.ComponentResourceManager(typeof(IntelliForm));
			this.itemsImageList = new System.Windows.Forms.ImageList(this.components);
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.itemsListView = new SelraRio.IntelliSense.IntelliListView();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.helperPanel = new System.Windows.Forms.Panel();
			this.SuspendLayout();
			// 
			// itemsImageList
			// 
			this.itemsImageList.ImageStream =
				((System.Windows.Forms.ImageListStreamer)(resources.GetObject("itemsImageList.ImageStream")));
			this.itemsImageList.TransparentColor = System.Drawing.Color.Transparent;
			this.itemsImageList.Images.SetKeyName(0, "propIcon.png");
			this.itemsImageList.Images.SetKeyName(1, "attrValue.png");
			this.itemsImageList.Images.SetKeyName(2, "cdataIcon.png");
			this.itemsImageList.Images.SetKeyName(3, "commentIcon.png");
			this.itemsImageList.Images.SetKeyName(4, "elIcon.png");
			this.itemsImageList.Images.SetKeyName(5, "instructIcon.png");
			// 
			// columnHeader1
			// 
			this.columnHeader1.Width = 112;
			// 
			// itemsListView
			// 
			this.itemsListView.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.itemsListView.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.itemsListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																							this.columnHeader2});
			this.itemsListView.FullRowSelect = true;
			this.itemsListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.itemsListView.Location = new System.Drawing.Point(0, 0);
			this.itemsListView.MultiSelect = false;
			this.itemsListView.Name = "itemsListView";
			this.itemsListView.Scrollable = false;
			this.itemsListView.ShowGroups = false;
			this.itemsListView.ShowItemToolTips = true;
			this.itemsListView.Size = new System.Drawing.Size(139, 104);
			this.itemsListView.SmallImageList = this.itemsImageList;
			this.itemsListView.TabIndex = 2;
			this.itemsListView.UseCompatibleStateImageBehavior = false;
			this.itemsListView.View = System.Windows.Forms.View.Details;
			this.itemsListView.SelectedIndexChanged += new System.EventHandler(this.itemsListView_SelectedIndexChanged);
			this.itemsListView.DoubleClick += new System.EventHandler(this.itemsListView_DoubleClick);
			this.itemsListView.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.itemsListView_KeyPress);
			this.itemsListView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.itemsListView_KeyDown);
			// 
			// columnHeader2
			// 
			this.columnHeader2.Width = 25;
			// 
			// helperPanel
			// 
			this.helperPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.helperPanel.Location = new System.Drawing.Point(0, 12);
			this.helperPanel.Name = "helperPanel";
			this.helperPanel.Size = new System.Drawing.Size(139, 21);
			this.helperPanel.TabIndex = 3;
			// 
			// IntelliForm
			// 
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(139, 104);
			this.ControlBox = false;
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.itemsListView,
																		  this.helperPanel});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.MinimumSize = new System.Drawing.Size(60, 0);
			this.Name = "IntelliForm";
			this.ShowInTaskbar = false;
			this.ResumeLayout(false);

		}
		#endregion

		#region Auxiliary methods
		/// <summary>
		/// Clears the selection, then selects and focuses the first row whose text begins with
		/// filter, ignoring case. If no row matches, the selection stays empty and SelectedItem
		/// becomes null.
		/// </summary>
		public void SelectItemByFilter(string filter)
		{
			foreach (ListViewItem curItem in itemsListView.SelectedItems)
			{
				curItem.Selected = false;
			}

			foreach (ListViewItem curItem in itemsListView.Items)
			{
				if (curItem.Text.StartsWith(filter, true, CultureInfo.InvariantCulture))
				{
					curItem.Selected = true;
					curItem.Focused = true;

					break;
				}
			}
		}
		#endregion

		#region ListView Populating
		/// <summary>
		/// items must not be null. A type the switch does not handle leaves the row without an
		/// icon.
		/// </summary>
		private void SetItems(IntelliItem[] items)
		{
			// remove prev items
			itemsListView.Items.Clear();

			// add new items
			ListViewItem[] mItems = new ListViewItem[items.Length];
			m_Items = items;

			for (int n = 0; n < items.Length; n++)
			{
				IntelliItem curItem = items[n];
				ListViewItem mItem = new ListViewItem(curItem.Name);
				mItem.ToolTipText = curItem.Description;

				switch (curItem.Type)
				{
					case ItemType.Attribute:
						mItem.ImageIndex = 0;
						break;
					case ItemType.AtrributeValue:
						mItem.ImageIndex = 1;
						break;
					case ItemType.CDataSection:
						mItem.ImageIndex = 2;
						break;
					case ItemType.Comment:
						mItem.ImageIndex = 3;
						break;
					case ItemType.ElementWithAttrib:
					case ItemType.ElementClosed:
					case ItemType.Element:
						mItem.ImageIndex = 4;
						break;
					case ItemType.XmlInstruction:
						mItem.ImageIndex = 5;
						break;
				}
				mItems[n] = mItem;
			}

			itemsListView.Items.AddRange(mItems);

			// remember item height
			m_ItemHeight = (mItems.Length > 0) ? itemsListView.GetItemRect(0).Height : 0;

			// adjust listview size
			itemsListView.Columns[0].Width = Screen.PrimaryScreen.Bounds.Width;
			// Form sizing runs only once the row height is known. The list is then made tall
			// enough for every row, which leaves scrolling to the form.
			SetFormSize();
			itemsListView.Height = m_Items.Length*m_ItemHeight;
		}

		/// <summary>
		/// Does nothing for an empty list. Otherwise the height is first bounded between one row
		/// and all rows, plus borders, and the client height is then rounded to whole rows between
		/// min(count, 3) rows and all rows. With 16-pixel rows, 10 items and a height of 100,
		/// 100/16 = 6.25 rounds to 6 rows, which gives 96 and lies inside the range 48 to 160.
		/// </summary>
		private void SetFormSize()
		{
			if (m_ItemHeight > 0)
			{
				MinimumSize = new Size(60, m_ItemHeight + SystemInformation.SizingBorderWidth*2 + 6);
				MaximumSize = new Size(Screen.PrimaryScreen.Bounds.Width/2,
					m_ItemHeight * m_Items.Length + SystemInformation.SizingBorderWidth * 2 + 6);
				Width = 155;
				int minSize = Math.Min(m_Items.Length, 3)*m_ItemHeight;
				int maxSize = m_Items.Length*m_ItemHeight;
				int newHeight = (int)Math.Round((float)Height / (float)m_ItemHeight)*m_ItemHeight;
				SetClientSizeCore(
					ClientSize.Width,
					Math.Max(minSize, Math.Min(newHeight, maxSize))
				);
			}
		}
		#endregion

		#region ListBox events
		private void itemsListView_SelectedIndexChanged(object sender, EventArgs e)
		{
			// set selected item
			if (itemsListView.SelectedItems.Count > 0)
			{
				int index = itemsListView.SelectedItems[0].Index;
				m_SelectedItem = m_Items[index];

				// adjust helper panel
				Rectangle itemRect = itemsListView.GetItemRect(index);
				helperPanel.Top = itemRect.Top;
				helperPanel.Height = m_ItemHeight;
				ScrollControlIntoView(helperPanel);
			}
			else
			{
				helperPanel.Top = 0;
				m_SelectedItem = null;
			}

			OnItemSelected(e);
		}

		private bool m_Resizing;

		private bool m_ShouldCancel;

		private bool m_ShouldAccept;

		/// <summary>
		/// Only records what the key should do; the action itself happens in KeyPress. Space sets
		/// both flags, and KeyPress checks accept first, so Space accepts when an item is selected
		/// and cancels otherwise.
		/// </summary>
		private void itemsListView_KeyDown(object sender, KeyEventArgs e)
		{
			OnKeyDown(e);
			m_ShouldAccept = false;
			m_ShouldCancel = false;

			if (e.KeyCode == Keys.Tab || e.KeyCode == Keys.Return || e.KeyCode == Keys.Space)
			{
				// Select item
				if (m_SelectedItem != null)
				{
					m_ShouldAccept = true;
				}
			}
			if (e.KeyCode == Keys.Escape || e.KeyCode == Keys.Space || e.KeyCode == Keys.Left || e.KeyCode == Keys.Right)
			{
				m_ShouldCancel = true;
			}
		}

		/// <summary>
		/// Reads the flags set by the KeyDown of the same key. Keys with no flag set go on to the
		/// form's own KeyPress handlers.
		/// </summary>
		private void itemsListView_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (m_ShouldAccept)
			{
				e.Handled = true;
				OnIntelliAccept(EventArgs.Empty);
			}
			else if (m_ShouldCancel)
			{
				e.Handled = true;
				OnIntelliCancel(EventArgs.Empty);
			}
			else
			{
				OnKeyPress(e);
			}
		}

		protected virtual void OnItemSelected(EventArgs e)
		{
			// Invokes the delegates.
			if(ItemSelected != null)
			{
				ItemSelected(this, e);
			}
		}

		protected virtual void OnIntelliCancel(EventArgs e)
		{
			// Invokes the delegates.
			if(IntelliCancel != null)
			{
				IntelliCancel(this, e);
			}
		}

		protected virtual void OnIntelliAccept(EventArgs e)
		{
			// Invokes the delegates.
			if(IntelliAccept != null)
			{
				IntelliAccept(this, e);
			}
		}
		#endregion

		private void itemsListView_DoubleClick(object sender, System.EventArgs e)
		{
			OnIntelliAccept(e);
		}
	}
}
