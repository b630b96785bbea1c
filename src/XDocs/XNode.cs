using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.IO;

namespace SelraRio.XDocs
{
    public enum  XNodeType : byte
    {
        CdataSection ,
        Tag,
        Comment,
        TextNode, 
        XmlInstruction,

       DtdDefinition

    }


    /// <summary>
    /// In XDocs, every element, attribute, 
    /// item of information is a XNode object .
    /// 
    /// 'X' stands for eXtended; eXtended versions of XML features
    /// </summary>
    public class XNode: IComparable <XNode>
    {
        /// <summary>
        /// Attribute pattern written with spaces for readability; it only matches as intended with
        /// whitespace-ignoring regex options.
        /// </summary>
        const string ATTR_REGEX = @"\s+ (?:[\w.-]+:)? [a-zA-Z_][\w.-]*\s*=\s*((""|')(?<attrvalue>(?:[^<](?<!\k<q>))*)\k<q>)*";
        string m_Path=string.Empty;

        string m_XmlContent;
        string m_Name;
        string m_TextContent;
        int m_StartIndex;
        int m_EndIndex;
        int m_Level;

        XNodeType m_NodeType;
        XNode m_ParentNode;

        public  XNode ParentNode
        {
            get { return m_ParentNode; }
        }
        XNodeCollection m_ChildNodes = new XNodeCollection();
        /// <summary>
        /// Collection of all child nodes for this node
        /// </summary>
        public XNodeCollection ChildNodes
        {
            get
            {
                return m_ChildNodes;
            }
        }


        XAttributeCollection m_Attributes = new XAttributeCollection();
        /// <summary>
        /// Collection of all attributes for this node
        /// </summary>
        public XAttributeCollection Attributes
        {
            get
            {
                return m_Attributes;
            }
        }


        /// <summary>
        /// Type of node
        /// </summary>
        public XNodeType NodeType
        {
            get
            {
                return m_NodeType;
            }
        }


        /// <summary>
        /// Name of node. 
        /// No name for XNodeType.TextNode and XNodeType.Comment
        /// </summary>
        public string Name
        {
            get
            {
                return m_Name;
            }
        }


        /// <summary>
        /// Contents of node, ie All 
        /// character data has placed between the start and 
        /// (corresponding) end tags.
        /// </summary>
        public string XmlContent
        {
            get
            {
                return m_XmlContent;
            }
        }

        /// <summary>
        /// Contents of node, ie All 
        /// character data has placed between the start and 
        /// (corresponding) end tags.
        /// </summary>
        public string TextContent
        {
            get
            {
                return m_TextContent;
            }
        }


        public int Level
        {
            get { return m_Level; }
        }
        public int StartIndex
        {
            get { return m_StartIndex; }
        }

        public int EndIndex
        {
            get { return m_EndIndex; }
        }

        public string Path
        {
            get { return m_Path; }
        }



        #region Events

        /// <summary>
        /// Represents the method that will handle the 
        /// XAttributeAdded event of a Node
        /// </summary>
        public event XAttributeAddedOrRemovedEventHandler AttributeAdded;

        /// <summary>
        /// Represents the method that will handle the 
        /// XAttributeRemoved event of a Node
        /// </summary>
        public event XAttributeAddedOrRemovedEventHandler AttributeRemoved;

        /// <summary>
        /// Represents the method that will handle the 
        /// XAttributeValueChanged event of a Node
        /// </summary>
        public event XAttributeValueChangedEventHandler AttributeValueChanged;

        /// <summary>
        /// Represents the method that will handle the 
        /// XChildNodeAdded event of a Node
        /// </summary>
        public event XNodeAddedOrRemovedEventHandler ChildNodeAdded;

        /// <summary>
        /// Represents the method that will handle the 
        /// XChildNodeRemoved event of a Node
        /// </summary>
        public event XNodeAddedOrRemovedEventHandler ChildNodeRemoved;

        #endregion

        #region Event Triggering Methods


        protected virtual void OnAttributeAdded(XAttributeAddedOrRemovedEventArgs e)
        {
            if ( AttributeAdded != null)
            {
                AttributeAdded(this, e);
            }
        }

        protected virtual void OnAttributeRemoved(XAttributeAddedOrRemovedEventArgs e)
        {
            if ( AttributeRemoved != null)
            {
                AttributeRemoved(this, e);
            }
        }

        protected virtual void OnAttributeValueChanged(XAttributeValueChangedEventArgs e)
        {
            if ( AttributeValueChanged != null)
            {
                AttributeValueChanged(this, e);
            }
        }

