/*
 * Describes one markup tag cut from editor text, holding the raw tag string and its start and end
 * index in that text. The constructor classifies the tag by a few fixed characters (comment,
 * closing, self-closed, processing instruction, CDATA, otherwise opening). It then reads the name
 * up to the first whitespace, '>' or '/'. Attribute names and positioned attributes come from
 * parsing the tag string alone with XmlTextReader, and the positioned list is built lazily on
 * first access. Tags compare by start index, so a sorted list follows text order.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Schema;
using System.Collections.Generic;

namespace SelraRio.IntelliSense
{
    public class Tag : IComparable<Tag>
    {
        /// <summary>
        /// Regexpattern to match XML attributes and their values.
        /// </summary>
        private const string ATTR_REGEX = "\\s+ (?:[\\w.-]+:)? [a-zA-Z_][\\w.-]*\\s*=\\s*((\"|')(?<attrvalue>(?:[^<](?<!\\k<q>))*)\\k<q>)*";

        /// <summary>
        /// The tag exactly as given, from '&lt;' to '&gt;'. Every flag, the name and the attributes
        /// are derived from this string alone.
        /// </summary>
        private string m_TagContent;
        private string m_TagName;
        private int m_TagStartIndex;
        private int m_TagEndIndex;
        private bool m_IsClosing;
        private bool m_IsClosed;
        private bool m_IsComment;
        private bool m_IsXmlInstruction;
        private bool m_IsOpening;
        private bool m_IsCdata = false;
        private AttributeCollection m_Attributes;

        /// <summary>
        /// Built on the first read. If parsing fails the collection stays empty (or partly filled)
        /// and is not rebuilt later.
        /// </summary>
        public AttributeCollection Attributes
        {
            get
            {
                if (m_Attributes == null)
                {
                    CreateAttributes();
                }
                return m_Attributes;
            }
        }

        /// <summary>
        /// returns true, if the tag is used to enclose CDATA
        /// </summary>
        public bool IsCdata
        {
            get { return m_IsCdata; }
            set { m_IsCdata = value; }
        }
        /// <summary>
        /// returns true, if the tag is a closing tag
        /// </summary>
        public bool IsClosing
        {
            get
            {
                return this.m_IsClosing;
            }
        }

        /// <summary>
        /// returns true, if the tag is closed
        /// </summary>
        public bool IsClosed
        {
            get
            {
                return this.m_IsClosed;
            }
        }

        /// <summary>
        /// returns true, if the tag is an openening tag
        /// </summary>
        public bool IsOpening
        {
            get
            {
                return this.m_IsOpening;
            }
        }
        /// <summary>
        /// returns true if the tag is a xml instruction
        /// </summary>
        public bool IsXmlInstruction
        {
            get
            {
                return this.m_IsXmlInstruction;
            }
        }
        /// <summary>
        /// returns true, if the tag is a commment
        /// </summary>
        public bool IsComment
        {
            get
            {
                return this.m_IsComment;
            }
        }

        /// <summary>
        /// returns the tag name
        /// </summary>
        public string TagName
        {
            get
            {
                return m_TagName;
            }
        }

        /// <summary>
        /// returns the whole tag
        /// </summary>
        public string TagContent
        {
            get
            {
                return this.m_TagContent;
            }
        }

        /// <summary>
        /// Returns the index of the left angle of the tags name
        /// </summary>
        public int TagStartIndex
        {
            get
            {
                return this.m_TagStartIndex;
            }
        }

        /// <summary>
        /// Returns the index of the right angle of the tags name
        /// </summary>
        public int TagEndIndex
        {
            get
            {
                return this.m_TagEndIndex;
            }
        }

        private string m_Path = "";
        /// <summary>
        /// A free string set by callers. It is empty by default and never derived here.
        /// </summary>
        public string Path
        {
            get {
                return this.m_Path; 
            }
            set
            {
                this.m_Path = value;
            }
        }

        /// <summary>
        /// Returns the attribute names in document order. It returns null, never an empty array,
        /// both when there are no attributes and when the tag string cannot be read.
        /// </summary>
        public string[] GetAttributeNames()
        {
            try
            {
                // A lone start tag such as "<a x='1'>" reads successfully, because the reader
                // stops at the first node. A lone closing tag such as "</a>" throws and so yields
                // null.
                XmlTextReader xtr = new XmlTextReader(new StringReader(m_TagContent));
                // A null resolver stops the reader from fetching any external resource while it
                // parses the fragment.
                xtr.XmlResolver = null;
                List<string> colls = new List<string>();
                xtr.Read();
                if (xtr.HasAttributes)
                {
                    xtr.MoveToFirstAttribute();
                    colls.Add(xtr.Name);
                    while (xtr.MoveToNextAttribute())
                    {
                        colls.Add(xtr.Name);
                    }
                    return colls.ToArray();
                }
            }
            catch
            {

            }
            return null;
        }

        public Tag(string tagContent, int start, int end)
            : base()
        {
            // create status variables
            this.m_TagContent = tagContent;
            // The indexes are stored exactly as given. Nothing here checks them against the
            // content length.
            this.m_TagStartIndex = start;
            this.m_TagEndIndex = end;
            // Below 3 characters only the content and indexes are kept. Every flag stays false and
            // TagName stays null.
            if (tagContent.Length < 3)
            {
                return;
            }
            // created tag, therefor get some informaiton. this is neccassary
            // to distuingish closing tags from opening ones
            this.m_IsComment = tagContent.StartsWith("<!--");
            // "</a>" sets IsClosing. "<a/>" has '/' second to last and sets IsClosed.
            this.m_IsClosing = tagContent[1] == '/';
            this.m_IsClosed = tagContent[tagContent.Length - 2] == '/';
            // "<?xml version='1.0'?>" sets IsXmlInstruction.
            this.m_IsXmlInstruction = tagContent[1] == '?';
            this.m_IsCdata = tagContent.StartsWith("<![CDATA[") && tagContent.EndsWith("]]>");
            // Opening only when no other test matched, for example "<a b='1'>". "<!DOCTYPE x>"
            // matches none of them, so it also counts as opening, with the name "!DOCTYPE".
            this.m_IsOpening = !m_IsClosing && !m_IsClosed && !m_IsComment && !m_IsXmlInstruction && !m_IsCdata;

            // the tag content contains all, but we need the tag name
            StringBuilder tagName = new StringBuilder();
            // go thorugh the tag to find begin of name
            for (int i = (this.m_IsClosing || this.m_IsXmlInstruction )? 2: 1; i < tagContent.Length; i ++)
            {
                // The scan starts at index 2 for closing tags and instructions, to skip "</" or
                // "<?". So "</item>" gives "item", "<?xml ...?>" gives "xml" and "<a/>" gives "a".
                char c = tagContent[i];
                // we have found the end, return the name
                if (char.IsWhiteSpace(c) || c == '>' || c == '/')
                    break;

                // just build the name
                tagName.Append(c);
            }
            this.m_TagName = tagName.ToString();
        }

        #region IComparable<Tag> Members
        /// <summary>
        /// The argument must be non-null. Two tags at the same start index compare equal.
        /// </summary>
        public int CompareTo(Tag tag)
        {
            return this.TagStartIndex.CompareTo(tag.TagStartIndex);
        }
        #endregion

        /// <summary>
        /// Replaces any earlier collection before parsing. An exception keeps whatever attributes
        /// were added before it.
        /// </summary>
        private void CreateAttributes()
        {
            this.m_Attributes = new AttributeCollection();
            try
            {
                XmlTextReader xtr = new XmlTextReader(new StringReader(m_TagContent));
                xtr.XmlResolver = null;
                xtr.Read();
                if (xtr.HasAttributes)
                {
                    xtr.MoveToFirstAttribute();
                    // Finds the first name="value" in the tag string, then falls back to single
                    // quotes. The index is relative to TagContent, not to the document; for
                    // example, "<a id=\"x\">" gives 3. It is -1 when the raw text differs from the
                    // decoded value, as with &amp; or spaces around '='.
                    int pos = m_TagContent.IndexOf(xtr.Name + "=\"" + xtr.Value + "\"");
                    if (pos == -1)
                        pos = m_TagContent.IndexOf(xtr.Name + "='" + xtr.Value + "'");
                    m_Attributes.Add(new Attribute( xtr.Name, xtr.Value, pos));
                    while (xtr.MoveToNextAttribute())
                    {
                        pos = m_TagContent.IndexOf(xtr.Name + "=\"" + xtr.Value + "\"");
                        if (pos == -1)
                            pos = m_TagContent.IndexOf(xtr.Name + "='" + xtr.Value + "'");
                        m_Attributes.Add(new Attribute(xtr.Name, xtr.Value, pos));
                    }
                }
            }
            catch {

            }
        }

        /// <summary>
        /// A list in insertion order. Duplicate names are allowed, and the name indexer returns the
        /// first match.
        /// </summary>
        public class AttributeCollection : IEnumerable<Attribute>
        {
            private List<Attribute> attrList = new List<Attribute>();
            public void Add(Attribute attr)
            {
                attrList.Add(attr);
            }
            public void Remove(Attribute attr)
            {
                attrList.Remove(attr);
            }
            public void Clear()
            {
                attrList.Clear();
            }
            public void RemoveAt(int index)
            {
                attrList.RemoveAt(index);
            }

            /// <summary>
            /// Linear and case-sensitive. It returns null when no attribute has the name.
            /// </summary>
            public Attribute this[string s]
            {
                get
                {
                    foreach (Attribute attr in attrList)
                    {
                        if (attr.Name == s)
                            return attr;
                    }
                    return null;
                }
            }
            /// <summary>
            /// Throws ArgumentOutOfRangeException for an index outside the list.
            /// </summary>
            public Attribute this[int i]
            {
                get
                {
                    return this.attrList[i];
                }
            }
            public Attribute[] ToArray()
            {
                return attrList.ToArray();
            }
            #region IEnumerable<Attribute> Members

            /// <summary>
            /// Yields from the live list, so adding or removing during enumeration throws.
            /// </summary>
            public IEnumerator<Attribute> GetEnumerator()
            {
                foreach (Attribute attr in attrList)
                {
                    yield return attr;
                }
            }

            #endregion
            #region IEnumerable Members

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return this.GetEnumerator();
            }

            #endregion
        }

        /// <summary>
        /// Immutable once created. StartIndex counts from the start of TagContent and is -1 when
        /// the text was not found.
        /// </summary>
        public class Attribute
        {
            public readonly string Value;
            public readonly string Name;
            public readonly int StartIndex;
            
            public Attribute(string name, string value, int start)
            {
                this.Value = value;
                this.Name = name;
                this.StartIndex = start;
            }
        }
    }
}
