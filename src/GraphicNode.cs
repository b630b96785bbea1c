/*
 * A node in a drawn tree of XML elements. It pairs an element from a loaded document either with
 * the matching element of a reference description, or with none when the element is absent there.
 * It also carries the layout and display state (level, position, location, visibility, selection,
 * collapse) that other code sets. Children live in ChildGraphicNodes while the parent link is a
 * separate settable property, so code that attaches a child sets both. Nodes compare by Position
 * alone, so sorting a list of siblings orders them by position.
 */
using System;
using System.Drawing;

namespace SelraRio
{
    public class GraphicNode : IComparable<GraphicNode>
    {
        /// <summary>
        /// The text fields start empty rather than null. A node built only from a document element
        /// therefore reports empty Url, Description and Version.
        /// </summary>
        private string m_Url = string.Empty;
        private string m_ElementName = string.Empty;
        private string m_Description = string.Empty;
        private string m_Version = string.Empty;
        /// <summary>
        /// Each node creates its own child list. The list is never replaced, because its property
        /// has only a getter.
        /// </summary>
        private GraphicNodeList m_ChildNodes = new GraphicNodeList();
        private NodeStyle m_Style;
        private bool m_IsNotInReference = false;
        private int m_Level = 0;
        private int m_Position = 0;
        private bool m_Selected = false;
        private bool m_IsRoot = false;
        private bool m_Collapsed = false;
        private bool m_WrongVersion = false;

        /// <summary>
        /// Null for a node built by the two-argument constructor.
        /// </summary>
        private System.Xml.XmlElement m_ReferenceElement;
        private System.Xml.XmlElement m_OutputElement;
        private GraphicNode m_ParentNode;
        private AttributeList m_Attributes;
        private NodeCollapser m_Collapser;
        private Point m_Location;
        private bool m_Visible;

        public int Level
        {
            get
            {
                return this.m_Level;
            }
            set
            {
                this.m_Level = value;
            }
        }

        public int Position
        {
            get
            {
                return this.m_Position;
            }
            set
            {
                this.m_Position = value;
            }
        }

        public bool Selected
        {
            get
            {
                return this.m_Selected;
            }
            set
            {
                // Stores the value only on change, with no further effect.
                if (this.m_Selected != value)
                {
                    this.m_Selected = value;
                }
            }
        }

        public bool IsRoot
        {
            get
            {
                return this.m_IsRoot;
            }
            set
            {
                // Setting true forces the level to 0. Setting false leaves the current level as it
                // is.
                this.m_IsRoot = value;
                if (value)
                {
                    this.m_Level = 0;
                }
            }
        }

        public bool Collapsed
        {
            get
            {
                return this.m_Collapsed;
            }
            set
            {
                // The flag is stored first and then pushed into the collapser, if one is attached.
                // A collapser assigned later through Collapser does not receive the current flag.
                this.m_Collapsed = value;
                if (this.m_Collapser != null)
                {
                    this.m_Collapser.Collapsed = this.m_Collapsed;
                }
            }
        }


        /// <summary>
        /// True when the node was built without a reference element, false when one was given.
        /// </summary>
        public bool IsNotInRefence
        {
            get
            {
                return this.m_IsNotInReference;
            }
            set
            {
                this.m_IsNotInReference = value;
            }
        }

        /// <summary>
        /// Not set by any constructor, only by outside code.
        /// </summary>
        public bool WrongVersion
        {
            get
            {
                return this.m_WrongVersion;
            }
            set
            {
                this.m_WrongVersion = value;
            }
        }


        public string ElementName
        {
            get
            {
                return m_ElementName;
            }
            set
            {
                this.m_ElementName = value;
            }
        }

        /// <summary>
        /// Url, Description and Version are read-only. They are filled only by the three-argument
        /// constructor.
        /// </summary>
        public string Url
        {
            get
            {
                return m_Url;
            }
        }