        protected virtual void OnChildNodeAdded(XNodeAddedOrRemovedEventArgs e)
        {
            if ( ChildNodeAdded != null)
            {
                ChildNodeAdded(this, e);
            }
        }

        protected virtual void OnChildNodeRemoved(XNodeAddedOrRemovedEventArgs e)
        {
            if ( ChildNodeRemoved != null)
            {
                ChildNodeRemoved(this, e);
            }
        }

        #endregion


        /// <summary>
        /// DO NOT USE.
        /// Only for XNodeFinder.
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="content"></param>
        /// <param name="start"></param>
        /// <param name="end"></param>
        internal XNode(XNode parent, string content, int start, int end)
        {
            m_XmlContent = content;
            m_TextContent = String.Empty;
            m_StartIndex = start;
            m_EndIndex = end;
            m_ParentNode = parent;
                    

            m_NodeType = XNodeType.TextNode;

            if (content.Length >= 3 &&
                 (content[0] == '<' || content[content.Length - 1] == '>'))
            {
                if (content.StartsWith("<!--"))
                {
                    m_NodeType = XNodeType.Comment;
                }
                else if (content[1] == '?')
                {
                    m_NodeType = XNodeType.XmlInstruction;
                }
                else if (content.StartsWith("<![CDATA["))
                {
                    m_NodeType = XNodeType.CdataSection;
                }
                else if (content.StartsWith("<!DOCTYPE"))
                {
                    m_NodeType = XNodeType.DtdDefinition;    
                }
                else
                {
                    m_NodeType = XNodeType.Tag;
                }

                //--Extract Name
                StringBuilder desc = new StringBuilder();
                // Name runs from the second character up to white space, '>' or a '/' after it. For
                // "<a:b x='1'>" the name is "a:b"; for "</item>" it is "item", once the '/' is trimmed.
                for (int i = 1; i < content.Length; i++)
                {
                    char ch = content[i];

                    if (char.IsWhiteSpace(ch) || ch == '>' || (ch =='/' && i > 1))
                    {
                        break;
                    }
                    else
                    {
                        desc.Append(ch);
                    }
                }

                this.m_Name = desc.ToString();
                // Strips leading or trailing '/' and '?', so "<?xml ...?>" yields "xml".
                m_Name = m_Name.Trim(new char[] { '/', '?' });
                // Path joins names with '/'. Level is slash count: "root/child/leaf" gives 2, a
                // top-level node gives 0.
                this.m_Path = ParentNode != null ? ParentNode.Path + "/" + m_Name : m_Name;
                this.m_Level = Math.Max(this.m_Path.Split(new char[]{'/'}).Length -1, 0);
               
                

                //-- TextContent....
                bool isSelfClosingElement = (content[content.Length - 2] == '/');
                if (isSelfClosingElement == false)
                {
                    int i = m_XmlContent.IndexOf('>');
                    int j = m_XmlContent.LastIndexOf('<');
                    // Without a later '<', as in an unclosed start tag, text content stays empty.
                    if (j > i)
                    {
                        m_TextContent = m_XmlContent.Substring(i+1, j-i-1);
                    }
                }


                //--Create Attributes
                CreateAttributes();

                //--Attach Listeners
                m_Attributes.AttributeAdded +=new XAttributeAddedOrRemovedEventHandler(m_Attributes_AttributeAdded);
                m_Attributes.AttributeRemoved += new XAttributeAddedOrRemovedEventHandler(m_Attributes_AttributeRemoved);

                m_ChildNodes.NodeAdded += new XNodeAddedOrRemovedEventHandler(m_ChildNodes_NodeAdded);
                m_ChildNodes.NodeRemoved += new XNodeAddedOrRemovedEventHandler(m_ChildNodes_NodeRemoved);


            }
        }

        void m_ChildNodes_NodeRemoved(object sender, XNodeAddedOrRemovedEventArgs e)
        {
            
            OnChildNodeRemoved(e);
        }

        void m_ChildNodes_NodeAdded(object sender, XNodeAddedOrRemovedEventArgs e)
        {
            
            OnChildNodeAdded(e);
        }



        #region XSD Support Methods

        /// <summary>
        /// Returns null when the content has no attributes or XmlTextReader fails to parse it,
        /// never an empty array.
        /// </summary>
        public string[] GetAttributeNames()
        {
            //If its a well formatted XML non empty 
            //tag , return attribute names
            try
            {
                XmlTextReader reader = new XmlTextReader( new StringReader(m_XmlContent));
                // Null resolver stops the reader from fetching external DTDs or entities.
                reader.XmlResolver = null;
                List<string> names = new List<string>();
                reader.Read();

                if (reader.HasAttributes)
                {
                    reader.MoveToFirstAttribute();

                    names.Add(reader.Name);

                    while ( reader.MoveToNextAttribute())
                    {
                        names.Add(reader.Name);
                    }

                    return names.ToArray();
                }
            }
            catch
            {

            }

            return null;
        }

