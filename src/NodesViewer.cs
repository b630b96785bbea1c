/*
 * A scrolling Windows Forms control that shows a flat, ordered list of tree nodes as an indented
 * outline with connector lines. Users can select, collapse, reorder (by drag or context menu) and
 * delete nodes. Assigning GraphicNodes attaches styles and collapser child controls, then updates
 * visibility, scroll size, layout and painting, in that order. OnLayout stores each visible node's
 * Location in content coordinates from its row index and Level. Painting, hit testing and the drag
 * splitter all read those stored locations, so layout must run first. Moves go through the
 * ConfigDocument's MoveNode with NodePositionChanged raised just before. Every selection change
 * first passes through NodeSelectedChanging, whose handlers can cancel it through DoSelect.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;
using SelraRio.GraphicNodes;

namespace SelraRio
{
	/// <summary>
	/// List order is display order: OnLayout assigns rows by index, and the move code indexes this
	/// list by a node's Position, so index and Position are treated as the same number.
	/// </summary>
	public class GraphicNodeList : List<GraphicNode>
	{		
	}


	
	/// <summary>
	/// A control used to render nodes.
	/// </summary>
	public class NodesViewer : ScrollableControl
	{
		#region Private const
		/// <summary>
		/// Pixel gap between a collapser and its node; it is also added to every node's x.
		/// </summary>
		private const int SPLITTER_DISTANCE = 2;
		/// <summary>
		/// Horizontal room reserved left of every node for its collapser.
		/// </summary>
		private const int NODE_COLLAPSER_WIDTH = 12;
		/// <summary>
		/// Length of the horizontal connector drawn leftwards from a node before the line turns up
		/// toward its parent.
		/// </summary>
		private const int LINE_LENGTH = 15;
		#endregion

		#region Variables
		/// <summary>
		/// Drop indicator shown only while a node is dragged, placed at m_splTop.
		/// </summary>
		private NodeSplitter m_Splitter = new NodeSplitter();
		private GraphicNode m_SelectedGrNode = null;
		/// <summary>
		/// Node whose tooltip text was last set; compared on each mouse move so the text changes
		/// only when the hovered node changes.
		/// </summary>
		private GraphicNode m_ToolTipGrNode = null;
		private ToolTip m_NodesToolTip = new ToolTip();

		private GraphicNodeList m_GraphicNodes = new GraphicNodeList();
		/// <summary>
		/// Compared against each node's Version in CheckNodesVersion.
		/// </summary>
		private string m_AspVersion = string.Empty;
		/// <summary>
		/// Size used as-is for Bubble nodes; its height also sets the half-row bucket size while
		/// dragging.
		/// </summary>
		private Size m_NodeSize = new Size(120, 30);
		private bool m_ShowRoot = true;
		/// <summary>
		/// Vertical gap between rows; NodeIndent is the horizontal step per level.
		/// </summary>
		private byte m_NodeSpacing = 2;
		private byte m_NodeIndent = 40;

		/// <summary>
		/// Styles chosen per node by SetStyleToNode according to root, not-found/wrong-version and
		/// selected state.
		/// </summary>
		private NodeStyle m_RootStyle = null;
		private NodeStyle m_RootSelectedStyle = null;
		private NodeStyle m_NotFoundStyle = null;
		private NodeStyle m_DefaultStyle = null;
		private NodeStyle m_SelectedNodeStyle = null;
		private NodeStyle m_NotFoundSelectedStyle = null;
		private NodeStyle m_PlaceHolderStyle = null;
		private NodeStyle m_NotFoundPlaceHolderStyle = null;

		/// <summary>
		/// Content y of the drop slot picked during a drag, and the key looked up in
		/// m_CurrentLevelPositions on mouse up; -1 means no slot has been picked yet.
		/// </summary>
		private int m_splTop = 0;
		/// <summary>
		/// Last half-row bucket of the mouse during a drag, so the splitter is recomputed only when
		/// the bucket changes.
		/// </summary>
		private int m_tmpPos = 0;
		private int m_NodesCount = 0;
		private bool m_MouseDown = false;

		private ContextMenuStrip m_NodesContextMenu = null;		
		/// <summary>
		/// Last mouse position; the drag ghost is moved by the difference from it.
		/// </summary>
		private Point m_LastPos = new Point();
		private XmlDocumentFile m_XmlDocument = null;
		/// <summary>
		/// Candidate drop slots for the current drag: content y of the slot mapped to the list
		/// position a node dropped there moves to, kept sorted by y.
		/// </summary>
		private SortedList<int, int> m_CurrentLevelPositions = new SortedList<int, int>();
		/// <summary>
		/// Ghost control that follows the mouse during a drag; non-null exactly while a drag is in
		/// progress.
		/// </summary>
		private DragNodeControl m_DraggedNode = null;		
		#endregion

		#region Properties
		/// <summary>
		/// Gets or sets a value containing default node size.
		/// </summary>
		public Size NodeSize
		{ 
			// Setting this does not relayout; the new size takes effect at the next layout, as
			// with NodeSpacing and NodeIndent.
			get { return m_NodeSize; } 
			set { m_NodeSize = value; }
		}

		/// <summary>
		/// Gets or sets a value containing a ContextMenu used for nodes.
		/// </summary>
		public ContextMenuStrip NodesContextMenu
		{
			get { return m_NodesContextMenu; }
			set { m_NodesContextMenu = value; }
		}

		/// <summary>
		/// Gets or sets a value indicating if a root element will be rendered.
		/// </summary>
		public bool ShowRootElement
		{ 
			get { return m_ShowRoot; }
			set 
			{ 
				// Relayout is needed because hiding the root shifts every node left by one indent
				// and removes the root's row.
				m_ShowRoot = value;
				PerformLayout();
				Invalidate();
			}
		}

		/// <summary>
		/// Gets or sets spacing value between nodes.
		/// </summary>
		public byte NodeSpacing
		{ 
			get { return m_NodeSpacing; }
			set { m_NodeSpacing = value; }
		}

		/// <summary>
		/// Gets or sets indent value for nodes.
		/// </summary>
		public byte NodeIndent
		{ 
			get { return m_NodeIndent; }
			set { m_NodeIndent = value; }
		}

		/// <summary>
		/// Gets currently selected node.
		/// </summary>
		public GraphicNode SelectedNode
		{ 
			get { return m_SelectedGrNode; } 
		}

		/// <summary>
		/// Gets a value indicating currently selected ASP version.
		/// </summary>
		public string AspVersion
		{ 
			get { return m_AspVersion; } 
			set 
			{ 
				// Nodes are re-checked only when the version actually changes.
				if (value != m_AspVersion)
				{
					m_AspVersion = value;
					CheckNodesVersion();
				}
			}
		}

        /// <summary>
        /// Gets or sets normal style. Use this instead of DefaultStyle
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public NodeStyle NormalStyle
        {
            // Style setters do not restyle existing nodes; call ApplyStyles afterwards.
            get { return m_DefaultStyle; }
            set { m_DefaultStyle = value; }
        }

		/// <summary>
		/// Gets or sets root node style.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public NodeStyle RootStyle
		{ 
			get { return m_RootStyle; } 
			set { m_RootStyle = value; }
		}

		/// <summary>
		/// Gets or sets selected root node style.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public NodeStyle RootSelectedStyle
		{
			get { return m_RootSelectedStyle; }
			set { m_RootSelectedStyle = value; }
		}

		/// <summary>
		/// Gets or sets not found node style.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public NodeStyle NotFoundStyle
		{ 
			get { return m_NotFoundStyle; }
			set { m_NotFoundStyle = value; }
		}

		/// <summary>
		/// Gets or sets style of normal selected node.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public NodeStyle NormalSelectedNodeStyle
		{ 
			get { return m_SelectedNodeStyle; }
			set { m_SelectedNodeStyle = value; }
		}

		/// <summary>
		/// Gets or sets not found selected node style.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public NodeStyle NotFoundSelectedStyle
		{ 
			get { return m_NotFoundSelectedStyle; }
			set { m_NotFoundSelectedStyle = value; }
		}

		/// <summary>
		/// Gets or sets place holde node style.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public NodeStyle PlaceHolderStyle
		{ 
			get { return m_PlaceHolderStyle; }
			set { m_PlaceHolderStyle = value; }
		}

		/// <summary>
		/// Gets or sets not found place holder style.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public NodeStyle NotFoundPlaceHolderStyle
		{ 
			get { return m_NotFoundPlaceHolderStyle; }
			set { m_NotFoundPlaceHolderStyle = value; }
		}

        /// <summary>
        /// Gets or sets a value containing a XmlDocumentFile used for nodes.
        /// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public XmlDocumentFile ConfigDocument
		{
			get { return m_XmlDocument; }
			set { m_XmlDocument = value; }
		}

		/// <summary>
		/// Gets or sets a value containing a list of GraphicNode used for showing nodes.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public GraphicNodeList GraphicNodes
		{
			get { return m_GraphicNodes; }
			set
			{
                SuspendLayout();

                // Assigning a different list empties the previous list object, which the caller
                // may still hold.
                if (m_GraphicNodes != value)
                    m_GraphicNodes.Clear();

                // Collapsers of nodes that a reparse has replaced are disposed with them.
                for (int i = Controls.Count - 1; i >= 0; i--)
                {
                    NodeCollapser old = Controls[i] as NodeCollapser;
                    // A collapser whose node is also in the new list is kept, so reused node
                    // objects keep their collapser and its state.
                    if (old != null && !value.Contains(old.NodeToCollapse))
                        old.Dispose();
                }

				m_GraphicNodes = value;

                // Nodes with children get a collapser if they lack one or if theirs was disposed.
                // NodeDelete and OnMouseUp dispose collapsers without clearing node.Collapser,
                // which is why IsDisposed is checked.
                foreach (GraphicNode node in m_GraphicNodes)
                {
                    SetStyleToNode(node);

                    if (node.ChildGraphicNodes.Count > 0)
                    {
                        if (node.Collapser == null || node.Collapser.IsDisposed)
                        {
                            NodeCollapser collapser = new NodeCollapser();
                            collapser.NodeToCollapse = node;
                            collapser.Collapsed = node.Collapsed;
                            node.Collapser = collapser;
                            collapser.Click += new EventHandler(Collapser_Click);
                            Controls.Add(collapser);
                        }
                    }
                    else
                    {
                        // A node that has lost all its children also loses its collapser.
                        if (node.Collapser != null)
                        {
                            node.Collapser.Dispose();
                            node.Collapser = null;
                        }
                    }
                }
                // Visibility is set once every collapser exists, so hidden nodes hide theirs.
                SetNodesVisibility();
                // Scroll size must follow visibility because it counts only visible descendants.
                SetAutoScrollSize();
                ResumeLayout();
                // Layout runs after ResumeLayout so nodes and their collapsers get positions.
                PerformLayout();
                Invalidate();
			}
		}
		#endregion

		#region Events
		/// <summary>
		/// Occurs when node is selected
		/// </summary>
		public event EventHandler NodeSelectedChanged;

		/// <summary>
		/// Occurs when selected node is deselcted
		/// </summary>
		public event EventHandler NodeDeselected;

		/// <summary>
		/// Occurs when nodes are moved or deleted
		/// </summary>
		public event EventHandler Changed;

		/// <summary>
		/// Occurs when node position is changed
		/// </summary>
		public event NodePositionChangedEventHandler NodePositionChanged;
        /// <summary>
        /// Raised before every select and deselect; a handler sets DoSelect to false to cancel.
        /// </summary>
        public event NodeSelectedChangingEventHandler NodeSelectedChanging;

		/// <summary>
		/// Each raiser copies the delegate to a local before testing and invoking it.
		/// </summary>
		protected virtual void OnNodePositionChanged(NodePositionChangedEventArgs e)
		{
			NodePositionChangedEventHandler handler = NodePositionChanged;
			if (handler != null)
				handler(this, e);
		}

		protected virtual void OnNodeSelected(EventArgs e)
		{
            EventHandler handler = NodeSelectedChanged;
            if (handler != null)
                handler(this, e);
		}

		protected virtual void OnNodeDeselected(EventArgs e)
		{
            EventHandler handler = NodeDeselected;
            if (handler != null)
                handler(this, e);
		}

		protected virtual void OnChanged(EventArgs e)
		{
            EventHandler handler = Changed;
            if (handler != null)
                handler(this, e);

		}

        protected virtual void OnNodeSelecting(NodeSelectedChangingEventArgs e)
        {
            NodeSelectedChangingEventHandler handler = NodeSelectedChanging;
            if (handler != null)
                handler(this, e);
        }
		#endregion

		public NodesViewer()
		{
			// Double-buffered user painting; ResizeRedraw repaints on every resize.
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
			SetStyle(ControlStyles.UserPaint, true);
			SetStyle(ControlStyles.ResizeRedraw, true);
			AutoScroll = true;
			// The splitter is a child control kept hidden until a drag starts.
			m_Splitter.Parent = this;
			m_Splitter.Visible = false;

			// Both root styles start as the same default, so a selected root looks unchanged until
			// RootSelectedStyle is set.
			m_RootStyle                = NodeStyle.DefaultRootStyle; 
			m_RootSelectedStyle        = NodeStyle.DefaultRootStyle;
			m_NotFoundStyle            = NodeStyle.DefaultNotFoundStyle; 
			m_DefaultStyle             = NodeStyle.DefaultStyle; 
			m_SelectedNodeStyle        = NodeStyle.DefaultSelectedStyle; 
			m_NotFoundSelectedStyle    = NodeStyle.DefaultNotFoundSelectedStyle; 
			m_NotFoundPlaceHolderStyle = NodeStyle.DefaultNotFoundPlaceHolderStyle; 
			m_PlaceHolderStyle         = NodeStyle.DefaultPlaceHolderStyle;

			// Tooltips disappear after 2000 ms.
			m_NodesToolTip.AutoPopDelay = 2000;
		}

		#region Methods

		/// <summary>
		/// Returns a node placed on given point. 
		/// </summary>
		/// <param name="pt">Point at which node is placed.</param>
		/// <returns>Founded node or null.</returns>
		public GraphicNode GetNodeAtPosition(Point pt)
		{
			// AutoScrollPosition is zero or negative, so subtracting it turns a client point into
			// content coordinates. Example: scrolled down 100 px gives Y = -100, so a click at y
			// 20 tests content y 120. The first visible node in list order whose rectangle
			// contains the point wins.
			Point p = new Point(
				pt.X - AutoScrollPosition.X,
				pt.Y - AutoScrollPosition.Y);

			if (m_GraphicNodes == null)
				return null;

			foreach (GraphicNode node in m_GraphicNodes)
			{
				if (node.Visible)
				{
					Rectangle rect = new Rectangle(node.Location, GetNodeSize(node));
					if (rect.Contains(p))
						return node;
				}
			}
			return null;
		}

		/// <summary>
		/// Selects node passed by parameter.
		/// </summary>
		/// <param name="nodeToSelect">GraphicNode selected by user.</param>
		/// <returns>Returns true if node is selected, else false.</returns>
		public bool SelectNode(GraphicNode nodeToSelect)
		{
            // Handlers see the requested node as new and the current one as old. If they allow it,
            // the current node is deselected through DeselectNode, which raises
            // NodeSelectedChanging a second time and answers it separately.
            NodeSelectedChangingEventArgs e = new NodeSelectedChangingEventArgs(nodeToSelect, SelectedNode);
            OnNodeSelecting(e);

            if (e.DoSelect)
            {
                if (m_SelectedGrNode != null)
                    DeselectNode();
                
                m_SelectedGrNode = nodeToSelect;
                m_SelectedGrNode.Selected = true;
                
                SetStyleToNode(m_SelectedGrNode);
                Invalidate();            

                OnNodeSelected(EventArgs.Empty);
			}
           
            // Returns the handlers' answer, so false means the selection was refused.
            return e.DoSelect;
		}

		/// <summary>
		/// Deselects selected node.
		/// </summary>
		public void DeselectNode()
		{
            // Here the node being left is passed as the new node and null as the old one, so
            // handlers must read the arguments that way.
            NodeSelectedChangingEventArgs e = new NodeSelectedChangingEventArgs(SelectedNode, null);
            OnNodeSelecting(e);

            if (e.DoSelect)
            {
                if (m_SelectedGrNode != null)
                {
                    m_SelectedGrNode.Selected = false;
                    SetStyleToNode(m_SelectedGrNode);
                }
                // NodeDeselected is raised before the field is cleared, so handlers can still read
                // SelectedNode; it fires even when nothing was selected.
                OnNodeDeselected(EventArgs.Empty);
                m_SelectedGrNode = null;
                Invalidate();
            }
		}

		#region Moving and Deleting Nodes

		/// <summary>
		/// Moves node down. This method is used by ContextMenu.
		/// </summary>
		public void NodeMoveDown()
		{			
			// Requires a selected node and a ConfigDocument. The scan runs forward to the first
			// later node at the same level, and pos becomes its descendant count. The loop bound
			// comes from the document's list while indexing this control's list, so the two are
			// expected to hold the same nodes.
			int pos = 0;
			for (int n = m_SelectedGrNode.Position+1; n < m_XmlDocument.GraphicNodes.Count; n++)
			{
				GraphicNode grNode = m_GraphicNodes[n];
				if (grNode.Level == m_SelectedGrNode.Level)
				{					
					pos = NodesUtility.GetTotalChildrenCount(grNode);						
					break;
				}								
			}
						
			// Example: selected at 3 with one descendant (4), next same-level node at 5 with two
			// descendants (6, 7): 3 + 1 + 2 + 2 = 8, one past that sibling's last descendant.
			int posToMove = m_SelectedGrNode.Position + NodesUtility.GetTotalChildrenCount(m_SelectedGrNode) + pos + 2;
			OnNodePositionChanged(new NodePositionChangedEventArgs(m_SelectedGrNode, m_SelectedGrNode.Position, posToMove));
			m_XmlDocument.MoveNode(m_SelectedGrNode, posToMove);
			OnChanged(EventArgs.Empty);
			PerformLayout();
			Invalidate();
		}
		
		/// <summary>
		/// Moves node up. This method is used by ContextMenu.
		/// </summary>
		public void NodeMoveUp()
		{
			// Scans backward, stopping before index 0, for the nearest earlier node at the same
			// level; pos is its descendant count.
			int pos = 0;
			for (int n = m_SelectedGrNode.Position-1; n > 0; n--)
			{
				GraphicNode grNode = m_GraphicNodes[n];
				if (grNode.Level == m_SelectedGrNode.Level)
				{					
					pos = NodesUtility.GetTotalChildrenCount(grNode);						
					break;
				}								
			}
						
			// Example: selected at 8, previous sibling at 5 with descendants 6 and 7: 8 - 2 - 1 =
			// 5, the sibling's own position.
			int posToMove = m_SelectedGrNode.Position - pos -1;
			OnNodePositionChanged(new NodePositionChangedEventArgs(m_SelectedGrNode, m_SelectedGrNode.Position, posToMove));
			m_XmlDocument.MoveNode(m_SelectedGrNode, posToMove);
			OnChanged(EventArgs.Empty);
			PerformLayout();
			Invalidate();
		}

		/// <summary>
		/// Deletes selected node. This method is called from ContextMenu.
		/// </summary>
		public void NodeDelete()
		{				            
            if (m_SelectedGrNode != null)
            {
                // The node's collapser is disposed and the node hidden before removal; the
                // reference stays set, which the GraphicNodes setter detects through IsDisposed.
                if (m_SelectedGrNode.Collapser != null)
                    m_SelectedGrNode.Collapser.Dispose();

                m_SelectedGrNode.Visible = false;
                m_XmlDocument.RemoveNode(m_SelectedGrNode);

                if (m_SelectedGrNode.ParentGraphicNode != null)
                {
                    // The child count is read after RemoveNode, so an emptied parent loses its
                    // collapser.
                    if (m_SelectedGrNode.ParentGraphicNode.Collapser != null
                        && m_SelectedGrNode.ParentGraphicNode.ChildGraphicNodes.Count == 0)
                        m_SelectedGrNode.ParentGraphicNode.Collapser.Dispose();
                }                       
                DeselectNode();
                OnChanged(EventArgs.Empty);
             }
			// Layout and repaint run even when nothing was selected.
			PerformLayout(); 
			Invalidate();
		}
		#endregion

        /// <summary>
        /// Restyles every node and recomputes scroll height, since a text node's size depends on
        /// its style's font; this does not repaint.
        /// </summary>
        public void ApplyStyles()
        {
            foreach (GraphicNode node in m_GraphicNodes)
            {
                SetStyleToNode(node);
            }
            SetAutoScrollSize();
        }

		/// <summary>
		/// Gets positions of child nodes for given level.
		/// </summary>
		private void GetNodePositions(int level)
		{
			// Builds drop slots for dragging a node at the given level from every node one level
			// up: the visible ones, or the root even when hidden. Example with 30 px parents: a
			// parent at y 0, position 0 adds 32 -> 1 (first child slot). Its second child at y 64,
			// position 2, adds 64 -> 2. If that child is last, not selected and has one visible
			// descendant, it also adds 64 + 2*32 = 128 -> 2 + 1 + 1 = 4, a slot after its subtree.
			m_CurrentLevelPositions.Clear();
			foreach (GraphicNode grNode in m_GraphicNodes)
			{				
				int prevLevel = level-1;				
				if (grNode.Level == prevLevel)
				{
					if ((prevLevel > 0 && grNode.Visible) || prevLevel == 0)
					{
						// The added 2 matches the default NodeSpacing, making this the row pitch;
						// the parent's height is used for its children's rows too.
						int height = this.GetNodeSize(grNode).Height + 2;
						if (prevLevel == 0 && !grNode.Visible)
						{
							// A hidden root contributes its first-child slot at content y 0.
							TryAddToCurrentLevelNodes(0, grNode.Position+1);
						}
						else
						{
							TryAddToCurrentLevelNodes(grNode.Location.Y + height, grNode.Position+1);
						}
					
						// Starting at index 1 skips the first child, whose slot is the one just
						// added below the parent.
						for (int n = 1; n < grNode.ChildGraphicNodes.Count; n++)
						{
							GraphicNode chGrNode = grNode.ChildGraphicNodes[n];
							if (chGrNode.Visible)
							{
								TryAddToCurrentLevelNodes(chGrNode.Location.Y, chGrNode.Position);
								if (n == grNode.ChildGraphicNodes.Count-1 && m_SelectedGrNode != null)
								{
									if (m_SelectedGrNode != chGrNode)
									{
										int ht = (NodesUtility.GetTotalVisibleChildrenCount(chGrNode)+1)*height;
										TryAddToCurrentLevelNodes(chGrNode.Location.Y + ht, chGrNode.Position + NodesUtility.GetTotalChildrenCount(chGrNode)+1);
									}
								}
							}
						}
					}
				}
			}
		}
		
		/// <summary>
		/// The first target stored for a y wins; later entries with the same y are dropped.
		/// </summary>
		private void TryAddToCurrentLevelNodes(int key, int value)
		{
			if (!m_CurrentLevelPositions.ContainsKey(key))
				m_CurrentLevelPositions.Add(key, value);			
		}

		/// <summary>
		/// Bubble nodes use the fixed NodeSize. Other kinds are as wide as their measured
		/// ElementName and as tall as the font plus 3, e.g. a 13 px font gives 16. Node.Style must
		/// already be set.
		/// </summary>
		private Size GetNodeSize(GraphicNode node)
		{
			if (node.Style.NodeKind == GraphicNodeKind.Bubble)
				return m_NodeSize;
			
			Font font = node.Style.Font;
			Size size = TextRenderer.MeasureText(node.ElementName, font);
			return new Size(size.Width, font.Height+3);
		}

		/// <summary>
		/// A node is hidden when its parent is collapsed, or its parent is hidden and is not the
		/// root, or it is the root and the root is not shown. Children of a hidden root therefore
		/// stay visible. Parents are read during the same pass, so the list must put parents before
		/// their children.
		/// </summary>
		private void SetNodesVisibility()
		{			
			foreach (GraphicNode node in m_GraphicNodes)
			{
                if (node.ParentGraphicNode != null
                    && (node.ParentGraphicNode.Collapsed 
                        || (!node.ParentGraphicNode.Visible && !node.ParentGraphicNode.IsRoot))
                    || (node.IsRoot && !m_ShowRoot))
                {
					node.Visible = false;
                }
                else
                {
					node.Visible = true;
                }

                if (node.Collapser != null)
                    node.Collapser.Visible = node.Visible;
			}
		}

		/// <summary>
		/// Determine the node style based on their value/state
		/// </summary>
		private void CheckNodesVersion()
		{
			// WrongVersion is recomputed for each node, and the style is reapplied so the
			// not-found style reflects it.
			foreach (GraphicNode node in m_GraphicNodes)
			{
				node.WrongVersion = !NodesUtility.CheckVersion(m_AspVersion, node.Version);
				SetStyleToNode(node);
			}
			Invalidate();
		}

		private void SetStyleToNode(GraphicNode grn)
		{
			// Priority is root first, then not-in-reference or wrong version, then normal, each
			// with a selected variant.
			if (grn.IsRoot)
				grn.Style = (grn.Selected ? m_RootSelectedStyle : m_RootStyle);
			else if (grn.IsNotInRefence || grn.WrongVersion)
				grn.Style = (grn.Selected ? m_NotFoundSelectedStyle : m_NotFoundStyle);
			else
                grn.Style = (grn.Selected ? m_SelectedNodeStyle : m_DefaultStyle);
		}
		#endregion

		private void Collapser_Click(object sender, EventArgs e)
		{
			NodeCollapser collapser = (NodeCollapser)sender;
			// Toggling changes only the node's flag; visibility, scroll height, layout and
			// painting are then refreshed from it.
			collapser.NodeToCollapse.Collapsed = !collapser.NodeToCollapse.Collapsed;
			SetNodesVisibility();
			SetAutoScrollSize();
			PerformLayout();
			Invalidate();
		}

		private void engine_ParseOutputCompleted(object sender, EventArgs e)
		{
			PerformLayout();
		}


		/// <summary>
		/// Raises the <see cref="E:System.Windows.Forms.Control.MouseMove"/> event.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnMouseMove(MouseEventArgs e)
		{
			// While a button is held and the mouse has moved, the first move with a selection
			// starts a drag and later moves shift the ghost. Otherwise the tooltip for the hovered
			// node is updated.
			base.OnMouseMove(e);

			if (m_MouseDown && e.Location != m_LastPos)
			{
				if (m_SelectedGrNode != null && m_DraggedNode == null)
				{
					// The ghost starts over the node's on-screen position (content location plus
					// scroll offset). m_LastPos is not updated here, so the next shift is measured
					// from the press point.
					m_DraggedNode = new DragNodeControl(m_SelectedGrNode);
					m_DraggedNode.Size = GetNodeSize(m_SelectedGrNode);
					Controls.Add(m_DraggedNode);
					m_DraggedNode.Left = m_SelectedGrNode.Location.X + this.AutoScrollPosition.X;
					m_DraggedNode.Top = m_SelectedGrNode.Location.Y + this.AutoScrollPosition.Y;
					m_DraggedNode.LocationChanged += new EventHandler(draggedNode_LocationChanged);
					// -1 means no bucket and no slot yet, so the first LocationChanged always
					// computes a slot.
					m_splTop = m_tmpPos = -1;

					GetNodePositions(m_SelectedGrNode.Level);
				}
				else if (m_DraggedNode != null)
				{
					// Setting Left and Top separately can raise LocationChanged twice for one
					// mouse move. Example: press at (10,10), ghost created at (12,10), next move
					// to (15,11) shifts it by (5,1).
					m_DraggedNode.Left += e.X - m_LastPos.X;
					m_DraggedNode.Top += e.Y - m_LastPos.Y;
					m_LastPos = e.Location;
				}	
			}
			else
			{
				GraphicNode hoveredNode = GetNodeAtPosition(e.Location);
				// Over empty space the stored node is cleared but the tooltip text is left
				// unchanged.
				if (hoveredNode != m_ToolTipGrNode || hoveredNode == null || m_ToolTipGrNode == null)
				{
					m_ToolTipGrNode = hoveredNode;
					if (hoveredNode != null)
					{
						if (hoveredNode.IsNotInRefence && hoveredNode.ReferenceElement != null)
							m_NodesToolTip.SetToolTip(this, "This element cannot be placed on this position");
						else if (hoveredNode.WrongVersion)
							m_NodesToolTip.SetToolTip(this, "This element is not supported in this version of ASP.NET");
						else
							m_NodesToolTip.SetToolTip(this, string.Empty);
					}
				}
			}
		}

		private void draggedNode_LocationChanged(object sender, EventArgs e)
		{						
			// Uses the real cursor position rather than the ghost's, converted to content y.
			Point pos = PointToClient(Control.MousePosition);

			int ypos = pos.Y - this.AutoScrollPosition.Y;
			// Half-row buckets: with 30 px nodes and spacing 2 the divisor is 16, so y 100 is
			// bucket 6.
			int currentPos = ypos / ((m_NodeSize.Height+m_NodeSpacing)/2);

			if (m_CurrentLevelPositions.Count > 0)
			{
				if (currentPos != m_tmpPos)
				{
					m_tmpPos = currentPos;
					int lowest = 0;
					int highest = 0;
					// Above the first slot or below the last, the splitter snaps to that end slot.
					if (ypos <= m_CurrentLevelPositions.Keys[0])
					{
						lowest = m_CurrentLevelPositions.Keys[0];
						highest = lowest;
					}
					else if (ypos >= m_CurrentLevelPositions.Keys[m_CurrentLevelPositions.Count-1])
					{
						lowest = m_CurrentLevelPositions.Keys[m_CurrentLevelPositions.Count-1];
						highest = lowest;
					}
					else
					{
						// Otherwise lowest becomes the last key below ypos, and the scan stops at
						// the first key not below it.
						for (int n = 0; n <= m_CurrentLevelPositions.Count-1; n++)
						{
							int key = m_CurrentLevelPositions.Keys[n];
							if (ypos > key)
							{
								lowest = key;									
							}
							else
							{
								highest = (n < m_CurrentLevelPositions.Keys[m_CurrentLevelPositions.Count-1]) ? m_CurrentLevelPositions.Keys[n] : lowest;
								break;
							}
						}
					}

					// Snaps to the nearer slot: keys 32 and 64 with ypos 45 give mid 48, so 32 is
					// chosen.
					int mid = (lowest + highest) / 2;		
				
					m_splTop = (ypos <= mid) ? lowest : highest;

					m_Splitter.SendToBack();
					if (!m_Splitter.Visible)
						m_Splitter.Visible = true;

					// Indent matches the dragged node's level, minus one level when the root is
					// hidden, as in OnLayout.
					int level = m_ShowRoot ? m_SelectedGrNode.Level : m_SelectedGrNode.Level-1;
					m_Splitter.Left = level * m_NodeIndent + this.AutoScrollPosition.X;
					m_Splitter.Top = m_splTop - 3 + this.AutoScrollPosition.Y;
				}
			}

			if (m_CurrentLevelPositions.Count > 0)
			{
				// While the dragged node lies above the last slot, the view scrolls to keep the
				// ghost visible. ScrollToControl returns a negative offset, and the
				// AutoScrollPosition setter expects positive values, hence -p.Y.
				if (m_SelectedGrNode.Location.Y < m_CurrentLevelPositions.Keys[m_CurrentLevelPositions.Count-1])
				{
					Point p = ScrollToControl(m_DraggedNode);
					AutoScrollPosition = new Point(0, -p.Y);
				}
			}
		}
		
		/// <summary>
		/// Raises the <see cref="E:System.Windows.Forms.Control.MouseUp"/> event.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			
			m_MouseDown = false;

			if (m_DraggedNode != null)
			{
				m_DraggedNode.Dispose();
				m_DraggedNode = null;
				m_Splitter.Visible = false;
				// The parent is captured before the move so its collapser can be disposed if the
				// move left it without children.
				GraphicNode parent = m_SelectedGrNode.ParentGraphicNode;
				int newPos = 0;
				// A slot exists only if LocationChanged ran at least once. Dropping on the node's
				// own position or on position 0 moves nothing.
				if (m_splTop >= 0)
				{
					if (m_CurrentLevelPositions.TryGetValue(m_splTop, out newPos))
					{
						if (newPos != m_SelectedGrNode.Position && newPos > 0)
						{						
							OnNodePositionChanged(new NodePositionChangedEventArgs(m_SelectedGrNode, m_SelectedGrNode.Position, newPos));
							m_XmlDocument.MoveNode(m_SelectedGrNode, newPos);
						}
					}
				}
				if (parent != null && parent.Collapser != null && parent.ChildGraphicNodes.Count == 0)
					parent.Collapser.Dispose();

				PerformLayout();
				Invalidate();
			}
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);

			// m_MouseDown arms dragging in OnMouseMove and is cleared in OnMouseUp.
			m_MouseDown = true;
			m_LastPos = e.Location;

			GraphicNode newSelectedNode = GetNodeAtPosition(e.Location);
            
            // Clicking empty space with nothing selected still calls DeselectNode and raises its
            // events.
            if (m_SelectedGrNode == null || m_SelectedGrNode != newSelectedNode)
            {
				if (newSelectedNode != null)
                    SelectNode(newSelectedNode);
				else
                    DeselectNode();
            }

            if (e.Button == MouseButtons.Right)
            {
				// The menu opens only if a node is selected after the click. A refused selection
				// can leave the previous node selected, and the menu then targets that node.
				if (m_SelectedGrNode != null)
				{
					if (m_NodesContextMenu != null)
                        m_NodesContextMenu.Show(PointToScreen(e.Location));
				}
            }
		}

		protected override void OnMouseDoubleClick(MouseEventArgs e)
		{
			base.OnMouseDoubleClick(e);

			GraphicNode node = GetNodeAtPosition(e.Location);
			// Only nodes with a collapser, i.e. with children, toggle. The preceding mouse down
			// has already selected the node.
			if (node != null && node.Collapser != null)
			{
				node.Collapsed = !node.Collapsed;
				SetNodesVisibility();
				SetAutoScrollSize();
				PerformLayout();
				Invalidate();
			}
		}

		
		/// <summary>
		/// Raises the <see cref="E:System.Windows.Forms.Control.Layout"/> event.
		/// </summary>
		/// <param name="levent"></param>
		protected override void OnLayout(LayoutEventArgs levent)
		{
			base.OnLayout(levent);
			// pos counts only laid-out rows, so hidden nodes take no space and keep their old
			// Location.
			int pos = 0;
			for (int n = 0; n < m_GraphicNodes.Count; n++)
			{
				GraphicNode node = m_GraphicNodes[n];
                if (node.Visible && (!node.IsRoot || m_ShowRoot))
				{				
					Size size = GetNodeSize(node);
					// y is the row index times this node's own height plus spacing, so rows line
					// up only when all visible nodes share a height.
					int y = (pos * (size.Height + m_NodeSpacing)) + this.Margin.Top;					
					// Example: Level 2, indent 40, root shown gives 80 + 12 + 2 = 94; with the
					// root hidden, 40 + 14 = 54.
					int x = ((m_ShowRoot ? node.Level : node.Level - 1) * m_NodeIndent) + NODE_COLLAPSER_WIDTH + SPLITTER_DISTANCE;
					node.Location = new Point(x, y);
						
					if (node.Collapser != null)
					{
						node.Collapser.Visible = node.Visible;
						// Collapsers are child controls in client coordinates, so the scroll
						// offset is added. Each is centred vertically on its row and placed just
						// left of the node with a 2 px gap.
						node.Collapser.Top = size.Height / 2 - (node.Collapser.Height / 2) + node.Location.Y + this.AutoScrollPosition.Y;
						node.Collapser.Left = (node.Location.X - node.Collapser.Width - SPLITTER_DISTANCE) + AutoScrollPosition.X;
					}
					pos++;
				}							
			}
		}

		/// <summary>
		/// Raises the <see cref="E:System.Windows.Forms.Control.Paint"/> event.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Point sp = this.AutoScrollPosition;			
			// Translating by the scroll offset lets everything be drawn at the stored content
			// coordinates.
			e.Graphics.TranslateTransform(sp.X, sp.Y);

            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;

			StringFormat format = new StringFormat();
			format.LineAlignment = StringAlignment.Center;
			format.Trimming = StringTrimming.Character;

			int pos = 0;
			for (int n = 0; n < m_GraphicNodes.Count; n++)
			{
				GraphicNode node = m_GraphicNodes[n];

                if (node.Visible && (!node.IsRoot || m_ShowRoot))
				{
					Size size = GetNodeSize(node);
					// draw links
					if (node.ParentGraphicNode != null)
					{						
						// Example: node at (94,64), 30 px tall: the horizontal line runs from
						// (94,79) to (79,79), and the vertical line runs from there up to the
						// parent's y plus 30, using this node's height for the parent's bottom.
						e.Graphics.DrawLine(Pens.LightGray, node.Location.X, node.Location.Y+size.Height/2, node.Location.X - LINE_LENGTH, node.Location.Y + size.Height/2);
						e.Graphics.DrawLine(Pens.LightGray, node.Location.X - LINE_LENGTH, node.Location.Y+size.Height/2, node.Location.X - LINE_LENGTH, node.ParentGraphicNode.Location.Y + size.Height);

					}

					// draw node
					NodesUtility.DrawNode(e.Graphics, new Rectangle(node.Location, size), node, AutoScrollPosition);
					pos++;
				}
			}
			format.Dispose();
		}
		
		private void SetAutoScrollSize()
		{
			// The first list node is taken as the root. Rows are its visible descendants, plus one
			// if the root is shown.
			m_NodesCount =  (m_GraphicNodes != null && m_GraphicNodes.Count > 0) 
                                    ? NodesUtility.GetTotalVisibleChildrenCount(m_GraphicNodes[0])
                                    : 0;
			
			if (ShowRootElement && m_GraphicNodes.Count > 0)
				m_NodesCount++;	
						
			Size size = (m_NodesCount > 0) ? GetNodeSize(m_GraphicNodes[0]) : Size.Empty;
			// Width 0 means no horizontal scrolling. Every row is assumed as tall as the first
			// node: 10 rows of 30 px with spacing 2 give 10 * 32 + 2 = 322.
			AutoScrollMinSize = new Size(0, m_NodesCount * (size.Height + m_NodeSpacing) + m_NodeSpacing);
		}
	}	

    public class NodeSelectedChangingEventArgs : EventArgs
    {
        private GraphicNode m_NewSelNode;
        public GraphicNode NewSelectedNode
        {
            get { return m_NewSelNode; }
        }

        private GraphicNode m_OldSelNode;
        public GraphicNode OldSelectedNode
        {
            get { return m_OldSelNode; }
        }

        /// <summary>
        /// Defaults to true, so a selection change goes ahead unless a handler sets it to false.
        /// </summary>
        private bool m_DoSelect = true;
        public bool DoSelect
        {
            get { return m_DoSelect; }
            set { m_DoSelect = value; }
        }
        /// <summary>
        /// Argument order is new node first, then old node.
        /// </summary>
        public NodeSelectedChangingEventArgs(GraphicNode newGrNode, GraphicNode oldGrNode)
        {
            m_NewSelNode = newGrNode;
            m_OldSelNode = oldGrNode;
        }
    }
	
	/// <summary>
	/// A class which providing information about changed node position.
	/// </summary>
	public class NodePositionChangedEventArgs : EventArgs
	{		
		private int m_OldPosition;
		private GraphicNode m_GrNode = null;
		private int m_NewPosition;

		/// <summary>
		/// Gets old node position.
		/// </summary>
		public int OldPosition
		{ 
			get { return m_OldPosition; }
		}

		/// <summary>
		/// Gets new node position.
		/// </summary>
		public int NewPosition
		{ 
			get { return m_NewPosition; }
		}

		/// <summary>
		/// Gets GraphicNode which position is changed.
		/// </summary>
		public GraphicNode GraphicNode
		{ 
			get { return m_GrNode; }
		}

		/// <summary>
		/// Initializes new class instance.
		/// </summary>
		/// <param name="grNode">Graphic node which position is changed.</param>
		/// <param name="oldPosition">Old node position.</param>
		/// <param name="newPosition">New node position.</param>
		public NodePositionChangedEventArgs(GraphicNode grNode, int oldPosition, int newPosition)
		{
			m_GrNode = grNode;			
			m_NewPosition = newPosition;
			m_OldPosition = oldPosition;
		}
	}
}
