/*
 * Dockable panel that shows, as a tree, the hierarchy an Engine returns, filtered by a search box
 * and a menu of search options. LoadTreeNodes turns the option checks into SearchOptions flags,
 * asks the Engine for matching nodes and selects the first one. The tree reloads when the Engine
 * reports a version change, when the search text changes or when an option is toggled, unless
 * HideNodes has emptied it. Double-clicking the selected node raises NodeSelected, and dragging a
 * node carries its full path as a string.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SelraRio
{
    public class NodesExplorer : WeifenLuo.WinFormsUI.Docking.DockContent
    {
        /// <summary>
        /// Set by HideNodes and cleared by LoadTreeNodes; while it is set, automatic reloads are
        /// skipped.
        /// </summary>
        private bool m_NodesHidden = false;
        private Engine m_Engine;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TreeView nodesTreeView;
        private SelraRio.ToolStripSearchTextBox searchBox;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButton1;
        private System.Windows.Forms.ToolStripMenuItem searchElName;
        private System.Windows.Forms.ToolStripMenuItem searchElDesc;
        private System.Windows.Forms.ToolStripMenuItem searchAttrName;
        private System.Windows.Forms.ToolStripMenuItem searchAttrDesc;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem ignoreCase;
        private System.Windows.Forms.ToolStrip toolStrip2;

        /// <summary>
        /// Moves the VersionChanged subscription from the old engine to the new one, so only the
        /// current engine triggers reloads. Assigning the same engine again changes nothing.
        /// </summary>
        public Engine Engine
        {
            get { return m_Engine; }
            set {
                if (m_Engine != value)
                {
                    if (m_Engine != null)
                    {
                        m_Engine.VersionChanged -= new EventHandler(m_Engine_VersionChanged);
                    }
                    m_Engine = value;
                    if (m_Engine != null)
                    {
                        m_Engine.VersionChanged += new EventHandler(m_Engine_VersionChanged);
                    }
                }
             }
        }

        /// <summary>
        /// Returns an empty string when nothing is selected; otherwise returns the selected node's
        /// path built from node texts.
        /// </summary>
        public string SelectedNodeFullPath
        {
            get
            {
                if (nodesTreeView.SelectedNode != null)
                {
                    return nodesTreeView.SelectedNode.FullPath;
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        public bool SearchElementName
        {
            get { return searchElName.Checked; }
            set { searchElName.Checked = value; }
        }

        public bool SearchElementDescription
        {
            get { return searchElDesc.Checked; }
            set { searchElDesc.Checked = value; }
        }

        public bool SearchAttributeName
        {
            get { return searchAttrName.Checked; }
            set { searchAttrName.Checked = value; }
        }

        public bool SearchAttributeDescription
        {
            get { return searchAttrDesc.Checked; }
            set { searchAttrDesc.Checked = value; }
        }

        public bool SearchIgnoreCase
        {
            get { return ignoreCase.Checked; }
            set { ignoreCase.Checked = value; }
        }

        public event EventHandler NodeSelected;

        protected virtual void OnNodeSelected(EventArgs e)
        {
            if (NodeSelected != null)
            {
                NodeSelected(this, e);
            }
        }

        public NodesExplorer()
            : base()
        {
            InitializeComponent();
            
        }

        private void m_Engine_VersionChanged(object sender, EventArgs e)
        {
            if (!m_NodesHidden)
            {
                LoadTreeNodes();
            }
        }

        /// <summary>
        /// Acts only when the clicked node is already the selected one; a double-click on any other
        /// node does not raise NodeSelected.
        /// </summary>
        private void nodesTreeView_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Node == nodesTreeView.SelectedNode)
            {
                OnNodeSelected(EventArgs.Empty);
            }
        }

        /// <summary>
        /// The drag data is the node's FullPath string, not the TreeNode itself.
        /// </summary>
        private void nodesTreeView_ItemDrag(object sender, ItemDragEventArgs e)
        {
            TreeNode node = (TreeNode)e.Item;
            if (node != null)
            {
                nodesTreeView.DoDragDrop(node.FullPath, DragDropEffects.All);
            }
        }

        /// <summary>
        /// Also handles the Click of each option item, so toggling an option reloads the tree the
        /// same way typing does.
        /// </summary>
        private void searchBox_TextChanged(object sender, EventArgs e)
        {
            if (!m_NodesHidden)
            {
                LoadTreeNodes();
            }
        }

        /// <summary>
        /// Needs Engine to be set, since GetHierarchy is called on it directly. searchBox.Text is
        /// empty while the placeholder shows. Example: with element name and ignore case checked,
        /// the query uses ElementName | IgnoreCase; with nothing checked, it uses None.
        /// </summary>
        public void LoadTreeNodes()
        {
            nodesTreeView.SuspendLayout();
            nodesTreeView.Nodes.Clear();
            m_NodesHidden = false;
            
            SearchOptions sOption = SearchOptions.None;
            if (searchAttrDesc.Checked)
            {
                sOption |= SearchOptions.AttributeDescription;
            }
            if (searchAttrName.Checked)
            {
                sOption |= SearchOptions.AttributeName;
            }
            if (searchElDesc.Checked)
            {
                sOption |= SearchOptions.ElementDescription;
            }
            if (searchElName.Checked)
            {
                sOption |= SearchOptions.ElementName;
            }
            if(ignoreCase.Checked)
            {
                sOption |= SearchOptions.IgnoreCase;
            }

            nodesTreeView.Nodes.AddRange(m_Engine.GetHierarchy(searchBox.Text, sOption));
            if (nodesTreeView.Nodes.Count > 0)
            {
                nodesTreeView.SelectedNode = nodesTreeView.Nodes[0];
            }
            nodesTreeView.ResumeLayout();
        }

        /// <summary>
        /// Empties the tree and blocks the automatic reloads until LoadTreeNodes is called
        /// directly.
        /// </summary>
        public void HideNodes()
        {
            nodesTreeView.Nodes.Clear();
            m_NodesHidden = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Option items start checked according to the application settings and toggle themselves
        /// on click. Their Click events reuse the search-box handler.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NodesExplorer));
            this.nodesTreeView = new System.Windows.Forms.TreeView();
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this.searchBox = new SelraRio.ToolStripSearchTextBox();
            this.toolStripDropDownButton1 = new System.Windows.Forms.ToolStripDropDownButton();
            this.searchElName = new System.Windows.Forms.ToolStripMenuItem();
            this.searchElDesc = new System.Windows.Forms.ToolStripMenuItem();
            this.searchAttrName = new System.Windows.Forms.ToolStripMenuItem();
            this.searchAttrDesc = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.ignoreCase = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip2.SuspendLayout();
            this.SuspendLayout();
            // 
            // nodesTreeView
            // 
            this.nodesTreeView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.nodesTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nodesTreeView.HideSelection = false;
            this.nodesTreeView.Location = new System.Drawing.Point(0, 25);
            this.nodesTreeView.Margin = new System.Windows.Forms.Padding(0);
            this.nodesTreeView.Name = "nodesTreeView";
            this.nodesTreeView.ShowNodeToolTips = true;
            this.nodesTreeView.Size = new System.Drawing.Size(223, 272);
            this.nodesTreeView.TabIndex = 1;
            this.nodesTreeView.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.nodesTreeView_NodeMouseDoubleClick);
            this.nodesTreeView.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.nodesTreeView_ItemDrag);
            // 
            // toolStrip2
            // 
            this.toolStrip2.CanOverflow = false;
            this.toolStrip2.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.searchBox,
            this.toolStripDropDownButton1});
            this.toolStrip2.Location = new System.Drawing.Point(0, 0);
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.Size = new System.Drawing.Size(223, 25);
            this.toolStrip2.TabIndex = 10;
            this.toolStrip2.Text = "toolStrip2";
            // 
            // searchBox
            // 
            this.searchBox.ForeColor = System.Drawing.Color.DimGray;
            this.searchBox.IsSearchTextDisplayed = true;
            this.searchBox.Margin = new System.Windows.Forms.Padding(3, 0, 5, 0);
            this.searchBox.Name = "searchBox";
            this.searchBox.SearchText = "<search>";
            this.searchBox.Size = new System.Drawing.Size(95, 25);
            this.searchBox.TextChanged += new System.EventHandler(this.searchBox_TextChanged);
            // 
            // toolStripDropDownButton1
            // 
            this.toolStripDropDownButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripDropDownButton1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.searchElName,
            this.searchElDesc,
            this.searchAttrName,
            this.searchAttrDesc,
            this.toolStripSeparator1,
            this.ignoreCase});
            this.toolStripDropDownButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripDropDownButton1.Image")));
            this.toolStripDropDownButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDropDownButton1.Name = "toolStripDropDownButton1";
            this.toolStripDropDownButton1.Size = new System.Drawing.Size(29, 22);
            this.toolStripDropDownButton1.Text = "Search options";
            // 
            // searchElName
            // 
            this.searchElName.Checked = global::SelraRio.Properties.Settings.Default.SearchElName;
            this.searchElName.CheckOnClick = true;
            this.searchElName.CheckState = global::SelraRio.Properties.Settings.Default.SearchElName ? System.Windows.Forms.CheckState.Checked : System.Windows.Forms.CheckState.Unchecked;
            this.searchElName.Name = "searchElName";
            this.searchElName.Size = new System.Drawing.Size(240, 22);
            this.searchElName.Text = "Search in element\'s name";
            this.searchElName.Click += new System.EventHandler(this.searchBox_TextChanged);
            // 
            // searchElDesc
            // 
            this.searchElDesc.Checked = global::SelraRio.Properties.Settings.Default.SearchElDesc;
            this.searchElDesc.CheckOnClick = true;
            this.searchElDesc.Name = "searchElDesc";
            this.searchElDesc.Size = new System.Drawing.Size(240, 22);
            this.searchElDesc.Text = "Search in element\'s description";
            this.searchElDesc.Click += new System.EventHandler(this.searchBox_TextChanged);
            // 
            // searchAttrName
            // 
            this.searchAttrName.Checked = global::SelraRio.Properties.Settings.Default.SearchAttrName;
            this.searchAttrName.CheckOnClick = true;
            this.searchAttrName.Name = "searchAttrName";
            this.searchAttrName.Size = new System.Drawing.Size(240, 22);
            this.searchAttrName.Text = "Search in attribute\'s name";
            this.searchAttrName.Click += new System.EventHandler(this.searchBox_TextChanged);
            // 
            // searchAttrDesc
            // 
            this.searchAttrDesc.Checked = global::SelraRio.Properties.Settings.Default.SearchAttrDesc;
            this.searchAttrDesc.CheckOnClick = true;
            this.searchAttrDesc.Name = "searchAttrDesc";
            this.searchAttrDesc.Size = new System.Drawing.Size(240, 22);
            this.searchAttrDesc.Text = "Search in attribute\'s description";
            this.searchAttrDesc.Click += new System.EventHandler(this.searchBox_TextChanged);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(237, 6);
            // 
            // ignoreCase
            // 
            this.ignoreCase.Checked = global::SelraRio.Properties.Settings.Default.SearchIgnoreCase;
            this.ignoreCase.CheckOnClick = true;
            this.ignoreCase.CheckState = global::SelraRio.Properties.Settings.Default.SearchIgnoreCase ? System.Windows.Forms.CheckState.Checked : System.Windows.Forms.CheckState.Unchecked;
            this.ignoreCase.Name = "ignoreCase";
            this.ignoreCase.Size = new System.Drawing.Size(240, 22);
            this.ignoreCase.Text = "Ignore case";
            this.ignoreCase.Click += new System.EventHandler(this.searchBox_TextChanged);
            // 
            // NodesExplorer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(223, 297);
            this.Controls.Add(this.nodesTreeView);
            this.Controls.Add(this.toolStrip2);
            this.DockAreas = ((WeifenLuo.WinFormsUI.Docking.DockAreas)(((((WeifenLuo.WinFormsUI.Docking.DockAreas.Float | WeifenLuo.WinFormsUI.Docking.DockAreas.DockLeft) 
            | WeifenLuo.WinFormsUI.Docking.DockAreas.DockRight) 
            | WeifenLuo.WinFormsUI.Docking.DockAreas.DockTop) 
            | WeifenLuo.WinFormsUI.Docking.DockAreas.DockBottom)));
            this.HideOnClose = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "NodesExplorer";
            this.ShowInTaskbar = false;
            this.TabText = "Nodes Explorer";
            this.Text = "Nodes Explorer";
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
