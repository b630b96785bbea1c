/*
 * Lists a graphic node's attributes as label and editor pairs in a two-panel split container, with
 * labels on the left and AttributeChanger editors on the right. Attributes whose version fails the
 * check against AspVersion are skipped. When an editor gets focus, its text is recorded; when it
 * loses focus, AttributeChanged is raised only if the text differs. Inclusion toggles and edits
 * made in details views also raise AttributeChanged. Expanding an editor places a DetailsView on
 * the control itself, below that row, and shifts every lower row and details view by its height.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace SelraRio
{
    public partial class PropViewer : UserControl
    {
        private const int EXPANDER_WIDTH = 12;
        /// <summary>
        /// Extra pixels added to each editor's height, leaving a one-pixel gap between rows.
        /// </summary>
        private const int ITEM_SPACING = 1;

        public event EventHandler ControlGotFocus;
        public event EventHandler ControlLostFocus;
        public event AttributeChangedEventHandler AttributeChanged;

        protected virtual void OnControlGotFocus(EventArgs e)
        {
            if (ControlGotFocus != null)
                ControlGotFocus(this, e);
        }

        protected virtual void OnControlLostFocus(EventArgs e)
        {
            if (ControlLostFocus != null)
                ControlLostFocus(this, e);
        }

        protected virtual void OnAttributeChanged(AttributeChangedEventArgs e)
        {
            if (AttributeChanged != null)
                AttributeChanged(this, e);
        }

        /// <summary>
        /// The editor text captured on GotFocus; LostFocus compares against it to decide whether an
        /// edit happened.
        /// </summary>
        private string m_OldValue = null;
        private string m_SelectedAttributeName;
        private string m_SelectedAttributeDescription;
        /// <summary>
        /// True while ClearProperties disposes controls, so any focus events raised during disposal
        /// are ignored and not reported as edits.
        /// </summary>
        private bool m_Clearing = false;

        /// <summary>
        /// Passed to NodesUtility.CheckVersion together with each attribute's version to decide
        /// which attributes are listed.
        /// </summary>
        private string m_AspVersion = string.Empty;
		private string m_Url = "";

        [Browsable(false)]
        public string AspVersion
        {
            get
            {
                return m_AspVersion;
            }
            set
            {
                m_AspVersion = value;
            }
        }

        [Browsable(false)]
        public string SelectedPropertyName
        {
            get
            {
                return m_SelectedAttributeName;
            }
        }

        [Browsable(false)]
        public string SelectedPropertyDescription
        {
            get
            {
                return m_SelectedAttributeDescription;
            }
        }

        [Browsable(false)]
		public string Url
		{
			get
			{
				return m_Url;
			}
			set
			{
				m_Url = value;
			}
		}

        public PropViewer()
        {
            InitializeComponent();
        }

        public void ShowProperties(GraphicNode grNode)
        {
			// Because the viewer is cleared first, passing a null node leaves it empty.
			ClearProperties();

            if (grNode != null)
            {
				m_Url = grNode.Url;

				propVSplitContainer.SuspendLayout();

				// This is the running y offset: each editor starts where the previous one ended,
				// and its label sits 2 pixels lower.
				int vPos = 0;

				// Controls are collected here and added with one AddRange per panel while layout
				// is suspended, rather than one at a time.
				List<Label> lblList = new List<Label>();
				List<AttributeChanger> attrChngrList = new List<AttributeChanger>();
				
				foreach (Attribute attr in grNode.Attributes)
				{
                    if (NodesUtility.CheckVersion(m_AspVersion, attr.Version))
                    {
                        Label attrLabel = new Label();

                        attrLabel.Text = attr.Name;
                        attrLabel.AutoSize = true;
                        attrLabel.Top = vPos + 2;
                        lblList.Add(attrLabel);

                        AttributeChanger attrChngr = new AttributeChanger(attr);
                        attrChngrList.Add(attrChngr);

                        attrChngr.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                        // The editor starts at the right panel's width, and the right anchor then
                        // keeps it stretched as the panel resizes.
                        attrChngr.Width = propVSplitContainer.Panel2.Width;

                        attrChngr.ExpanderClicked += new ExpanderClickedEventHandler(attrChngr_ExpanderClicked);
                        attrChngr.GotFocus += new EventHandler(attrChngr_GotFocus);
                        attrChngr.LostFocus += new EventHandler(attrChngr_LostFocus);
                        attrChngr.InsertedStateChanged += new EventHandler(attrChngr_InsertedStateChanged);

                        attrChngr.Top = vPos;
                        // Each editor grows by ITEM_SPACING before vPos advances. For example,
                        // editors 20 pixels high get tops of 0, 21 and 42.
                        attrChngr.Height += ITEM_SPACING;

                        vPos += attrChngr.Height;
                    }
				}

				propVSplitContainer.Panel1.Controls.AddRange(lblList.ToArray());
                propVSplitContainer.Panel2.Controls.AddRange(attrChngrList.ToArray());

				// The split container is sized to exactly fit the rows; AutoScroll on the control
				// handles the case where this is taller than the viewer.
				propVSplitContainer.Height = vPos;

				propVSplitContainer.ResumeLayout();
			}
        }

		public void ClearProperties()
		{
			m_Clearing = true;

            SuspendLayout();
            propVSplitContainer.SuspendLayout();
			// These loops run backwards because disposing a control removes it from its parent's
			// collection, and indexing forward would skip items.
			for (int i = propVSplitContainer.Panel1.Controls.Count - 1; i >= 0; i--)
                propVSplitContainer.Panel1.Controls[i].Dispose();

            for (int i = propVSplitContainer.Panel2.Controls.Count - 1; i >= 0; i--)
                propVSplitContainer.Panel2.Controls[i].Dispose();
            propVSplitContainer.ResumeLayout();

			// Details views are children of the control itself, not of the split container, so
			// they are removed in a separate pass.
			for (int i = this.Controls.Count - 1; i >= 0; i--)
			{
				if (this.Controls[i] is DetailsView)
					this.Controls[i].Dispose();
			}

            this.m_SelectedAttributeDescription = String.Empty;
			m_SelectedAttributeName = String.Empty;

            ResumeLayout();
			m_Clearing = false;
		}

        private void attrChngr_ExpanderClicked(object sender, ExpanderClickedEventArgs e)
        {
            // The horizontal scroll position is saved here and restored at the end, because adding
            // or removing a details view and resizing the container can move it.
            int horScrollValue = this.HorizontalScroll.Value;

            AttributeChanger attrChngr = (AttributeChanger)sender;
            if (attrChngr != null)
            {
                // addHeight is positive when a view opens and negative when one closes, so the
                // shifting code below handles both cases.
                int addHeight = 0;

                propVSplitContainer.SuspendLayout();

                // A false IsExpanded opens a new details view for this editor; a true value closes
                // the editor's existing one.
                if (!e.IsExpanded)
                {
                    // details
                    DetailsView detView = new DetailsView(attrChngr);
                    attrChngr.DetailsView = detView;
                    detView.AttributeChanged += new AttributeChangedEventHandler(detView_AttributeChanged);

                    detView.Width = this.Width;
                    detView.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                    // The control is scrolled, so the scroll offset is subtracted from the row
                    // position. For example, an editor at Top 40 with Height 21 and a scroll of 30
                    // gives the view a Top of 31.
                    detView.Top = attrChngr.Top + attrChngr.Height - this.VerticalScroll.Value;
                    this.Controls.Add(detView);
                    detView.BringToFront();
                    addHeight += detView.Height;
                }
                else
                {
                    // details
                    DetailsView detView = attrChngr.DetailsView;
                    // If the editor has no details view, addHeight stays 0 and nothing moves.
                    if (detView != null)
                    {
                        addHeight = -detView.Height;
                        detView.Dispose();
                    }
                }

                foreach (Control ctrl in propVSplitContainer.Panel1.Controls)
                {
                    // Only rows more than 10 pixels below the clicked editor's Top are moved, so
                    // the clicked editor and its own label, which sits 2 pixels lower, stay in
                    // place.
                    if (ctrl.Top > attrChngr.Top + 10)
                        ctrl.Top += addHeight;
                }

                foreach (Control ctrl in propVSplitContainer.Panel2.Controls)
                {
                    if (ctrl.Top > attrChngr.Top + 10)
                        ctrl.Top += addHeight;
                }

                // Other open details views below the clicked row shift too; they start at least
                // one editor height below it, hence the wider margin. Their Top is scrolled, so
                // the scroll offset is added back before comparing with the editor's Top.
                foreach (Control ctrl in Controls)
                {
                    if (ctrl is DetailsView && ctrl.Top + this.VerticalScroll.Value > attrChngr.Top + 30)
                        ctrl.Top += addHeight;
                }

                // The container grows or shrinks by the same amount, so the shifted rows stay
                // inside it.
                propVSplitContainer.Height += addHeight;
                propVSplitContainer.ResumeLayout();
            }

            this.HorizontalScroll.Value = horScrollValue;
        }

        private void attrChngr_LostFocus(object sender, EventArgs e)
        {
			if (m_Clearing)
				return;

            AttributeChanger attrChngr = (AttributeChanger)sender;
            string newValue = attrChngr != null ? attrChngr.AttributeText : null;

            // The != operator compares string contents, so leaving an editor with the same text it
            // had on focus raises no AttributeChanged.
            if (m_OldValue != newValue)
            {
                OnAttributeChanged(new AttributeChangedEventArgs(attrChngr, m_OldValue, newValue));
            }

			// Leaving an editor clears the selected name and description until another editor gets
			// focus.
			m_SelectedAttributeDescription = String.Empty;
			m_SelectedAttributeName = String.Empty;

            OnControlLostFocus(e);
        }

        private void attrChngr_GotFocus(object sender, EventArgs e)
        {
			if (m_Clearing)
				return;

			 AttributeChanger attrChngr = (AttributeChanger)sender;
             // The text at focus time becomes the baseline for the comparison in
             // attrChngr_LostFocus.
             m_OldValue = attrChngr != null ? attrChngr.AttributeText : null;
             m_SelectedAttributeDescription = attrChngr != null ? attrChngr.Attribute.Description : String.Empty;
			 m_SelectedAttributeName = attrChngr != null ? attrChngr.Attribute.Name : String.Empty ;

            // The selected name and description are set before this event is raised, so
            // ControlGotFocus handlers can read them.
            OnControlGotFocus(e);
        }
        
        private void detView_AttributeChanged(object sender, AttributeChangedEventArgs e)
        {
            // Edits made inside a details view are forwarded unchanged, so subscribers receive all
            // edits through the single AttributeChanged event.
            OnAttributeChanged(e);
        }

        private void attrChngr_InsertedStateChanged(object sender, EventArgs e)
        {
            // An inclusion toggle carries empty old and new values with the insert-state flag set,
            // so handlers can tell it apart from a text edit.
            OnAttributeChanged(new AttributeChangedEventArgs((AttributeChanger)sender,"","",true));
        }
    }
    /// <summary>
    /// Carries the data for AttributeChanged: the editor involved, its text before and after, and
    /// whether the change was an inclusion toggle rather than an edit.
    /// </summary>
    public class AttributeChangedEventArgs
    {
        private string m_OldValue;
        private string m_NewValue;
        private AttributeChanger m_AttrChanger;
        private bool m_InsertStateChnage;

        public AttributeChangedEventArgs(AttributeChanger attrChngr, string oldValue, string newValue)
        {
            this.m_AttrChanger = attrChngr;
            this.m_OldValue = oldValue;
            this.m_NewValue = newValue;
            this.m_InsertStateChnage = false;
        }

        /// <summary>
        /// Passing true marks an inclusion toggle; the three-argument constructor always sets this
        /// flag to false.
        /// </summary>
        public AttributeChangedEventArgs(AttributeChanger attrChngr, string oldValue, string newValue,bool insertStateChange)
        {
            this.m_AttrChanger = attrChngr;
            this.m_OldValue = oldValue;
            this.m_NewValue = newValue;
            this.m_InsertStateChnage = insertStateChange;
        }
        
        public bool InsertState
        {
            get
            {
                return this.m_InsertStateChnage;
            }
            set
            {
                m_InsertStateChnage = value;
            }
        }
        
        public string NewValue
        {
            get 
            {
                return this.m_NewValue; 
            }
        }

        public string OldValue
        {
            get
            {
                return this.m_OldValue;
            }
        }

        public AttributeChanger AttributeChanger
        {
            get
            {
                return this.m_AttrChanger;
            }
        }
    }
}
