/*
 * Holds XML as plain text plus a tree of XNode objects whose positions are character indexes into
 * that text. Load first checks the text with a full XmlTextReader pass, and only then stores it
 * and builds the tree. Parse takes its nodes from XNodeFinder, keeps the parentless tag as the
 * document node and subscribes to each node's change events. MoveBefore and MoveAfter cut a node's
 * XML out of the text, insert it beside a sibling, and shift the stored indexes of the nodes in
 * between. The total text length never changes, so nodes outside that span keep their indexes.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.IO;

namespace SelraRio.XDocs
{
    /// <summary>
    /// Xdocuments do not use xml DOM model. They use string indexes to implement a DOM-like structure.
    /// </summary>
    class XDocument
    {
          
        private string m_Text = string.Empty;
        private XNode m_DocumentNode;
        /// <summary>
        /// document may not be parsed at the time of request if text was modified.
        /// Caller must parse for an updated version of the document
        /// </summary>
        private bool m_IsParsed = false;

        public string Text
        {
            get
            {
                return this.m_Text;
            }
        }

        public XNode DocumentNode
        {
            get
            {
                return this.m_DocumentNode;
            }
        }

        /// <summary>
        /// loads a document and parses it
        /// </summary>
        public void Load(string text)
        {
            // The text is emptied before the check. A rejected text therefore leaves Text empty,
            // and the exception goes to the caller.
            m_Text = string.Empty;
            if (CheckForWellformedness(text))
            {
                m_Text = text;
                Parse();
            }
            else
            {
                throw new Exception("XML Document is not well formed and cannot be loaded");
            }
        }

        /// <summary>
        /// Loads an input string using a DOM-parser to check if the string is wellformed
        /// </summary>
        /// <param name="text">Text to be checked for wellformedness</param>
        /// <returns>True, if the for is wellformed. Otherwise false. Empty strings are also regarded not wellformed</returns>
        private bool CheckForWellformedness(string text)
        {
            // Any exception during the read gives false, including the missing-root error on empty
            // text. The reader is closed in every case.
            XmlTextReader xtr = new XmlTextReader( new StringReader( text) );
            xtr.XmlResolver = null;
            bool retValue = false;
            try
            {
                // Read does all the work. Reaching the end without an exception means the whole
                // text is well formed.
                do { } while (xtr.Read());
                retValue = true;
            }
            catch (Exception)
            {

            }
            finally
            {
                xtr.Close();
            }
            return retValue;
        }
  
        private void Parse()
        {
            // If several tags have no parent, the last one wins. If none has, DocumentNode keeps
            // its earlier value.
            XNodeCollection nodes = XNodeFinder.FindNodes(this.m_Text);
            // create the xDOM model
            foreach (XNode n in nodes)
            {
                // the element that is not child of another node
                // is actually the root node of the document
                if (n.ParentNode == null && n.NodeType == XNodeType.Tag)
                {
                    this.m_DocumentNode = n;
                }
                n.AttributeAdded += new XAttributeAddedOrRemovedEventHandler(xn_AttributeAdded);
                n.AttributeRemoved += new XAttributeAddedOrRemovedEventHandler(xn_AttributeRemoved);
                n.AttributeValueChanged += new XAttributeValueChangedEventHandler(xn_AttributeValueChanged);
                n.ChildNodeAdded += new XNodeAddedOrRemovedEventHandler(xn_ChildNodeAdded);
                n.ChildNodeRemoved += new XNodeAddedOrRemovedEventHandler(xn_ChildNodeRemoved);
            }
        }

        private void xn_ChildNodeRemoved(object sender, XNodeAddedOrRemovedEventArgs e)
        {
        }

        private void xn_ChildNodeAdded(object sender, XNodeAddedOrRemovedEventArgs e)
        {
        }

        private void xn_AttributeValueChanged(object sender, XAttributeValueChangedEventArgs e)
        {
        }

        private void xn_AttributeRemoved(object sender, XAttributeAddedOrRemovedEventArgs e)
        {
        }

        private void xn_AttributeAdded(object sender, XAttributeAddedOrRemovedEventArgs e)
        {
        }

        /// <summary>
        /// Recreates the xml dom tree.
        /// 
        /// </summary>
        /// <returns>An object containing differences to the previous version of the document</returns>
        public XDifferenceCollection Reparse()
        {
            return null;
        }

        /// <summary>
        /// moves a node before another node on the same level
        /// </summary>
        /// <param name="nodeToMove"></param>
        /// <param name="dest"></param>
        public void MoveBefore(XNode nodeToMove, XNode dest)
        {
            // Both nodes must be on the same level, otherwise this throws before the text is
            // touched.
            if (nodeToMove.Level != dest.Level)
            {
                throw new Exception("Cannot move nodes on different levels");
            }

            string movePart = nodeToMove.XmlContent;
            int move = movePart.Length;
            // if the destination is below this node, the nodes between move upwards,
            // and so does the destination once this node is removed
            if (dest.StartIndex > nodeToMove.StartIndex)
            {
                move *= -1;
            }
            // Moving down, for example a 5-character node at 10 before a sibling at 20: move is -5
            // and destIndex is 15, which is where the sibling starts once the node is cut out.
            // Moving up, the destination index is used as it is.
            int destIndex = dest.StartIndex + Math.Min(move, 0);
            m_Text = m_Text.Remove(nodeToMove.StartIndex, movePart.Length);
            m_Text = m_Text.Insert(destIndex, movePart);
            // if the parent node is not null,
            // go through other child nodes, if the indices are altered
            // and recalculate the indices
            if (nodeToMove.ParentNode != null)
            {

                // Down case: siblings starting in [14, 20) shift by -5, and the destination ends
                // up back at 20. Up case, a node at 20 before one at 10: siblings in [10, 20), the
                // destination included, shift by +5.
                int sind = Math.Min(dest.StartIndex, nodeToMove.EndIndex);
                int eind = Math.Max(nodeToMove.StartIndex, dest.StartIndex);

                foreach (XNode n in nodeToMove.ParentNode.ChildNodes)
                {
                    if (n.StartIndex >= sind && n.StartIndex < eind)
                        n.Move(move);
                }   
            }
            
            // Shifts the moved node by the distance it actually travelled, +5 or -10 in the
            // examples above.
            nodeToMove.Move(destIndex - nodeToMove.StartIndex);
        }

        public void MoveAfter(XNode nodeToMove, XNode dest)
        {
            if (nodeToMove.Level != dest.Level)
            {
                throw new Exception("Cannot move nodes on different levels");
            }

            string movePart = nodeToMove.XmlContent;

            int move = movePart.Length;
            // if the destination is below this node, the nodes between and the destination
            // move upwards, and so does the end of the destination once this node is removed
            if (dest.StartIndex > nodeToMove.StartIndex)
            {
                move *= -1;
            }
            // The node goes right after the destination's inclusive end. For example, a
            // 5-character node at 10 moved after a sibling spanning 20 to 29 gives move -5 and
            // destIndex 25.
            int destIndex = dest.EndIndex + 1 + Math.Min(move, 0);
            m_Text = m_Text.Remove(nodeToMove.StartIndex, movePart.Length);
            m_Text = m_Text.Insert(destIndex, movePart);
            if (nodeToMove.ParentNode != null)
            {
                // In that example siblings starting after 14 and before 29 shift by -5, so the
                // destination moves to 15. For a node at 30 moved after a sibling spanning 10 to
                // 19, siblings starting between 19 and 30 shift by +5.
                int sind = Math.Min(dest.EndIndex, nodeToMove.EndIndex);
                int eind = Math.Max(nodeToMove.StartIndex, dest.EndIndex);

                foreach (XNode n in nodeToMove.ParentNode.ChildNodes)
                {
                    if (n.StartIndex > sind && n.StartIndex < eind)
                        n.Move(move);
                }
            }
            
            // Shifts the moved node to destIndex, +15 and -10 in the two examples.
            nodeToMove.Move(destIndex - nodeToMove.StartIndex);
        }

    }
}
