/*
 * Builds an editing model of XML configuration output, checked against a reference XML document
 * whose nested "element" and "attribute" nodes carry name, version, description, type, default,
 * options and required attributes. GetHierarchy turns the reference into Windows Forms tree nodes,
 * keeping only those that pass the version check and, when a filter is given, the search.
 * ParseOutput walks an output document depth first and builds a flat, sorted list of GraphicNodes,
 * each holding Attribute objects. Each Attribute pairs a reference definition with an output
 * element and writes its Value and InsertIntoOutput changes straight into that element.
 * m_AspVersion drives every version check, and a reference document must be set before any lookup
 * runs.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Xml;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;

namespace SelraRio
{
    /// <summary>
    /// Holds the reference document and the selected version, and keeps per-call state in fields
    /// that the recursive helpers read: the search filter and options, the output document, the
    /// node list, the running position and the remembered expanded paths.
    /// </summary>
    public sealed class Engine : Component
    {
        #region private variables

        /// <summary>
        /// Compared with each reference item's version attribute through NodesUtility.CheckVersion;
        /// empty until a version is assigned.
        /// </summary>
        private string m_AspVersion = string.Empty;
        /// <summary>
        /// When true, a newly created element gets only its required attributes written into the
        /// output; when false, every attribute that passes the version check is written.
        /// </summary>
        private bool m_DontInsertDefault = true;
        private XmlDocument m_ReferenceDocument;
        /// <summary>
        /// Set by the public ParseOutput and read by the recursion to tell which element is the
        /// output root.
        /// </summary>
        private XmlDocument outDoc;
        /// <summary>
        /// Reused across parses: its nodes' collapsed state is read, then the list is cleared and
        /// refilled.
        /// </summary>
        private GraphicNodeList m_GraphicNodes;
        /// <summary>
        /// FormatToolTip splits descriptions on space, newline and tab. Runs of these give empty
        /// words, and each empty word adds an extra space.
        /// </summary>
        private char[] delimiter = new char[] { ' ', '\n', '\t' };
        private const string ROOT_ELEMENT_NAME = "configuration";
        private const string MULTIPLE_ATTR_NAME = "multiple";
        private const string VERSION_ATTR_NAME = "version";
        private const string DEFAULT_ATTR_NAME = "default";
        private const string TYPE_ATTR_NAME = "type";
        private const string URL_ATTR_NAME = "url";
        private const string NAME_ATTR_NAME = "name";
        private const string DESCRIPTION_ATTR_NAME = "description";
        private const string ELEMENT_NAME = "element";
        private const string ATTRIBUTE_NAME = "attribute";
        private const string SYSTEMWEB_ELEM_NAME = "system.web";
        private const bool DISPLAY_ALL = true;
        /// <summary>
        /// Number of word characters FormatToolTip allows on one tooltip line; the joining spaces
        /// are not counted.
        /// </summary>
        private const int TOOLTIP_WIDTH = 50;
        private bool m_AutoCollapse = true;
        /// <summary>
        /// Full paths of the nodes that were expanded before the current parse, so a reparse can
        /// restore them.
        /// </summary>
        private List<string> m_ExpandedNodeList = new List<string>();

        #endregion private variables...

        #region public properties

        [System.ComponentModel.DefaultValue(true)]
        public bool DontInsertDefault
        {
            get
            {
                return m_DontInsertDefault;
            }

            set
            {
                m_DontInsertDefault = value;
            }
        }

        /// <summary>
        /// The setter raises VersionChanged only when the new value differs, so assigning the same
        /// version again does nothing. Nothing is reparsed here; listeners must do that.
        /// </summary>
        public string AspVersion
        {
            get
            {
                return m_AspVersion;
            }

            set
            {
                if (value != m_AspVersion)
                {
                    m_AspVersion = value;
                    OnVersionChanged(EventArgs.Empty);
                }
            }
        }

        #endregion public properites...

        #region events

        public event EventHandler ParseOutputCompleted;

        public event EventHandler ParseOutputBegin;

        public event EventHandler VersionChanged;

        #endregion events...

        #region constructor...

        /// <summary>
        /// Setting XmlResolver to null stops Load from resolving external resources such as DTDs
        /// referenced by the stream.
        /// </summary>
        public Engine(Stream refStream)
        {
            m_ReferenceDocument = new XmlDocument();
            m_ReferenceDocument.XmlResolver = null;
            m_ReferenceDocument.Load(refStream);
        }

        public Engine(XmlDocument reference)
        {
            m_ReferenceDocument = reference;
        }

        /// <summary>
        /// Leaves the reference document null, so SetReferenceDocument must be called before
        /// GetHierarchy, GetReferenceElement, GetAspVersions or ParseOutput.
        /// </summary>
        public Engine()
        {
        }

        #endregion constructor and finalizer...

        #region public methods

        public void SetReferenceDocument(XmlDocument reference)
        {
            m_ReferenceDocument = reference;
        }

        /// <summary>
        /// Keeps an existing document object and reloads it, so callers that hold the same
        /// XmlDocument see the new content.
        /// </summary>
        public void SetReferenceDocument(Stream refStream)
        {
            if (m_ReferenceDocument == null)
            {
                m_ReferenceDocument = new XmlDocument();
            }
            m_ReferenceDocument.XmlResolver = null;
            m_ReferenceDocument.Load(refStream);
        }

        private bool CheckVersion(XmlElement el)
        {
            return NodesUtility.CheckVersion(m_AspVersion, el.GetAttribute(VERSION_ATTR_NAME));
        }

        /// <summary>
        /// The root's version attribute is split on '|': for example "1|2|3" gives three entries. A
        /// missing attribute gives one empty entry.
        /// </summary>
        public string[] GetAspVersions()
        {
            return m_ReferenceDocument.DocumentElement.GetAttribute(VERSION_ATTR_NAME).Split('|');
        }

        /// <summary>
        /// An empty filter means RemoveNotFound never runs, so only the version check and the child
        /// count decide what is shown.
        /// </summary>
        public TreeNode[] GetHierarchy()
        {
            return GetHierarchy(string.Empty, SearchOptions.ElementName);
        }

        #region search capabilities

        private string searchFilter;
        private SearchOptions searchOpt;

        /// <summary>
        /// The filter and options are stored in fields because RemoveNotFound reads them on every
        /// recursive call. A top-level element is returned only if it still has children after
        /// filtering, so one with no child elements is never shown, even with no filter.
        /// </summary>
        public TreeNode[] GetHierarchy(string filter, SearchOptions opt)
        {
            searchFilter = filter;
            searchOpt = opt;

            List<TreeNode> tNodes = new List<TreeNode>();
            XmlElement currentElement;
            string elementName;
            TreeNode treeNode;

            foreach (XmlNode n in m_ReferenceDocument.DocumentElement.ChildNodes)
            {
                if (n.Name == ELEMENT_NAME)
                {
                    currentElement = (XmlElement)n;
                    elementName = currentElement.GetAttribute(NAME_ATTR_NAME);

                    if (CheckVersion(currentElement))
                    {
                        treeNode = ReadElementsToTreeView(n, new TreeNode(elementName));
                        if (treeNode.Text == SYSTEMWEB_ELEM_NAME)
                        {
                            treeNode.Expand();
                        }
                        treeNode.ToolTipText = FormatToolTip(currentElement.GetAttribute(DESCRIPTION_ATTR_NAME));
                        if (filter != string.Empty)
                        {
                            RemoveNotFound(treeNode);
                        }
                        if (treeNode.Nodes.Count > 0)
                        {
                            tNodes.Add(treeNode);
                        }
                    }
                }
            }
            return tNodes.ToArray();
        }

        /// <summary>
        /// Recursively adds one tree node for each "element" child that passes the version check. A
        /// failing element is skipped together with its whole subtree. Returns the same tNode it
        /// was given.
        /// </summary>
        private TreeNode ReadElementsToTreeView(XmlNode xn, TreeNode tNode)
        {
            XmlElement currentElement;
            string elementName;
            TreeNode treeNode;

            foreach (XmlNode n in xn.ChildNodes)
            {
                if (n.Name == ELEMENT_NAME)
                {
                    currentElement = (XmlElement)n;
                    elementName = currentElement.GetAttribute(NAME_ATTR_NAME);

                    if (CheckVersion(currentElement))
                    {
                        treeNode = new TreeNode(elementName);
                        treeNode.ToolTipText = FormatToolTip(currentElement.GetAttribute(DESCRIPTION_ATTR_NAME));
                        tNode.Nodes.Add(treeNode);
                        if (n.HasChildNodes)
                        {
                            ReadElementsToTreeView(n, treeNode);
                        }
                    }
                }
            }
            return tNode;
        }
        /// <summary>
        /// A node stays if its name, its tooltip or one of its reference attributes matches; a
        /// matching node keeps all of its children unfiltered. A node that does not match is
        /// filtered recursively and removed only if no children survive. The node passed in is
        /// never tested itself.
        /// </summary>
        private void RemoveNotFound(TreeNode tNode)
        {
            // walk backwards, so we won't run into any index problems
            for (int i = tNode.Nodes.Count - 1; i >= 0; i--)
            {
                TreeNode tn = tNode.Nodes[i];
                bool ignoreCase = IsFlagSet(searchOpt, SearchOptions.IgnoreCase);

                // we need to check the element name against the search filter
                bool match = (
                    (IsFlagSet(searchOpt, SearchOptions.ElementName)
                        && (ContainsString(tn.Text, searchFilter, ignoreCase)))
                    ||
                    (IsFlagSet(searchOpt, SearchOptions.ElementDescription)
                        && (ContainsString(tn.ToolTipText, searchFilter, ignoreCase)))
                    );

                // ok, we found a matching element; no need to search in attributes anymore...
                bool attrMatch = false;

                // if not, check the attributes for filter matches...
                if (!match && (IsFlagSet(searchOpt, SearchOptions.AttributeName)
                                | IsFlagSet(searchOpt, SearchOptions.AttributeDescription)))
                {
                    // we need to do a recursive search in parent to build up a full path
                    string path = tn.Text;
                    // The tree texts are joined with backslashes into the format
                    // GetReferenceElement expects: node "b" under top-level "a" gives "a\b".
                    for (TreeNode parent = tn.Parent; parent != null; parent = parent.Parent)
                    {
                        path = parent.Text + "\\" + path;
                    }

                    // The lookup runs without a version check, so it takes the first reference
                    // element with that name. A null result leaves attrMatch false.
                    XmlElement currentElement = GetReferenceElement(path);
                    if (currentElement != null)
                    {
                        foreach (XmlNode child in currentElement.ChildNodes)
                        {
                            if (child.Name == ATTRIBUTE_NAME)
                            {
                                // Reusing currentElement does not disturb the loop, because
                                // foreach already holds the ChildNodes collection of the parent
                                // element.
                                currentElement = (XmlElement)child;
                                attrMatch = (
                                    (IsFlagSet(searchOpt, SearchOptions.AttributeName)
                                        && (ContainsString(currentElement.GetAttribute(NAME_ATTR_NAME), searchFilter, ignoreCase)))
                                    ||
                                    (IsFlagSet(searchOpt, SearchOptions.AttributeDescription)
                                        && (ContainsString(currentElement.GetAttribute(DESCRIPTION_ATTR_NAME), searchFilter, ignoreCase)))
                                    );
                                if (attrMatch) break;
                            }
                        }
                    }
                }
                // if we have matched neither an element name or element description, nor an attribute value,
                // we need to remove the element from our overview tree display
                if (!match && !attrMatch)
                {
                    // process the children the child element has, i.e. remove them, too
                    RemoveNotFound(tn);

                    // after processing the child, it might be that the child element contains children matching...
                    // we need to remove the element, too, if it has no children anymore...
                    if (tn.Nodes.Count == 0) tn.Remove();
                }
            }
        }

        /// <summary>
        /// True only when every bit of reference is present in test.
        /// </summary>
        private bool IsFlagSet(SearchOptions test, SearchOptions reference)
        {
            return (test & reference) == reference;
        }

        /// <summary>
        /// Case is ignored by lower-casing both strings. An empty stringToFind matches any text.
        /// </summary>
        private static bool ContainsString(string stringToSearch, string stringToFind, bool ignoreCase)
        {
            if (ignoreCase)
            {
                stringToSearch = stringToSearch.ToLower();
                stringToFind = stringToFind.ToLower();
            }

            return stringToSearch.Contains(stringToFind);
        }

        #endregion

        /// <summary>
        /// Each word is prefixed with a space, so the result starts with a space. An empty
        /// description splits into one empty word and gives " ".
        /// </summary>
        private string FormatToolTip(string description)
        {
            StringBuilder desc = new StringBuilder();

            // split string on every empty character
            string[] words = description.Split(delimiter);

            // append the words; add a new line if width is exeeded
            int width = 0;
            foreach (string s in words)
            {
                // The word that would bring the count to TOOLTIP_WIDTH or more is still appended,
                // then a line break follows it and the count restarts. Example: the count is 45
                // and the next word has 6 letters; 51 is not below 50, so the word ends the line
                // and the count becomes 0.
                if (s.Length + width < TOOLTIP_WIDTH)
                {
                    width += s.Length;
                    desc.Append(" ");
                    desc.Append(s);
                }
                else
                {
                    width = 0;
                    desc.Append(" ");
                    desc.AppendLine(s);
                }
            }
            return desc.ToString();
        }

        /// <summary>
        /// Attributes come from the reference definitions. newlyCreated decides whether defaults
        /// and required values are written into outElem. Each attribute gets a back-link to the
        /// node.
        /// </summary>
        public GraphicNode CreateGraphicNode(XmlElement refElem, XmlElement outElem, int level, bool newlyCreated)
        {
            GraphicNode grn = new GraphicNode(refElem, outElem, level);
            grn.Attributes = CreateAttributeList(refElem, outElem, newlyCreated);
            AssignNodeToAttributes(grn.Attributes, grn);
            // The node is still built when the version does not match, and is only marked, so the
            // user can see which elements the selected version would reject. The reference root
            // lists every version and is never wrong.
            grn.WrongVersion = refElem != m_ReferenceDocument.DocumentElement && !NodesUtility.CheckVersion(m_AspVersion, refElem.GetAttribute(VERSION_ATTR_NAME));
            return grn;
        }

        /// <summary>
        /// With no reference definition, the attributes are exactly the XML attributes already on
        /// outElem, all marked as inserted. WrongVersion is not set.
        /// </summary>
        public GraphicNode CreateGraphicNode(XmlElement outElem, int level)
        {
            GraphicNode grn = new GraphicNode(outElem, level);
            grn.Attributes = CreateAttributeList(outElem);
            AssignNodeToAttributes(grn.Attributes, grn);
            return grn;
        }

        private void AssignNodeToAttributes(AttributeList attrList, GraphicNode grn)
        {
            foreach (Attribute attr in attrList)
            {
                attr.GraphicNode = grn;
            }
        }

        /// <summary>
        /// Every "attribute" definition becomes an Attribute, whatever its version. Output
        /// attributes that have no definition are not listed.
        /// </summary>
        private AttributeList CreateAttributeList(XmlElement refElem, XmlElement outElem, bool newlyCreated)
        {
            AttributeList attrList = new AttributeList();
            XmlElement el;
            Attribute attr;
            string s;

            foreach (XmlNode n in refElem.ChildNodes)
            {
                if (n is XmlElement && n.Name == ATTRIBUTE_NAME)
                {
                    el = (XmlElement)n;
                    attr = new Attribute(el, outElem);
                    attrList.Add(attr);

                    s = el.GetAttribute(NAME_ATTR_NAME);

                    // is necessary...do not perform the version check; always display attribute
                    // this is the case if the attribute has already been added to the output document
                    // but it is not supported in the currently selected version
                    if (outElem.HasAttribute(s))
                    {
                        // Setting this to true for an attribute that already exists does not
                        // rewrite it, so the value already in the output is kept.
                        attr.InsertIntoOutput = true;
                    }
                    else
                        // did not check version first, as the user should be able to modify the version
                        // to see if it would be accepted, similar to elements, where the user can modify
                        // the version as well, to see if an element would be rejected
                        if (NodesUtility.CheckVersion(m_AspVersion, attr.Version))
                        {
                            // InsertIntoOutput is still false at this point, so the default is
                            // only stored. It reaches the output once InsertIntoOutput is set to
                            // true below.
                            attr.Value = attr.Default;

                            // check if we have a newly created element, then check for requierements and fill defaults...
                            if (newlyCreated)
                            {
                                // With m_DontInsertDefault true, only required attributes are
                                // written; with it false, all are. Either way the default set just
                                // above becomes the written value.
                                attr.InsertIntoOutput = m_DontInsertDefault ? attr.Required : true;

                                if (attr.Options.Length > 0 && attr.Required)
                                {
                                    // Required means InsertIntoOutput was just set to true, so the
                                    // Value setter writes the first option into the output and
                                    // replaces the default. For example, options "a|b|c" give "a".
                                    attr.Value = attr.Options.Split('|')[0];
                                }
                            }
                        }
                }
            }
            return attrList;
        }

        private AttributeList CreateAttributeList(XmlElement outElem)
        {
            AttributeList attrList = new AttributeList();
            Attribute attr;

            foreach (System.Xml.XmlAttribute xa in outElem.Attributes)
            {
                attr = new Attribute(xa.Name, outElem);
                attr.InsertIntoOutput = true;
                attrList.Add(attr);
            }
            return attrList;
        }

        public XmlElement GetReferenceElement(string path)
        {
            // GetUpperBound(0) is the last index, so the whole path is resolved. An empty path
            // has no segments and gives the root of the reference document.
            string[] pathArray = (path.Length > 0) ? path.Split('\\') : new string[0];
            return GetReferenceElement(pathArray, pathArray.GetUpperBound(0));
        }

        public XmlElement GetReferenceElement(string[] pathArray)
        {
            // Resolves every segment. An empty array gives an upper bound of -1 and returns the
            // reference root.
            return GetReferenceElement(pathArray, pathArray.GetUpperBound(0));
        }

        /// <summary>
        /// maxPosition can resolve only a prefix: maxPosition 0 resolves just the first segment. It
        /// must not exceed the array's last index, or pathArray[position] throws.
        /// </summary>
        public XmlElement GetReferenceElement(string[] pathArray, int maxPosition)
        {
            return GetReferenceElement(pathArray, maxPosition, false);
        }

        /// <summary>
        /// Same resolution as GetReferenceElement(string), but each segment must also pass the
        /// version check.
        /// </summary>
        public XmlElement GetReferenceElement(string path, bool checkVersion)
        {
            string[] pathArray = (path.Length > 0) ? path.Split('\\') : new string[0];
            return GetReferenceElement(pathArray, pathArray.GetUpperBound(0), checkVersion);
        }

        /// <summary>
        /// Each step takes the first "element" child whose name attribute equals the segment. With
        /// checkVersion, a same-named element of the wrong version is skipped and a later one may
        /// match. Example: ["a","b"] with maxPosition 1 goes root → a → b; a missing segment
        /// returns null at once.
        /// </summary>
        public XmlElement GetReferenceElement(string[] pathArray, int maxPosition, bool checkVersion)
        {
            XmlElement currentReferenceElement = m_ReferenceDocument.DocumentElement;
            XmlElement xe;

            for (int position = 0; position <= maxPosition; position++)
            {
                bool found = false;
                foreach (XmlNode grandChild in currentReferenceElement.ChildNodes)
                {
                    xe = grandChild as XmlElement;
                    if (xe != null && xe.Name == ELEMENT_NAME &&
                        xe.GetAttribute(NAME_ATTR_NAME) == pathArray[position])
                    {
                        if (!checkVersion || CheckVersion(xe))
                        {
                            currentReferenceElement = xe;
                            found = true;
                            break;
                        }
                    }
                }
                if (!found)
                {
                    return null;
                }
            }
            return currentReferenceElement;
        }

        /// <summary>
        /// Stores the document and the previous node list in fields for the recursion, and always
        /// auto-collapses. A null graphicNodes makes a new list; otherwise the same list instance
        /// is cleared, refilled and returned.
        /// </summary>
        public GraphicNodeList ParseOutput(XmlDocument xDoc, GraphicNodeList graphicNodes)
        {
            outDoc = xDoc;
            m_GraphicNodes = graphicNodes;
            return ParseOutput(xDoc, true);
        }

        private GraphicNodeList ParseOutput(XmlDocument xDoc, bool autoCollapse)
        {
            OnParseOutputBegin(EventArgs.Empty);

            m_AutoCollapse = autoCollapse;

            // what happens here, is that we want to catch which nodes are already expanded
            // and then leave it as it is...
            m_ExpandedNodeList.Clear();

            // The expanded paths must be collected before Clear, because the collapsed state lives
            // only on the old nodes.
            if (m_GraphicNodes != null)
            {
                foreach (GraphicNode gn in m_GraphicNodes)
                {
                    if (!gn.Collapsed)
                    {
                        // Contains below matches only if GetFullPath gives the same backslash form
                        // as the path built in the recursion, where the root's path is "".
                        m_ExpandedNodeList.Add(NodesUtility.GetFullPath(gn));
                    }
                }
                m_GraphicNodes.Clear();
            }
            else
            {
                m_GraphicNodes = new GraphicNodeList();
            }

            // Reset so the root gets 0 and every element after it counts up in document order.
            position = 0;
            ParseOutput(outDoc.DocumentElement, "", null);
            // Position was assigned before sorting, so it still records the document order
            // whatever order Sort produces.
            m_GraphicNodes.Sort();

            OnParseOutputCompleted(EventArgs.Empty);

            return m_GraphicNodes;
        }

        private int position = 0;

        /// <summary>
        /// The root's path is "", so it resolves to the reference root, and level counts the path
        /// segments: root 0, child 1, grandchild 2. Paths use the output element names, so under an
        /// element unknown to the reference every descendant also resolves to null and gets the
        /// reference-free node form.
        /// </summary>
        private void ParseOutput(XmlElement xNode, string path, GraphicNode parent)
        {
            // The lookup runs without a version check, so elements of the wrong version still get
            // their reference data and are only flagged WrongVersion.
            XmlElement refElem = GetReferenceElement(path);
            int level = (path.Length > 0) ? path.Split('\\').Length : 0;

            GraphicNode grn = (refElem != null) ? CreateGraphicNode(refElem, xNode, level, false) : CreateGraphicNode(xNode, level);

            if (parent != null)
            {
                grn.ParentGraphicNode = parent;
                parent.ChildGraphicNodes.Add(grn);
            }

            grn.IsRoot = xNode == outDoc.DocumentElement;

            // Nodes start collapsed. If any paths were remembered, only those paths expand. With
            // auto-collapse, levels 0 and 1 are then expanded anyway: on a first parse the root
            // and its children are open and deeper nodes are closed.
            grn.Collapsed = true;
            if (m_ExpandedNodeList.Count > 0)
            {
                grn.Collapsed = !m_ExpandedNodeList.Contains(path);
            }
            if (m_AutoCollapse && grn.Collapsed)
            {
                grn.Collapsed = (level >= 2);
            }
            grn.Position = position;

            m_GraphicNodes.Add(grn);

            XmlElement childElement;
            string childPath;

            foreach (XmlNode childNode in xNode.ChildNodes)
            {
                childElement = childNode as XmlElement;

                if (childElement != null)
                {
                    // Incremented before the recursive call, so positions are numbered in
                    // preorder. Text and comment nodes are not counted.
                    position++;
                    childPath = (path.Length > 0) ? (path + "\\" + childNode.Name) : childNode.Name;
                    ParseOutput(childElement, childPath, grn);
                }
            }
        }

        #endregion public methods...

        #region private methods...

        /// <summary>
        /// Raised synchronously after the node list is sorted, just before ParseOutput returns it.
        /// </summary>
        private void OnParseOutputCompleted(EventArgs e)
        {
            if (ParseOutputCompleted != null)
            {
                ParseOutputCompleted(this, e);
            }
        }

        /// <summary>
        /// Raised before any state is touched, so handlers still see the previous node list.
        /// </summary>
        private void OnParseOutputBegin(EventArgs e)
        {
            if (ParseOutputBegin != null)
            {
                ParseOutputBegin(this, e);
            }
        }

        /// <summary>
        /// Raised only from the AspVersion setter, after the new value is stored.
        /// </summary>
        private void OnVersionChanged(EventArgs e)
        {
            if(VersionChanged != null)
            {
                VersionChanged(this, e);
            }
        }

        #endregion
    }

    /// <summary>
    /// Ties one reference attribute definition to one output element, and writes changes through to
    /// the XML attribute of the same name. An instance built without a reference returns empty
    /// Default, Version, Description and Options, and Required is false.
    /// </summary>
    public class Attribute
    {
        #region private variables...

        private XmlElement m_RefElement;
        private XmlElement m_OutputElement;
        private string m_Value;
        private string m_Name;
        private bool m_InsertIntoOutput;
        private bool m_Required;
        private AttributeType m_Type = AttributeType.String;
        private GraphicNode m_GrNode;

        #endregion

        #region public properties...

        public bool Required
        {
            get
            {
                return m_Required;
            }
        }

        public string Name
        {
            get
            {
                return m_Name;
            }
        }
        public string Default
        {
            get
            {
                if (m_RefElement != null)
                    return m_RefElement.GetAttribute("default");

                return string.Empty;
            }
        }

        /// <summary>
        /// The setter writes to the output only while InsertIntoOutput is true. Otherwise the value
        /// is kept and written later when InsertIntoOutput becomes true.
        /// </summary>
        public string Value
        {
            get
            {
                return m_Value;
            }
            set
            {
                m_Value = value;
                if (m_InsertIntoOutput) m_OutputElement.SetAttribute(Name, value);
            }
        }

        public string Version
        {
            get
            {
                if (m_RefElement != null)
                    return m_RefElement.GetAttribute("version");

                return string.Empty;
            }
        }

        public string Description
        {
            get
            {
                if (m_RefElement != null)
                    return m_RefElement.GetAttribute("description");

                return string.Empty;
            }
        }

        public AttributeType Type
        {
            get
            {
                return m_Type;
            }
        }

        /// <summary>
        /// Keeps the output in step with the flag: setting it false removes an existing attribute,
        /// and setting it true adds a missing one with the stored value, or "" when that is null.
        /// An attribute already present is never overwritten here.
        /// </summary>
        public bool InsertIntoOutput
        {
            get
            {
                return m_InsertIntoOutput;
            }
            set
            {
                m_InsertIntoOutput = value;
                // remove or add the attribute if necessary
                if ((m_OutputElement.HasAttribute(m_Name) && !m_InsertIntoOutput))
                {
                    m_OutputElement.RemoveAttribute(m_Name);
                }
                else
                    if (!m_OutputElement.HasAttribute(m_Name) && m_InsertIntoOutput)
                    {
                        m_OutputElement.SetAttribute(m_Name, m_Value ?? string.Empty);
                    }
            }
        }

        /// <summary>
        /// A pipe-separated list; Engine uses the first entry as the value of a required attribute
        /// on a newly created element.
        /// </summary>
        public string Options
        {
            get
            {
                if (m_RefElement != null)
                    return m_RefElement.GetAttribute("options");

                return string.Empty;
            }
        }

        public GraphicNode GraphicNode
        {
            get
            {
                return m_GrNode;
            }

            set
            {
                m_GrNode = value;
            }
        }

        #endregion public properties...

        /// <summary>
        /// A null Value means the attribute is absent from the output. The type is matched
        /// case-insensitively, and a missing or unknown type gives String. Required is true only
        /// for the exact text "true", so "True" counts as not required.
        /// </summary>
        public Attribute(XmlElement refElem, XmlElement outElem)
        {
            m_RefElement = refElem;
            m_OutputElement = outElem;
            m_Name = m_RefElement.GetAttribute("name");
            m_Value = (m_OutputElement.HasAttribute(m_Name)) ? m_OutputElement.GetAttribute(m_Name) : null;

            switch (refElem.GetAttribute("type").ToLower())
            {
                case "int":
                    m_Type = AttributeType.Int;
                    break;
                case "timespan":
                    m_Type = AttributeType.TimeSpan;
                    break;
                case "hash":
                    m_Type = AttributeType.Hash;
                    break;
                default:
                    m_Type = AttributeType.String;
                    break;
            }

            m_Required = m_RefElement.GetAttribute("required") == "true";
        }

        /// <summary>
        /// No reference definition is kept. InsertIntoOutput stays false until the caller sets it,
        /// as CreateAttributeList(outElem) does.
        /// </summary>
        public Attribute(string name, XmlElement outElem)
        {
            m_Type = AttributeType.String;
            m_Name = name;
            m_OutputElement = outElem;
            m_Value = (m_OutputElement.HasAttribute(m_Name)) ? m_OutputElement.GetAttribute(m_Name) : null;
        }
    }
}
