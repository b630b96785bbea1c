/*
 * A user control that edits one Attribute's value and whether it goes into the output. The
 * constructor picks the editor: a drop-down when the attribute has options, otherwise a text box.
 * Typing in either editor writes the text back to the attribute, marks it as included, and shows
 * the value in bold whenever it differs from the default. The tick and cross images swap to toggle
 * inclusion and raise InsertedStateChanged. The arrow images, shown only on text boxes for types
 * other than String and Text, raise ExpanderClicked with a flag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SelraRio
{
	/// <summary>
	/// Allows a user to change an attribute
	/// </summary>
	public class AttributeChanger : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.PictureBox remPictBox;
		private System.Windows.Forms.PictureBox addPictBox;
		private System.Windows.Forms.PictureBox arrowUpPictBox;
		private System.Windows.Forms.PictureBox arrowDownPictBox;
		private System.Windows.Forms.ComboBox m_CBox;
		private System.Windows.Forms.TextBox m_TBox;

		/// <summary>
		/// Only stored and returned through the DetailsView property; nothing else in this control
		/// reads it.
		/// </summary>
		private DetailsView m_DetailsView;

//		Contains all of the attribute information (includes type, if it gets inserted into
//		the final html output)
		private Attribute m_Attrib;

		private const int EXPANDER_WIDTH = 12;

		// Everytime the expander picy box is clicked then this event is raised 
		public event ExpanderClickedEventHandler ExpanderClicked
		{
			add
			{
				m_ExpanderClicked += value;
			}
			remove
			{
				m_ExpanderClicked -= value;
			}
		}

		private ExpanderClickedEventHandler m_ExpanderClicked;
 
		private System.ComponentModel.Container components = null;

		private AttributeType m_AttrType;
 
//		Add Was chosen (Removed Was Checked)
		public event EventHandler InsertedStateChanged;
 

		//	Constructors
		//============================================================
		public AttributeChanger(Attribute attr)
		{
			// Must run first, because the width calculations below read Width and
			// addPictBox.Width, which it sets.
			InitializeComponent();

			m_AttrType = attr.Type;
			m_Attrib = attr;

			// The tick (addPictBox) shows while the attribute is included and the cross
			// (remPictBox) while it is not; both sit at the same spot, so exactly one is visible.
			if(attr.InsertIntoOutput)
				SetAddImage();
			else
				SetRemoveImage();


			// Options is a '|'-separated list, so "left|center|right" becomes three drop-down
			// items.
			if(attr.Options != String.Empty)
			{
				m_CBox = new ComboBox();

				// At the design size this is 134 - 16 = 118, which leaves room for the tick or
				// cross at x = 118.
				m_CBox.Width = Width - addPictBox.Width;
				m_CBox.Items.AddRange(attr.Options.Split('|'));
				// The text is set before TextChanged is subscribed, so loading the stored value
				// neither marks the attribute as included nor overwrites its Value.
				m_CBox.Text = attr.Value;
				m_CBox.Anchor = AnchorStyles.Top |AnchorStyles.Left | AnchorStyles.Right;
				m_CBox.AutoCompleteSource = AutoCompleteSource.ListItems;

				Controls.Add(m_CBox);
				m_CBox.BringToFront();
				m_CBox.GotFocus +=new EventHandler(cBox_GotFocus);
				m_CBox.LostFocus += new EventHandler(cBox_LostFocus);
				m_CBox.TextChanged +=new EventHandler(cBox_TextChanged);
				m_CBox.SizeChanged +=new EventHandler(m_CBox_SizeChanged);

				if(m_CBox.Text != m_Attrib.Default) 
					m_CBox.Font =new Font(m_CBox.Font,FontStyle.Bold);
				else
					m_CBox.Font =new Font(m_CBox.Font,FontStyle.Regular);


				// The control shrinks to the editor's height so that it stacks tightly with its
				// siblings.
				Height = m_CBox.Height;
			}
			else
			{
				m_TBox = new System.Windows.Forms.TextBox();
				m_TBox.Width = Width - addPictBox.Width;
				m_TBox.Text = attr.Value;
				m_TBox.Anchor = AnchorStyles.Top |AnchorStyles.Left | AnchorStyles.Right;
				Controls.Add(m_TBox);
				m_TBox.BringToFront();

				if(attr.Type != AttributeType.String && attr.Type != AttributeType.Text)
				{
					arrowDownPictBox.Visible = true;
					arrowUpPictBox.Visible = false;

					// This leaves a further 16 pixels for the arrow at x = 103, so the box is 102
					// wide at the design size.
					m_TBox.Width -= arrowUpPictBox.Width;
				}
				
				m_TBox.GotFocus +=new EventHandler(tBox_GotFocus);
				m_TBox.LostFocus += new EventHandler(tBox_LostFocus);
				m_TBox.TextChanged +=new EventHandler(tBox_TextChanged);
				if(m_TBox.Text != m_Attrib.Default) 
					m_TBox.Font =new Font(m_TBox.Font,FontStyle.Bold);
				else
					m_TBox.Font =new Font(m_TBox.Font,FontStyle.Regular);

				Height = m_TBox.Height;
			}
		}

		private void m_CBox_SizeChanged(object sender, EventArgs e)
		{
			if(m_CBox != null)
				m_CBox.SelectionLength = 0;
		}

		private void tBox_TextChanged(object sender, EventArgs e)
		{
			if(m_TBox != null && m_Attrib != null)
			{
				// Any edit includes the attribute, but InsertedStateChanged is raised only from
				// the image clicks.
				SetAddImage();
				m_Attrib.InsertIntoOutput = true;
				m_Attrib.Value = m_TBox.Text;
				
				// The font replaced here was made by this control, so it is disposed.
				Font oldFont = m_TBox.Font;
				if(m_TBox.Text != m_Attrib.Default) 
					m_TBox.Font =new Font(m_TBox.Font,FontStyle.Bold);
				else
					m_TBox.Font =new Font(m_TBox.Font,FontStyle.Regular);
				oldFont.Dispose();
			}
		}

		private void cBox_TextChanged(object sender, EventArgs e)
		{
			if(m_CBox != null && m_Attrib != null)
			{
				SetAddImage();
				m_Attrib.InsertIntoOutput = true;
				m_Attrib.Value = m_CBox.Text;
				
				// The font replaced here was made by this control, so it is disposed.
				Font oldFont = m_CBox.Font;
				if(m_CBox.Text != m_Attrib.Default) 
					m_CBox.Font =new Font(m_CBox.Font,FontStyle.Bold);
				else
					m_CBox.Font =new Font(m_CBox.Font,FontStyle.Regular);
				oldFont.Dispose();
			}
		}
		

		/// <summary>
		///	passes focus
		/// </summary>
		private void cBox_LostFocus(object sender, EventArgs e)
		{
			OnLostFocus (e);
		}
 
		/// <summary>
		///	passes focus
		/// </summary>
		private void tBox_LostFocus(object sender, EventArgs e)
		{
			OnLostFocus (e);
		}
 

		/// <summary>
		///	passes focus
		/// </summary>
		private void tBox_GotFocus(object sender, EventArgs e)
		{
			OnGotFocus ( e );
		}
		
		
		private void cBox_GotFocus(object sender, EventArgs e)
		{
			// Clears any highlighted text when the box gains focus, as the size handler does after
			// a resize.
			if(m_CBox != null)
				m_CBox.SelectionLength = 0;
			OnGotFocus ( e );
		}
		
		/// <summary>
		///	Overrides user control's dispose
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}

			base.Dispose( disposing );
		}


		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{			
			this.addPictBox = new System.Windows.Forms.PictureBox();
			this.remPictBox = new System.Windows.Forms.PictureBox();
			this.arrowUpPictBox = new System.Windows.Forms.PictureBox();
			this.arrowDownPictBox = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.addPictBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.remPictBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.arrowUpPictBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.arrowDownPictBox)).BeginInit();
			this.SuspendLayout();
			// 
			// addPictBox
			// 
			this.addPictBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.addPictBox.Cursor = System.Windows.Forms.Cursors.Hand;
			this.addPictBox.Image = global::SelraRio.Properties.Resources.tick;
			this.addPictBox.Location = new System.Drawing.Point(118, 0);
			this.addPictBox.Name = "addPictBox";
			this.addPictBox.Size = new System.Drawing.Size(16, 16);
			this.addPictBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.addPictBox.TabIndex = 1;
			this.addPictBox.TabStop = false;
			this.addPictBox.Click += new System.EventHandler(this.addPictBox_Click);
			// 
			// remPictBox
			// 
			this.remPictBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.remPictBox.Cursor = System.Windows.Forms.Cursors.Hand;
			this.remPictBox.Image = global::SelraRio.Properties.Resources.cross;
			this.remPictBox.Location = new System.Drawing.Point(118, 0);
			this.remPictBox.Name = "remPictBox";
			this.remPictBox.Size = new System.Drawing.Size(16, 16);
			this.remPictBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.remPictBox.TabIndex = 0;
			this.remPictBox.TabStop = false;
			this.remPictBox.Click += new System.EventHandler(this.remPictBox_Click);
			// 
			// arrowUpPictBox
			// 
			this.arrowUpPictBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.arrowUpPictBox.Cursor = System.Windows.Forms.Cursors.Hand;
			this.arrowUpPictBox.Image = global::SelraRio.Properties.Resources.blue_arrow_up;
			this.arrowUpPictBox.Location = new System.Drawing.Point(103, 2);
			this.arrowUpPictBox.Name = "arrowUpPictBox";
			this.arrowUpPictBox.Size = new System.Drawing.Size(16, 16);
			this.arrowUpPictBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.arrowUpPictBox.TabIndex = 2;
			this.arrowUpPictBox.TabStop = false;
			this.arrowUpPictBox.Visible = false;
			this.arrowUpPictBox.Click += new System.EventHandler(this.arrowUpPictBox_Click);
			// 
			// arrowDownPictBox
			// 
			this.arrowDownPictBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.arrowDownPictBox.Cursor = System.Windows.Forms.Cursors.Hand;
			this.arrowDownPictBox.Image = global::SelraRio.Properties.Resources.blue_arrow_down;
			this.arrowDownPictBox.Location = new System.Drawing.Point(103, 2);
			this.arrowDownPictBox.Name = "arrowDownPictBox";
			this.arrowDownPictBox.Size = new System.Drawing.Size(16, 16);
			this.arrowDownPictBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.arrowDownPictBox.TabIndex = 3;
			this.arrowDownPictBox.TabStop = false;
			this.arrowDownPictBox.Visible = false;
			this.arrowDownPictBox.Click += new System.EventHandler(this.arrowDownPictBox_Click);
			// 
			// AttributeChanger
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.arrowDownPictBox);
			this.Controls.Add(this.arrowUpPictBox);
			this.Controls.Add(this.addPictBox);
			this.Controls.Add(this.remPictBox);
			this.Name = "AttributeChanger";
			this.Size = new System.Drawing.Size(134, 19);
			((System.ComponentModel.ISupportInitialize)(this.addPictBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.remPictBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.arrowUpPictBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.arrowDownPictBox)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}



	
		private void remPictBox_Click(object sender, EventArgs e)
		{
			SetAddImage();
			if (m_Attrib != null)
			{
				// The editor's current text is copied into Value before the attribute is included
				// again.
				m_Attrib.Value = this.AttributeText;
				m_Attrib.InsertIntoOutput = true;
				OnInsertedStateChanged(EventArgs.Empty);
			}
		}
		private void addPictBox_Click(object sender, EventArgs e)
		{
			SetRemoveImage();
			if (m_Attrib != null)
			{
				m_Attrib.InsertIntoOutput = false;
				OnInsertedStateChanged(EventArgs.Empty);
			}
		}
		private void SetRemoveImage()
		{
			addPictBox.Visible = false;
			remPictBox.Visible = true;	
		}
		private void SetAddImage()
		{
			addPictBox.Visible = true;
			remPictBox.Visible = false;
		}

		protected virtual void OnInsertedStateChanged(EventArgs e)
		{
			if(InsertedStateChanged != null)
				InsertedStateChanged(this, e);
		}

		protected virtual void OnExpanderClicked(ExpanderClickedEventArgs e)
		{
			if(m_ExpanderClicked != null)
				m_ExpanderClicked(this, e);
		}

		private void arrowDownPictBox_Click(object sender, EventArgs e)
		{
			// The down arrow passes false and the up arrow passes true; each click swaps which
			// arrow is visible.
			OnExpanderClicked(new ExpanderClickedEventArgs(false));
			arrowUpPictBox.Visible = true;
			arrowDownPictBox.Visible = false;
		}

		private void arrowUpPictBox_Click(object sender, EventArgs e)
		{
			OnExpanderClicked(new ExpanderClickedEventArgs(true));
			arrowDownPictBox.Visible = true;
			arrowUpPictBox.Visible = false;
		}

		#endregion
		//============================================================
		#region properties
				//	"Attrib" property
		public Attribute Attribute {
		
			get{ return m_Attrib;}
	
		}
				//	"AttrType" property
//		Easier to get from the Attribute property, just here for something to bind
//		to
		public AttributeType AttributeType
		{
			// Stored apart from the attribute, so setting it does not change m_Attrib.Type.
			set
			{
				m_AttrType = value;
			}

			get 
			{
				return m_AttrType;
			}
		}
 
 
 

				//	"Text" property
		public string AttributeText
		{
			// Setting this fires the editor's TextChanged, which marks the attribute as included
			// and copies the text into Value.
			set
			{
				if(m_TBox != null)
					m_TBox.Text = value;
				else if(m_CBox != null)
					m_CBox.Text = value;
				
			}

			get 
			{
				if(m_TBox != null)
					return m_TBox.Text;

				if(m_CBox != null)
					return m_CBox.Text;

				// Only reached if neither editor exists, which the constructor does not allow.
				return String.Empty;
			}
		}

		#endregion

		//============================================================
		
		public DetailsView DetailsView
		
		{
			get
			{
				return m_DetailsView;
			}
			
			set
			{
				m_DetailsView = value;
			}
		}

	}
}