        /// <summary>
        /// Used to update the end position when 
        /// we are adding the closing tag
        /// </summary>
        /// <param name="newContent"></param>
        internal void ChangeContent(string newContent)
        {
            // Example: content of 10 characters replaced by 25 moves EndIndex 15 further on.
            int diff = newContent.Length - m_XmlContent.Length;
            m_EndIndex += diff;
            m_XmlContent = newContent;
            // The text content lies between the start tag and the closing tag now added.
            int i = newContent.IndexOf('>');
            m_TextContent = newContent.Substring(i + 1, newContent.LastIndexOf('<') - i - 1);
        }


        #endregion

        #region Private Methods


        /// <summary>
        /// DO NOT USE -- Leads To Exceptions
        /// </summary>
        private void CreateAttributes()
        {
            // Parse errors are swallowed, so a node from malformed markup can end up with some or
            // none of its attributes.
            m_Attributes.Clear();

            //If its a well formatted XML non empty 
            //tag , return attribute names
            try
            {
                XmlTextReader reader = new XmlTextReader(new StringReader(m_XmlContent));
                reader.XmlResolver = null;
                
                reader.Read();


                if (reader.HasAttributes)
                {
                    reader.MoveToFirstAttribute();

                    AddAttribute(reader);

                    while (reader.MoveToNextAttribute())
                    {
                        AddAttribute(reader);
                    }

                }
            }
            catch
            {

            }
        }




        private void AddAttribute(XmlTextReader tReader)
        {


                // Position is found by searching for name="value" then name='value'; it stays -1
                // when the source text differs from the reader's decoded value, such as with
                // entities or spaces around '='.
                int leftquote = m_XmlContent.IndexOf(tReader.Name + "=\"" + tReader.Value + "\"");
                if (leftquote == -1)
                {
                    leftquote = m_XmlContent.IndexOf(tReader.Name + "='" + tReader.Value + "'");
                }

                XAttribute attr = new XAttribute(tReader.Name, tReader.Value, leftquote);
                attr.ValueChanged += new XAttributeValueChangedEventHandler(attribute_ValueChanged);
                m_Attributes.Add(attr);

        }

        private void attribute_ValueChanged(object sender, XAttributeValueChangedEventArgs e)
        {

            OnAttributeValueChanged(e);
        }

        void m_Attributes_AttributeRemoved(object sender, XAttributeAddedOrRemovedEventArgs e)
        {
            OnAttributeRemoved(e);
        }
        void m_Attributes_AttributeAdded(object sender, XAttributeAddedOrRemovedEventArgs e)
        {
            OnAttributeAdded(e);
        }


        #endregion


        /// <summary>
        /// Shifts this node and all descendants by the same amount after text is inserted or
        /// removed before them.
        /// </summary>
        internal void Move(int difference)
        {
            m_StartIndex += difference;
            m_EndIndex += difference;

            foreach (XNode node in ChildNodes)
            {
                node.Move(difference);
            }
        }

        #region IComparable<XNode> Members

        /// <summary>
        /// Nodes order by start position in the document text.
        /// </summary>
        public int CompareTo(XNode xn)
        {
            return m_StartIndex.CompareTo(xn.StartIndex);
            
        }

        #endregion


        /// <summary>
        /// Only text, comment and CDATA nodes get the short form; instructions and DOCTYPEs print
        /// like tags.
        /// </summary>
        public override string ToString()
        {
            if ( m_NodeType == XNodeType.TextNode)
            {
                return String.Format("Start: {0}; End: {1}; Text node", m_StartIndex, m_EndIndex);
            }
            else if (m_NodeType == XNodeType.Comment)
            {
                return String.Format("Start: {0}; End: {1}; Comment", m_StartIndex, m_EndIndex);
            }
            else if (m_NodeType == XNodeType.CdataSection)
            {
                return string.Format("Start: {0}; End: {1}; CDATA Section", m_StartIndex, m_EndIndex);
            }
            else
            {
                return string.Format("{0}; Start: {1}; End: {2}; {3} children; {4} attributes",
                 Path, m_StartIndex,m_EndIndex, m_ChildNodes.Count,m_Attributes.Count);
            }
        }
    }
}
