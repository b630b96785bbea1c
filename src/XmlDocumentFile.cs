/*
 * Holds an XmlDocument alongside a flat, position-ordered list of GraphicNode objects that mirrors
 * its element tree, and keeps the two in step as elements are created, inserted, removed and
 * moved. The list is built lazily: Text and Load replace the document and mark it unparsed, and
 * the next read of GraphicNodes has the Engine parse it again. Each document, new or loaded, gets
 * handlers for its own events that forward attribute and value edits as NodeChanged and reformat
 * siblings after an element is removed. Structural edits raise DocumentChanged, and CreateElement
 * and RemoveNode also raise NodeAdded or NodeRemoved. Formatting calls do nothing while no
 * Formatter is set.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Xml;

namespace SelraRio
{
	public class XmlDocumentFile : DocumentFile
	{

		#region Fields (9) 

      /// <summary>
      /// An XML declaration and an empty root element; OriginalText returns it too.
      /// </summary>
      private const string ORIGINAL_TEXT = "<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n<root/>" ;
      
      /// <summary>
      /// Every graphic node in tree order: after each Sort a node's index equals its Position and
      /// its descendants take the positions right after it, which InsertNode, RemoveNode and
      /// MoveNode rely on.
      /// </summary>
      protected GraphicNodeList m_GraphicNodes = new GraphicNodeList();      
      private Engine m_Engine;
      protected XmlDocument m_OutputDocument;
      private XmlFormatter m_XmlFormatter;
      /// <summary>
      /// False means m_GraphicNodes may not match m_OutputDocument, so the GraphicNodes getter
      /// reparses; Text and Load clear it.
      /// </summary>
      private bool m_IsParsed = false;
      /// <summary>
      /// Set while the public CreateElement runs so InsertNode does not raise DocumentChanged for
      /// each created level.
      /// </summary>
      private bool m_CreatingElement = false;
      private DocumentChangedEventHandler m_NodeAdded;
      private DocumentChangedEventHandler m_NodeRemoved;
      private NodeChangedEventHandler m_NodeChanged;
      
      /// <summary>
      /// Parent captured by the NodeRemoving handler just before a removal and read by the
      /// NodeRemoved handler that follows.
      /// </summary>
      private XmlNode m_ParentOfRemovedNode;


      #endregion Fields 

      #region Constructors (2) 

      /// <summary>
      /// Engine stays null here and must be set before GraphicNodes, Parse or CreateElement are
      /// used, as they call into it.
      /// </summary>
      public XmlDocumentFile() 
		{
			this.CreateNewDocument();
		}
		public XmlDocumentFile(Engine eng)
		{
			this.Engine = eng;
			this.CreateNewDocument();
		}

      #endregion Constructors 

      #region Delegates and Events (3) 

      // Delegates (2) 

      public delegate void DocumentChangedEventHandler(object sender, DocumentChangedEventArgs e);
      public delegate void NodeChangedEventHandler(object sender, XmlNodeChangedEventArgs e);



      // Events (3) 


      public event DocumentChangedEventHandler NodeAdded
      {
         // Synchronized accessors lock on this instance while the delegate is combined or removed.
         [MethodImplAttribute(MethodImplOptions.Synchronized)]
         add
         {
            m_NodeAdded += value;
         }
         [MethodImplAttribute(MethodImplOptions.Synchronized)]
         remove
         {
            m_NodeAdded -= value;
         }
      }

      public event DocumentChangedEventHandler NodeRemoved
      {
         [MethodImplAttribute(MethodImplOptions.Synchronized)]
         add
         {
            m_NodeRemoved += value;
         }
         [MethodImplAttribute(MethodImplOptions.Synchronized)]
         remove
         {
            m_NodeRemoved -= value;
         }
      }

      public event NodeChangedEventHandler NodeChanged
      {
         [MethodImplAttribute(MethodImplOptions.Synchronized)]
         add
         {
            m_NodeChanged += value;
         }
         [MethodImplAttribute(MethodImplOptions.Synchronized)]
         remove
         {
            m_NodeChanged -= value;
         }
      }

      #endregion Delegates and Events 

      #region Properties (9) 


      public override string Text
      {
         get
         {
            return m_OutputDocument.InnerXml;
         }
         set
         {
            XmlDocument doc = new XmlDocument();
            // With no resolver, DTDs and external entities named in the text are not fetched;
            // PreserveWhitespace keeps indentation text nodes so Text round-trips.
            doc.XmlResolver = null;
            doc.PreserveWhitespace = true;
            if (value == null) return;
            m_IsParsed = false;
            doc.LoadXml(value);
            m_OutputDocument = doc;
            // A new XmlDocument has no subscriptions, so the four handlers are attached again;
            // Load and CreateNewDocument do the same.
            m_OutputDocument.NodeRemoved += new XmlNodeChangedEventHandler(outputDocument_NodeRemoved);
            m_OutputDocument.NodeRemoving += new XmlNodeChangedEventHandler(outputDocument_NodeRemoving);
            m_OutputDocument.NodeChanged += new XmlNodeChangedEventHandler(m_OutputDocument_NodeChanged);
            m_OutputDocument.NodeInserted += new XmlNodeChangedEventHandler(m_OutputDocument_NodeChanged);
            // Path and IsSaved are left as they were; only the content changes.
            OnDocumentChanged(EventArgs.Empty);
         }
      }

      public bool IsParsed
      {
         get 
         { 
            return m_IsParsed; 
         }
         set
         {
            m_IsParsed = value;
         }
      }

      public Engine Engine
      {
         set 
         { 
            if (m_Engine != value) 
            {
               m_Engine = value;
            }
         }
         get 
         { 
            return m_Engine; 
         }
      }

      public GraphicNodeList GraphicNodes
      {
         get
         {
            // May run a full parse when the list is stale, so it needs Engine set.
            PrepareGraphicNodes();
            return m_GraphicNodes;
         }
      }

      public XmlFormatter Formatter
      {
         get 
         { 
            return m_XmlFormatter; 
         }
         set 
         { 
            m_XmlFormatter = value; 
         }
      }

      public override string OriginalText
      {
         get
         {
            return ORIGINAL_TEXT;
         }
      }

      #endregion Properties 

      #region Methods (18) 

      // Protected Methods (5) 

      /// <summary>
      /// Raises an event when a new node is added.
      /// </summary>
      /// <param name="e"></param>
      protected virtual void OnNodeAdded(DocumentChangedEventArgs e)
      {
         if (m_NodeAdded != null)
         {
            m_NodeAdded(this, e);
         }
      }


      /// <summary>
      /// Raises an event when a node is removed.
      /// </summary>
      /// <param name="e"></param>
      protected virtual void OnNodeRemoved(DocumentChangedEventArgs e)
      {
         if (m_NodeRemoved != null)
         {
            m_NodeRemoved(this, e);
         }
      }


      /// <summary>
      /// Raises an event when a node is changed.
      /// </summary>
      /// <param name="e"></param>
      protected virtual void OnNodeChanged(XmlNodeChangedEventArgs e)
      {
         if (m_NodeChanged != null)
         {
            m_NodeChanged(this, e);
         }
      }

      protected virtual void PrepareGraphicNodes()
      {
         if (!m_IsParsed)
         {
            Parse();
         }
      }


      /// <summary>
      /// Replaces the document with ORIGINAL_TEXT and marks it saved; m_IsParsed and m_GraphicNodes
      /// are not touched here.
      /// </summary>
      public virtual void CreateNewDocument() 
		{
			m_OutputDocument = new XmlDocument();
         m_OutputDocument.PreserveWhitespace = true;
			m_OutputDocument.LoadXml(ORIGINAL_TEXT);
         m_OutputDocument.NodeRemoved += new XmlNodeChangedEventHandler(outputDocument_NodeRemoved);
         m_OutputDocument.NodeRemoving += new XmlNodeChangedEventHandler(outputDocument_NodeRemoving);
         m_OutputDocument.NodeChanged += new XmlNodeChangedEventHandler(m_OutputDocument_NodeChanged);
         m_OutputDocument.NodeInserted += new XmlNodeChangedEventHandler(m_OutputDocument_NodeChanged);
         IsSaved = true;
      }


      public override void Load(string file)
      {
         XmlDocument doc = new XmlDocument();
         doc.XmlResolver = null;
         doc.PreserveWhitespace = true;
         // Loaded aside first, so a file that fails to load leaves the current document as it is.
         doc.Load(file);
         m_OutputDocument = doc;
         // The graphic nodes still describe the old document, so the next GraphicNodes read
         // reparses.
         m_IsParsed = false;
         m_OutputDocument.NodeRemoved += new XmlNodeChangedEventHandler(outputDocument_NodeRemoved);
         m_OutputDocument.NodeRemoving += new XmlNodeChangedEventHandler(outputDocument_NodeRemoving);
         m_OutputDocument.NodeChanged += new XmlNodeChangedEventHandler(m_OutputDocument_NodeChanged);
         m_OutputDocument.NodeInserted += new XmlNodeChangedEventHandler(m_OutputDocument_NodeChanged);
         Path = file;
         OnDocumentChanged(EventArgs.Empty);
         OnDocumentLoaded(EventArgs.Empty);
         IsSaved = true;
      }

      public override void Save(string file) 
      {
         // The args start with the current serialized document, and saving handlers may replace
         // TextToSave.
         DocumentFileSavingEventArgs e = new DocumentFileSavingEventArgs(m_OutputDocument.InnerXml);
         OnDocumentFileSavingEventHandler(e);
         // Either write below is this document's own. A write to a new path comes before the
         // watcher is aimed at it, so it is never seen.
         m_Saving = file == Path;
         // Replaced text is written raw through a StreamWriter in UTF-8; unchanged text goes
         // through XmlDocument.Save, which writes the document itself.
         if (e.TextToSave != m_OutputDocument.InnerXml)
         {
            FileStream fileStream = null;
            try
            {
               fileStream = new FileStream(file, FileMode.Create);
               StreamWriter sw = new StreamWriter(fileStream);
               sw.Write(e.TextToSave);
               sw.Close();
            }
            catch (Exception exc)
            {
               // Cleared before the exception is rethrown, so the flag does not stay set after a
               // failed write.
               m_Saving = false;
               throw exc;
            }
            finally
            {
               if (fileStream != null)
               {
                  fileStream.Close();
               }
            }
         }
         else
         {
            m_OutputDocument.Save(file);
         }
         // Only after a successful write does the document take the new path and count as saved.
         Path = file;
         FileSystemReportsChange = false;
         IsSaved = true;
      }

      protected void outputDocument_NodeRemoving(object sender, XmlNodeChangedEventArgs e)
      {
         // XmlDocument raises NodeRemoving before the node is detached, so its parent is still at
         // hand.
         m_ParentOfRemovedNode = e.OldParent;
      }

      protected void outputDocument_NodeRemoved(object sender, XmlNodeChangedEventArgs e)
      {
         // An attribute taken out (a tick cleared in the properties) is a change of its element.
         if (e.Node is XmlAttribute) OnNodeChanged(e);
         // After an element goes, each element left under its parent is reformatted; if none is
         // left the parent gets IsEmpty, so <list></list> serializes as <list/>.
         if (m_ParentOfRemovedNode != null && e.Node is XmlElement)
         {
            bool hasChildren = false;
            foreach (XmlNode node in m_ParentOfRemovedNode.ChildNodes)
            {
               if (node is XmlElement)
               {
                  hasChildren = true;
                  FormatOutput(node);
               }
            }
            if (!hasChildren)
            {
               ((XmlElement)m_ParentOfRemovedNode).IsEmpty = true;
            }
         }
      }

      protected void m_OutputDocument_NodeChanged(object sender, XmlNodeChangedEventArgs e)
      {
         // Value edits are forwarded, and so are attributes put in (a tick in the properties).
         // Element inserts and removals have their own events.
         if (e.Action == XmlNodeChangedAction.Change || e.Node is XmlAttribute)
         {
            OnNodeChanged(e);
         }
      }

      public GraphicNode[] CreateElement(string p) 
		{
         // With the flag set, InsertNode stays quiet per level, and one DocumentChanged and one
         // NodeAdded carrying all created nodes follow.
         m_CreatingElement = true;
			GraphicNode[] addedNodes = CreateElement(p, null);
         OnDocumentChanged(EventArgs.Empty);
         OnNodeAdded(new DocumentChangedEventArgs(addedNodes));
         m_CreatingElement = false;
         return addedNodes;
		}

		/// <summary>
		/// p is a backslash-separated list of element names walked from the node at position 0. At
		/// each level an existing child of that name is reused; otherwise a new element is built
		/// from the reference element for the first i+1 names and inserted under the current node.
		/// Returns only the nodes created.
		/// </summary>
		private GraphicNode[] CreateElement(string p, GraphicNode selectedNode)
		{
         // It is possible from one refence element to create a not reference element (because of WrongVersion)
         GraphicNodeList nodes = new GraphicNodeList();
      
			string[] arr = p.Split('\\');
			int i = 0;
         XmlElement refElement = m_Engine.GetReferenceElement(arr);
         // A path that is not in the reference creates nothing.
         if (refElement == null) return nodes.ToArray();
			GraphicNode parentGrNode = m_GraphicNodes[0];
         while (i < arr.Length)
         {
				bool found = false;
            string childName = arr[i];
            // A given selected node, or its parent, is matched before the children are searched,
            // so the walk follows the selected branch rather than the first child of that name.
            if (selectedNode != null)
            {
               if (selectedNode.ElementName == childName && selectedNode.ParentGraphicNode == parentGrNode)
               {
                  found = true;
                  i++;
                  parentGrNode = selectedNode;
               }
               else if (selectedNode.ParentGraphicNode != null && selectedNode.ParentGraphicNode.ElementName == childName && selectedNode.ParentGraphicNode.ParentGraphicNode == parentGrNode)
               {
                  found = true;
                  i++;
                  parentGrNode = selectedNode.ParentGraphicNode;
               }
            }
            if (!found)
            {
               foreach (GraphicNode node in parentGrNode.ChildGraphicNodes)
               {
                  if (node.ElementName == childName)
                  {
                     found = true;
                     i++;
                     parentGrNode = node;
                     break;
                  }
               }
            }
            // Besides a missing level, the last name is created anew when the one before it was
            // found and the reference marks the path multiple: for "a\b" with a present, i becomes
            // 1 after matching a, so a new b goes under a even if one exists.
            if (!found
			   	|| (i == arr.Length - 1 && refElement.GetAttribute("multiple") == "true"))
				{
               XmlElement element = m_OutputDocument.CreateElement(arr[i]);
               // Lookup for arr[0..i] only, which can differ from refElement found for the whole
               // path.
               XmlElement xmlRefElement = m_Engine.GetReferenceElement(arr, i);
					if (xmlRefElement != null)
					{
                  GraphicNode grNode = m_Engine.CreateGraphicNode(xmlRefElement, element, i + 1, true);
                  grNode.ParentGraphicNode = parentGrNode;
                  nodes.Add(grNode);
                  InsertNode(grNode);
                  i++;
                  parentGrNode = grNode;
					}
				}
         }
         return nodes.ToArray();
		}


      /// <summary>
      /// Formats all document.
      /// </summary>
      public void FormatDocument()
      {
         if (m_XmlFormatter != null)
         {
            m_XmlFormatter.FormatDocument(m_OutputDocument);
         }
      }


      /// <summary>
      /// Formats node.
      /// </summary>
      /// <param name="nodeToFormat">XmlNode to format.</param>
      private void FormatOutput(XmlNode nodeToFormat)
      {
         if (m_XmlFormatter != null)
         {
            m_XmlFormatter.FormatOutput(m_OutputDocument, nodeToFormat);
         }
      }

      private void FormatChildren(XmlNode nodeToFormat)
      {
         if (m_XmlFormatter != null)
         {
            m_XmlFormatter.FormatChildren(m_OutputDocument, nodeToFormat);
         }
      }

      
      /// <summary>
      /// Adds the node under its parent in the graphic tree, the flat list and the XML, gives it
      /// the position just after the parent's last descendant and moves every later node down by
      /// one.
      /// </summary>
      public void InsertNode(GraphicNode nodeToInsert)
      {
         GraphicNode parentNode = nodeToInsert.ParentGraphicNode;
         if (parentNode != null)
         {
            // Add to ChildGraphicNodes in the parent
            parentNode.ChildGraphicNodes.Add(nodeToInsert);
            // Add to GraphicNodes in document
            m_GraphicNodes.Add(nodeToInsert);
            // Add to the output document
            parentNode.OutputElement.AppendChild(nodeToInsert.OutputElement);
            FormatOutput(nodeToInsert.OutputElement);
            // Calculate the position of the new node
            int insPos = parentNode.Position + NodesUtility.GetTotalChildrenCount(parentNode);
            // The following loop sets the position of all the following nodes
            for (int i = insPos; i <= m_GraphicNodes.Count - 1; i++)
            {
               m_GraphicNodes[i].Position += 1;
            }
            // Set the position of the inserted node
            nodeToInsert.Position = insPos;
            // Sort the list of graphic nodes by position
            m_GraphicNodes.Sort();
            if (!m_CreatingElement)
            {
               OnDocumentChanged(EventArgs.Empty);
            }
         }
      }


      /// <summary>
      /// Example: a node at 3 with two descendants gives startingPosition 6; later nodes move back
      /// by 3 and list entries 3 to 5 are removed. A node without a parent leaves the XML
      /// untouched.
      /// </summary>
      public void RemoveNode(GraphicNode nodeToRemove)
      {
         // Calculate the number of child nodes of the node to remove
         int childrenNodesCount = NodesUtility.GetTotalChildrenCount(nodeToRemove);
         // Calculate the first position after the position of the node to remove
         int startingPosition = nodeToRemove.Position + childrenNodesCount + 1;
         int i;
         // Shift the position of all the following nodes
         for (i = startingPosition; i <= m_GraphicNodes.Count - 1; i++)
         {
            m_GraphicNodes[i].Position -= childrenNodesCount + 1;
         }
         // Remove the node and its descendants from the list of graphic nodes; index still
         // equals position for them.
         m_GraphicNodes.RemoveRange(nodeToRemove.Position, childrenNodesCount + 1);
         GraphicNode parentGrNode = nodeToRemove.ParentGraphicNode;
         if (parentGrNode != null)
         {
            // Remove the node from the parent node
            parentGrNode.OutputElement.RemoveChild(nodeToRemove.OutputElement);
            parentGrNode.ChildGraphicNodes.Remove(nodeToRemove);
            FormatChildren(parentGrNode.OutputElement);
         }
         m_GraphicNodes.Sort();
         OnDocumentChanged(EventArgs.Empty);
         GraphicNode[] grNodeArr = new GraphicNode[] { nodeToRemove };
         OnNodeRemoved(new DocumentChangedEventArgs(grNodeArr));
      }


      /// <summary>
      /// newPosition is the list place before which the node and its descendants end up. Scanning
      /// the nodes above it, the last one a level higher becomes the new parent and the last one on
      /// the same level becomes the sibling to insert after.
      /// </summary>
      public void MoveNode(GraphicNode nodeToMove, int newPosition)
      {
         GraphicNode newParentGrNode = null;
         GraphicNode prevGrNode = null;
         foreach (GraphicNode grNode in m_GraphicNodes)
         {
            if (grNode.Position >= newPosition)
            {
               break;
            }
            int nodeLevel = grNode.Level;
            if (nodeLevel == nodeToMove.Level - 1)
            {
               newParentGrNode = grNode;
            }
            if (nodeLevel == nodeToMove.Level && nodeToMove != grNode)
            {
               prevGrNode = grNode;
            }
         }

         if (newParentGrNode != null) // Can be only if a null node is moved before the first node
         {
            // On a change of parent, the node and its direct children are checked against the
            // reference under their new path.
            if (newParentGrNode != nodeToMove.ParentGraphicNode)
            {
               nodeToMove.ParentGraphicNode.ChildGraphicNodes.Remove(nodeToMove);
               nodeToMove.ParentGraphicNode = newParentGrNode;
               nodeToMove.ParentGraphicNode.ChildGraphicNodes.Add(nodeToMove);
               // Check if it is in ref document
               SetNodeInReferenceDocument(nodeToMove);
               foreach (GraphicNode childGrNode in nodeToMove.ChildGraphicNodes)
               {
                  SetNodeInReferenceDocument(childGrNode);
               }
            }
            XmlElement parElement = newParentGrNode.OutputElement;
            XmlElement nodeElement = nodeToMove.OutputElement;
            XmlNode oldParent = nodeElement.ParentNode;
            // InsertAfter takes the element from wherever it is; with no such sibling under the
            // new parent it becomes the first child.
            if (prevGrNode != null && prevGrNode.ParentGraphicNode == newParentGrNode)
            {
               parElement.InsertAfter(nodeElement, prevGrNode.OutputElement);
            }
            else
            {
               nodeElement.ParentNode.RemoveChild(nodeToMove.OutputElement);
               parElement.PrependChild(nodeToMove.OutputElement);
            }
            // Both the old and the new parent get their children reformatted, the old one first.
            FormatChildren(oldParent);
            if (oldParent != parElement)
            {
               FormatChildren(parElement);
            }
            int nodePosition = nodeToMove.Position;
            int difference = newPosition - nodePosition;
            int totalChildrenCount = NodesUtility.GetTotalChildrenCount(nodeToMove);
            // Moving up: nodes from newPosition to the old place shift down by the block size, 1
            // plus descendants, and the block takes their place. Example: a node at 5 with one
            // child and newPosition 2: nodes at 2 to 4 become 4 to 6, the node 2 and its child 3.
            if (newPosition < nodePosition)
            {
               for (int i = newPosition; i < nodePosition; i++)
               {
                  m_GraphicNodes[i].Position += 1 + totalChildrenCount;
               }
               // Set the new position of all the children nodes
               SetPosition(nodeToMove, difference);
            }
            // Moving down: nodes between the block's end and newPosition shift up by the block
            // size, and the block lands just before the node that was at newPosition. Example:
            // node at 2, child at 3, newPosition 6: nodes 4 and 5 become 2 and 3, the node 4 and
            // its child 5. Math.Min keeps the loop inside the list.
            if (newPosition > nodePosition)
            {
               for (int i = nodePosition + 1 + totalChildrenCount; i < Math.Min(newPosition, m_GraphicNodes.Count); i++)
               {
                  m_GraphicNodes[i].Position -= 1 + totalChildrenCount;
               }
               // Set the new position of all the children nodes
               SetPosition(nodeToMove, difference - totalChildrenCount - 1);
            }
            // Sorting restores the order among the parent's children and index equals position in
            // the list.
            newParentGrNode.ChildGraphicNodes.Sort();
            m_GraphicNodes.Sort();
            OnDocumentChanged(EventArgs.Empty);
         }
      }


      /// <summary>
      /// Shifts a node and all its descendants by the same amount, keeping their relative order.
      /// </summary>
      private void SetPosition(GraphicNode grNode, int diff)
      {
         grNode.Position += diff;
         foreach (GraphicNode childGrNode in grNode.ChildGraphicNodes)
         {
            SetPosition(childGrNode, diff);
         }
      }

      /// <summary>
      /// Sets the property IsNotInReference for the specified GraphicNode.
      /// </summary>
      /// <param name="grn">GraphicNode to set.</param>
      private void SetNodeInReferenceDocument(GraphicNode grn)
      {
         string fullPath = NodesUtility.GetFullPath(grn);
         XmlElement refElement = m_Engine.GetReferenceElement(fullPath);
         // True when the node's full path has no element in the engine's reference.
         grn.IsNotInRefence = (refElement == null);
      }

      public virtual void Parse() 
		{
			// The engine rebuilds the list from the current document, given the old list; every
			// node's WrongVersion and IsNotInRefence flags are then cleared.
			m_GraphicNodes = m_Engine.ParseOutput(m_OutputDocument, m_GraphicNodes);
         foreach (GraphicNode node in m_GraphicNodes)
         {
            node.WrongVersion = false;
            node.IsNotInRefence = false;
         }
         m_IsParsed = true;
      }


		#endregion Methods 
	}
}
