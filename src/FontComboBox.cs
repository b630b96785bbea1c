namespace SelraRio
{
	using System;
	using System.Drawing;
	using System.Drawing.Text;
	using System.Windows.Forms;

	/// <summary>
	/// Nastaví name fontu a size, které se mají pro prvek používat, tady nastaveno na 9px
	/// </summary>
	public class FontComboBox : ComboBox
	{
		/// <summary>
		/// This one point size is used for both measuring and drawing, so it sets the row heights.
		/// </summary>
		private const int DEFAULT_SIZE = 9;
		
		[System.ComponentModel.Description("Udává, zda má být prvek automaticky naplněn jmény fontů"), 
			System.ComponentModel.DefaultValue(true),
			System.ComponentModel.Category("Behavior")]
		public bool AutoPopulate
		{
			get{return m_AutoPopulate;}
			set{m_AutoPopulate = value;}
		}
		
		private bool m_AutoPopulate = true;
		
		private int maxWidth;

		/// <summary>
		/// Inicializace
		/// </summary>
		public FontComboBox()
		{
			MaxDropDownItems = 20;
			IntegralHeight = false;
			Sorted = false;
			DropDownStyle = ComboBoxStyle.DropDownList;
			// OwnerDrawVariable makes OnMeasureItem run for each item, so every row takes the
			// height of its own font.
			DrawMode = DrawMode.OwnerDrawVariable;
		}

		protected override void OnParentChanged(EventArgs e)
		{
			if(m_AutoPopulate){
				// A null Site means the control is not hosted in a designer, so fonts are loaded
				// at run time only.
				if(Site == null || !Site.DesignMode){
					Populate();
				}
			}
			
			base.OnParentChanged(e);
		}


		/// <summary>
		/// Získání fontu přímo od OS
		/// </summary>
		public void Populate()
		{
			Items.Clear();
			foreach(FontFamily font in FontFamily.Families)
			{
				// A family without a regular style would make new Font(name, size) throw when
				// items are measured or drawn.
				if(font.IsStyleAvailable(FontStyle.Regular))
					Items.Add(font.Name);
			}

			// An empty list leaves SelectedIndex unchanged.
			if(Items.Count > 0)
				SelectedIndex = 0;
		}

		/// <summary>
		/// Upraví velikost jedné položky ComboBoxu
		/// </summary>
		/// <param name="e">Argument s INDEXem položky</param>
		protected override void OnMeasureItem(MeasureItemEventArgs e)
		{
			int index = e.Index; 
			if(index > -1)
			{
				int itemWidth = 0;
				string name = Items[index].ToString();
				// Only regular-style families reach the list, so building the font by name at the
				// default style does not throw.
				Font font = new Font(name, DEFAULT_SIZE);
				Graphics graphics = CreateGraphics();	
				SizeF scaledSize = graphics.MeasureString(name, font);
				graphics.Dispose();
				font.Dispose();
				
				e.ItemHeight = (int)scaledSize.Height;
				itemWidth = (int)scaledSize.Width;
				// maxWidth only grows and holds the widest name measured so far.
				this.maxWidth = Math.Max(this.maxWidth, itemWidth);
				// Row height is capped at 20 px, so a name measuring 24 px tall gets a 20 px row.
				e.ItemHeight = Math.Min(e.ItemHeight, 20);
			}
			base.OnMeasureItem(e);
		}

		/// <summary>
		/// Vykreslí konkrétní položku do nabídky ComboBoxu
		/// </summary>
		/// <param name="e">Obsahuje INDEX položky a její font</param>
		protected override void OnDrawItem(DrawItemEventArgs e)
		{
			int index = e.Index;
			if(index > -1)
			{
				string name = Items[index].ToString();
				Font font = new Font(name, DEFAULT_SIZE);
				e.DrawBackground();

				// Pokud je položka vybraná, zvýrazní se
				if((e.State & DrawItemState.Selected) != 0)
				{				
					e.Graphics.DrawString(
						name,
						font,
						SystemBrushes.HighlightText,
						e.Bounds.X * 2,
						e.Bounds.Y);
				}	
				// Pokud je položka zakázaná pro výběr, zobrazí se šedivě
				else if((e.State & DrawItemState.Disabled) != 0)
				{
					e.Graphics.FillRectangle(SystemBrushes.Control, e.Bounds);	
					e.Graphics.DrawString(
						name,
						font,
						SystemBrushes.GrayText,
						e.Bounds.X * 2,
						e.Bounds.Y);
				}
				// V případě normalního stavu, prostě jen vykreslí danou položku
				else
				{
					SolidBrush brush = new SolidBrush(ForeColor);
					e.Graphics.DrawString(
						name,
						font,
						brush,
						e.Bounds.X * 2,
						e.Bounds.Y);
					brush.Dispose();
				}
				font.Dispose();
				e.DrawFocusRectangle();
			}
			base.OnDrawItem(e);
		}

		/// <summary>
		/// Při události aktivace nabídky comboboxu, zde nastaví velikost comboboxu podle potřeby
		/// </summary>
		protected override void OnDropDown(EventArgs e)
		{
			// The widest name plus 20 px sets the list width, so a 150 px name gives a 170 px
			// list.
			this.DropDownWidth = this.maxWidth + 20; // add room for the scrollbar
			base.OnDropDown(e);
		}
	}
}