        public string Description
        {
            get
            {
                return m_Description;
            }
        }

      

        public string Version
        {
            get
            {
                return this.m_Version;
            }
        }

        public System.Xml.XmlElement ReferenceElement
        {
            get
            {
                return this.m_ReferenceElement;
            }
            set
            {
                this.m_ReferenceElement = value;
            }
        }

        /// <summary>
        /// Fixed at construction; there is no setter.
        /// </summary>
        public System.Xml.XmlElement OutputElement
        {
            get
            {
                return this.m_OutputElement;
            }
        }
        public GraphicNode ParentGraphicNode
        {
            get
            {
                return this.m_ParentNode;
            }
            set
            {
                this.m_ParentNode = value;
            }
        }
        
        /// <summary>
        /// Replaced only when a different list is given. Assigning the same list again does
        /// nothing.
        /// </summary>
        public AttributeList Attributes
        {
            get
            {
                return this.m_Attributes;
            }
            set
            {
                if (this.m_Attributes != value)
                {
                    this.m_Attributes = value;
                }
            }
        }

        public GraphicNodeList ChildGraphicNodes 
        {
            get
            {
                return this.m_ChildNodes;
            }
        }

        /// <summary>
        /// Setting the collapser does not copy the current Collapsed value into it.
        /// </summary>
        public NodeCollapser Collapser
        {
            get
            {
                return m_Collapser;
            }  
            set
            {
                this.m_Collapser = value;
            }
        }

        public NodeStyle Style
        {
            get
            {
                return this.m_Style;
            }
            set
            {
                this.m_Style = value;
            }
        }

        public Point Location
        {
            get
            {
                return m_Location;
            }
            set
            {
                this.m_Location = value;
            }
        }

        public bool Visible
        {
            get
            {
                return m_Visible;
            }
            set
            {
                this.m_Visible = value;
            }
        }
        /// <summary>
        /// Creates a graphic node associated with a XmlElement from the attributeReference and an 
        /// XmlElement from an actual document
        /// </summary>
        public GraphicNode(System.Xml.XmlElement refElem, System.Xml.XmlElement outElem, int level) : this ()
        {
            // Both elements must be non-null. XmlElement.GetAttribute returns an empty string for
            // a missing attribute, so absent description, url or version attributes stay empty.
            this.m_OutputElement = outElem;
            this.m_ReferenceElement = refElem;
            // save basic information
            this.m_ElementName = outElem.Name;
            this.m_Description = refElem.GetAttribute("description");
            this.m_Url = refElem.GetAttribute("url");
            this.m_Version = refElem.GetAttribute("version");
            this.m_IsNotInReference = false;
            this.m_Level = level; // later reset
        }
        /// <summary>
        /// Creates a graphic node associated with a XmlElement from an actual document
        /// </summary>
        public GraphicNode(System.Xml.XmlElement outElem, int level) : this()
        {
            this.m_OutputElement = outElem;
            this.m_ReferenceElement = null;
            this.m_ElementName = outElem.Name;
            this.m_Level = level; // later reset
            // Marks the node as missing from the reference. Url, Description and Version keep
            // their empty defaults.
            this.m_IsNotInReference = true;
        }

        /// <summary>
        /// Both other constructors chain here before storing their own values.
        /// </summary>
        public GraphicNode()
        {
            m_Level = 0;
            m_Position = 0;
        }

        #region IComparable<GraphicNode> Members

        /// <summary>
        /// The argument must be non-null. Equal positions compare as 0, so a sort does not fix the
        /// order of siblings that share a position.
        /// </summary>
        public int CompareTo(GraphicNode gr)
        {
            return this.m_Position.CompareTo(gr.m_Position);
        }

        #endregion

        public override string ToString()
        {
            // For example, an element "item" at position 3 prints as "item, 3".
            return string.Format("{0}, {1}", ElementName, Position);
        }
    }
}
