using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Fireball.Windows.Forms;
using System.Xml;
using Fireball.Syntax;

namespace SelraRio.IntelliSense
{
    /// <summary>
    /// Intellisense class.
    /// </summary>
    public class IntelliSense
    {
        private const string ROOT_ELEMENT = "configuration";

        private IntelliForm m_IForm;
        private PopupWindowHelper m_PopupHelper;
        CodeEditorControl m_CodeEditor;
        private Size m_DefaultSize;
        private bool m_ShowInsertedAttributes;
        private Engine m_Engine;


        #region Public methods and properties

        public bool ShowInsertedAttributes
        {
            get { return m_ShowInsertedAttributes; }
            set { m_ShowInsertedAttributes = value; }
        }

        public Size DefaultSize
        {
            get { return m_DefaultSize; }
            set { m_DefaultSize = value; }
        }

        public IntelliItem SelectedItem
        {
            get { return m_IForm.SelectedItem; }
        }

        #endregion

        #region Events

        public event EventHandler IntelliSenseShown;

        public event EventHandler IntelliSenseCancelled;

        public event EventHandler IntelliSenseAccepted;

        public event KeyPressEventHandler KeyPress;

        protected virtual void OnIntelliSenseCancelled(EventArgs e)
        {
            if (IntelliSenseCancelled != null)
                IntelliSenseCancelled(this, e);
        }

        protected virtual void OnIntelliSenseAccepted(EventArgs e)
        {
            if (IntelliSenseAccepted != null)
                IntelliSenseAccepted(this, e);
        }

        protected virtual void OnKeyPress(KeyPressEventArgs e)
        {
            if (KeyPress != null)
                KeyPress(this, e);
        }

        protected virtual void OnIntelliSenseShown(EventArgs e)
        {
            if (IntelliSenseShown != null)
                IntelliSenseShown(this, e);
        }

        #endregion

        Stack<Tag> m_ClosingTags = new Stack<Tag>();
        List<IntelliItem> iItemList = new List<IntelliItem>();

        public IntelliSense(Engine engine)
        {
            m_Engine = engine;
        }

        public void ShowISense(Form parentForm, CodeEditorControl editor, Point coordinates)
        {
            ShowISense(parentForm, editor, coordinates, "");
        }

        public void ShowISense(Form parentForm, CodeEditorControl editor, Point coordinates, string selectFilter)
        {
            m_PopupHelper = new PopupWindowHelper();
            m_PopupHelper.AssignHandle(parentForm.Handle);

            m_CodeEditor = editor;

            // Intellisense should not appear within comments, CDATA
            // sections and processing instructions.
            int pos = GetPosition();

            if (editor.Document.Text.Length == 0)
                return;

            string leftText = FindSurroundingText(pos);

            // To bash the case where there's a parallel tag of the same
            // level and intellisense still shows up.
            if (leftText.Length > 0 && leftText != FindLeftText())
                return;

            Tag[] tags = FindTags();

            if (tags.Length == 0)
                return;
            
            Tag lastTag = tags[0];

            if (lastTag.IsComment || lastTag.IsCdata)
                return;

            string path = CreatePath(tags);

            // Find corresponding XML element (the one that represents 
            // this tag).
            XmlElement xmlElement = m_Engine.GetReferenceElement(path, true);

            // If the xmlElement is null, then the Tag cannot be recognized.
            if (xmlElement == null)
                return;

            iItemList.Clear();

            try
            {
                // We have the element, so let's check its type.
                if ((lastTag.IsOpening || lastTag.IsClosed)
                    && PositionInsideTag(lastTag))
                {
                    string[] attributeNames = lastTag.GetAttributeNames();                    

                    // The caret sits between a pair of identical quotes, as in name="|", so the
                    // choices offered are values of that attribute. The attribute name is read
                    // just before the '=' sign. Example: with caret index 10 in x="" the '=' is at
                    // index 8, and the name is read ending at index 7. A caret at the end of the
                    // text has no character after it, so it is not between quotes.
                    if (pos < m_CodeEditor.Document.Text.Length
                        && (m_CodeEditor.Document.Text[pos-1] == m_CodeEditor.Document.Text[pos])
                        && (m_CodeEditor.Document.Text[pos-1] == '\'' || m_CodeEditor.Document.Text[pos-1] == '\"'))
                    {                    
                        if (m_CodeEditor.Document.Text[pos-2] != '=')
                            return;

                        string atName = FindSurroundingText(pos-3);

                        // Add values of the attribute to the list.
                        foreach (XmlNode node in xmlElement.ChildNodes)
                        {
                            if (node.Name == "attribute")
                            {
                                XmlElement attributeElement = node as XmlElement;
                                if (attributeElement != null && attributeElement.GetAttribute("name") == atName
                                    && NodesUtility.CheckVersion(m_Engine.AspVersion, attributeElement.GetAttribute("version")))
                                {
                                    // Options are separated by '|'. Empty entries are skipped, so
                                    // a leading "|" does nothing more than allow an empty default.
                                    string[] atValues = attributeElement.GetAttribute("options").Split('|');

                                    foreach (string atValue in atValues)
                                        if (atValue.Length > 0) // Escape the initial value "".
                                            iItemList.Add(new IntelliItem(atValue, "", ItemType.AtrributeValue));

                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
                        // It must be an attribute. Now, show the attribute options.
                        foreach (XmlNode node in xmlElement.ChildNodes)
                        {
                            if (node.Name == "attribute")
                            {
                                XmlElement attributeElement = node as XmlElement;

                                if (attributeElement != null)
                                {
                                    // Names already written in the tag are left out unless
                                    // ShowInsertedAttributes is set.
                                    if (m_ShowInsertedAttributes || attributeNames == null || Array.IndexOf(attributeNames, attributeElement.GetAttribute("name")) == -1)
                                        if (NodesUtility.CheckVersion(m_Engine.AspVersion, attributeElement.GetAttribute("version")))
                                        iItemList.Add(new IntelliItem(attributeElement.GetAttribute("name"),
                                            attributeElement.GetAttribute("description"), ItemType.Attribute));
                                }
                            }
                        }
                    }
                }
                else
                {
                    // It must be either an element that has been closed (in this case we have
                    // to test children for 'element' type nodes) or an element that needs to
                    // be closed (e.g. IntelliSense will be displayed between two elements.
                    foreach (XmlNode node in xmlElement.ChildNodes)
                    {
                        if (node.Name == "element")
                        {
                            XmlElement childElement = node as XmlElement;
                            if (childElement != null)
                            {
                                if (NodesUtility.CheckVersion(m_Engine.AspVersion, childElement.GetAttribute("version")))
                                {
                                    bool hasChildElements = false, hasAttributes = false;

                                    // We have to find out whether this element has any child datatypes
                                    // of 'element'.
                                    foreach (XmlNode childNode in childElement.ChildNodes)
                                        if (childNode.Name == "element")
                                            hasChildElements = true;
                                        else if (childNode.Name == "attribute")
                                            hasAttributes = true;

                                    if (hasChildElements)
                                    {
                                        if (hasAttributes)
                                            iItemList.Add(new IntelliItem(childElement.GetAttribute("name"),
                                                childElement.GetAttribute("description"), ItemType.ElementWithAttrib));
                                        else
                                            iItemList.Add(new IntelliItem(childElement.GetAttribute("name"),
                                                childElement.GetAttribute("description"), ItemType.Element));
                                    }
                                    else
                                        iItemList.Add(new IntelliItem(childElement.GetAttribute("name"), 
                                            childElement.GetAttribute("description"), ItemType.ElementClosed));
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                return;
            }

            if (iItemList.Count == 0)
                return;
            
            // Now, create and show IntelliForm.
            {
                IntelliItem[] iItems = iItemList.ToArray();
                m_IForm = new IntelliForm(iItems);
                m_IForm.Location = coordinates;
                m_IForm.IntelliAccept += new EventHandler(m_IForm_IntelliAccept);
                m_IForm.IntelliCancel += new EventHandler(m_IForm_IntelliCancel);
                m_IForm.KeyPress += new KeyPressEventHandler(m_IForm_KeyPress);

                m_PopupHelper.ShowPopup(parentForm, m_IForm, coordinates);

                // An explicit filter takes precedence over the word already typed at the caret.
                if (selectFilter.Length > 0)
                    m_IForm.SelectItemByFilter(selectFilter);
                else if (leftText.Length > 0)
                    m_IForm.SelectItemByFilter(leftText);

                OnIntelliSenseShown(EventArgs.Empty);
            }
        }
        
        /// <summary>
        /// A printable character is inserted at the caret and the caret moves right. Any control
        /// character is handled as a backspace: one character to the left of the caret is deleted,
        /// and if it was a space the popup closes.
        /// </summary>
        void m_IForm_KeyPress(object sender, KeyPressEventArgs e)
        {
            OnKeyPress(e);

            if (!Char.IsControl(e.KeyChar))
            {
                string insertString = e.KeyChar.ToString();

                m_CodeEditor.Document.InsertText(insertString, m_CodeEditor.Caret.Position.X, m_CodeEditor.Caret.Position.Y, true);
                m_CodeEditor.Caret.MoveRight(false);
            }
            else
            {
                // We've got a backspace char
                m_CodeEditor.Caret.MoveLeft(true);

                if (m_CodeEditor.Selection.Text == " ")
                    m_PopupHelper.ClosePopup();

                m_CodeEditor.Selection.DeleteSelection();
            }

            string filter = FindSurroundingText();
            m_IForm.SelectItemByFilter(filter);
        }

        private IntelliItem[] FilterItems(IntelliItem[] items, string filter)
        {
            List<IntelliItem> matchingArray = new List<IntelliItem>();

            // The loop runs backwards, so matches come out in reverse order. Items whose name
            // equals the filter exactly are always removed. Item types other than attributes,
            // values and open elements are kept whatever the filter is.
            for (int i = items.Length - 1; i >= 0; i--)
            {
                IntelliItem item = items[i];

                // Attributes, attribute values and elements are a match only
                // if their name contains the filter.
                if ((item.Type != ItemType.AtrributeValue &&
                    item.Type != ItemType.Attribute &&
                    item.Type != ItemType.Element) || item.Name.Contains(filter))
                {
                    // If items coincides completely with the filter, then
                    // it should be deleted (this allows easy insertion of
                    // attributes when the attribute tests positive).
                    if (item.Name != filter)
                        matchingArray.Add(item);
                }
            }

            return matchingArray.ToArray();
        }

        /// <summary>
        /// Tests whether position is inside tag's bounds.
        /// </summary>
        /// <param name="t"></param>
        /// <returns></returns>
        private bool PositionInsideTag(Tag t)
        {
            int pos = GetPosition();
            // The start bound is exclusive and the end bound is inclusive, so a caret placed just
            // before '<' counts as outside the tag, while one on the closing '>' counts as inside.
            return pos <= t.TagEndIndex && pos > t.TagStartIndex;
        }

        /// <summary>
        /// Creates path to walk elements ("element1/element2/element3") from the
        /// tags given.
        /// </summary>
        /// <param name="tags"></param>
        /// <returns></returns>
        private string CreatePath(Tag[] tags)
        {
            System.Text.StringBuilder path = new System.Text.StringBuilder();

            // Tags are reverse-added and indexed!!!
            for (int i = tags.Length - 1; i >= 0; i--)
            {
                Tag t = tags[i];

                // Hack to deal with situation when the first element
                // is named the same as schema root element.
                if (i == (tags.Length - 1) && t.TagName == ROOT_ELEMENT)
                    continue;

                path.Append(t.TagName);

                if (i > 0)
                    path.Append("\\");
            }

            return path.ToString();
        }

        private Tag[] FindTags()
        {
            m_ClosingTags.Clear();

            List<Tag> tags = new List<Tag>();

            int initialPos = GetPosition();

            int pos = initialPos;

            while (pos > 0)
            {
                // First, find a tag.
                Tag t = FindTag(pos);

                if (t == null)
                    break;

                // We'll have to test the tag for whether 
                // its a comment or not. If so, we don't
                // display IntelliSense and so we don't
                // care about the rest of the tags.
                // Also if we're inside bounds of a parent tag
                // for a closing one, we don't care about it.
                if (t.IsComment)
                {
                    // A comment hides every tag it contains, so closing tags and collected tags
                    // that start inside its bounds are dropped before the comment itself is added.
                    while (m_ClosingTags.Count > 0 && m_ClosingTags.Peek().TagStartIndex < t.TagEndIndex)
                        m_ClosingTags.Pop();

                    while (tags.Count > 0 && tags[tags.Count - 1].TagStartIndex < t.TagEndIndex)
                        tags.RemoveAt(tags.Count - 1);

                    // Only a comment around the caret is added: with the tags it held dropped,
                    // it is tags[0], and ShowISense shows nothing. One before the caret is skipped.
                    if (t.TagEndIndex > initialPos)
                        tags.Add(t);
                }
                else if (t.IsClosed)
                {
                    // When a <xxx/> is encountered, if the right bound of
                    // the tag is after that position that is tested, the
                    // tag is added to the stack, because it will be impossible
                    // to catch.
                    if (t.TagEndIndex > initialPos)
                        tags.Add(t);
                }
                else if (t.IsClosing)
                {
                    // Push closing tag onto the stack, it will be needed
                    // if we have something like this:
                    // <item>sometext<cool></cool></item>.
                    m_ClosingTags.Push(t);
                }
                else
                    // If not... we don't need the processing instructions.
                    // First, we test the stack for the occurences of the
                    // tag name. In case of occurence, it's the closing tag
                    // of the tag we're now reading so we just remove the
                    // pair from the stack.
                    if (!t.IsXmlInstruction)
                    {
                        // Only the innermost unmatched closing tag is compared against. An open
                        // tag with a different name counts as still open, even when a matching
                        // close sits deeper in the stack.
                        if (m_ClosingTags.Count > 0 && m_ClosingTags.Peek().TagName == t.TagName)
                            m_ClosingTags.Pop();
                        else
                            // OK, we've got an open tag with closing tag missing.
                            // Add it to collection.
                            tags.Add(t);
                    }

                // The walk moves left from the start of each tag, so tags are collected from
                // innermost to outermost and CreatePath has to read them in reverse.
                pos = t.TagStartIndex - 1;
            }

            return tags.ToArray();
        }

        /// <summary>
        /// Finds the nearest tag at or before the given position.
        /// </summary>
        /// <param name="position"></param>
        /// <returns></returns>
        private Tag FindTag(int position)
        {
            // Finds the nearest '<' at or before the position. For a non-comment tag, the tag ends
            // at the next '>' or '<'. For a comment, it ends at the character after "-->". If
            // neither is found, the tag runs to the end of the text. Returns null when no '<' is
            // found.
            int pos = position; // We'll need the initial positon for tests.
            int i;

            string doc = m_CodeEditor.Document.Text;
            // Clamping keeps the indexer in range when the caret sits at the very end of the
            // document.
            if (pos >= doc.Length)
                pos = doc.Length - 1;

            // If caret is positioned right before an opening bracket, step
            // back: that tag lies after the caret.
            if (pos > 0 && doc[pos] == '<')
                pos--;

            while(pos >= 0)
            {
                if (doc[pos] == '<')                    
                {
                    bool isComment;

                    // Test for comment opening tag.
                    if (pos < doc.Length - 4 && doc.Substring(pos, 4) == "<!--")
                        isComment = true;
                    else
                        isComment = false;

                    for (i = pos + 1; i < doc.Length; i++)
                    {
                        if (isComment)
                        {
                            // Test for comment closing tag.
                            if (i < doc.Length - 3 && doc.Substring(i, 3) == "-->")
                                return new Tag(doc.Substring(pos, i+3-pos+1), pos, i+3);
                        }
                        else
                        {
                            char c = doc[i];
                            if (c == '>' || c == '<')
                                return new Tag(doc.Substring(pos, i-pos+1), pos, i);
                        }
                    }

                    return new Tag(doc.Substring(pos, i-pos), pos, i);
                }

                pos--;
            }

            return null;
        }

        private int GetPosition()
        {
            return m_CodeEditor.Document.PointToIntPos(m_CodeEditor.Caret.Position);
        }

        private void RemoveSurroundingText()
        {
            int pos = GetPosition();
            int leftPos = pos - 1;

            string doc = m_CodeEditor.Document.Text;

            while (leftPos >= 0)
            {
                char c = doc[leftPos];
                // Unlike FindSurroundingText, this left scan does not stop at '<', so any '<'
                // before the word is deleted along with it.
                if (c == ' ' || c == '\t' || c == '>' || c == '=' || c == '\'' || c == '"' ||
                    c == '\r' || c == '\n' || c == '/')
                {
                    leftPos++;
                    break;
                }

                leftPos--;
            }

            int rightPos = pos;

            while (rightPos < doc.Length)
            {
                char c = doc[rightPos];

                if (c == ' ' || c == '\t' || c == '<' || c == '>' ||
                    c == '=' || c == '\'' || c == '"' ||
                    c == '\r' || c == '\n' || c == '/')
                {
                    break;
                }

                rightPos++;
            }

            m_CodeEditor.Selection.SelStart = leftPos;
            m_CodeEditor.Selection.SelEnd = rightPos;
            m_CodeEditor.Selection.DeleteSelection();
        }

        private string FindSurroundingText()
        {
            int pos = GetPosition();
            return FindSurroundingText(pos);
        }

        private string FindSurroundingText(int pos)
        {
            System.Text.StringBuilder leftString = new System.Text.StringBuilder();
            System.Text.StringBuilder rightString = new System.Text.StringBuilder();

            int leftPos = pos - 1;

            string doc = m_CodeEditor.Document.Text;

            while (leftPos >= 0)
            {
                char c = doc[leftPos];
                if (c == ' ' || c == '\t' || c == '>' || c == '=' || c == '\'' || c == '"' ||
                    c == '\r' || c == '\n' || c == '<' || c == '/')
                {
                    break;
                }

                leftString.Insert(0, c);
                leftPos--;
            }

            int rightPos = pos;

            while (rightPos < doc.Length)
            {
                char c = doc[rightPos];


                if (c == ' ' || c == '\t' || c == '<' || c == '>' ||
                    c == '=' || c == '\'' || c == '"' ||
                    c == '\r' || c == '\n' || c == '/')
                {
                    break;
                }

                rightString.Append(c);
                rightPos++;
            }

            return leftString.ToString() + rightString.ToString();
        }
        

        private string FindLeftText()
        {
            System.Text.StringBuilder leftString = new System.Text.StringBuilder();

            int currPos = GetPosition() - 1;

            while (currPos >= 0)
            {
                char c = m_CodeEditor.Document.Text[currPos];
                if (c == ' ' || c == '\t' || c == '>' || c == '=' || c == '\'' ||
                    c == '"' || c == '\r' || c == '\n' || c == '<')
                {
                    break;
                }

                leftString.Insert(0, c);
                currPos--;
            }

            return leftString.ToString();
        }


        void m_IForm_IntelliCancel(object sender, EventArgs e)
        {
            m_PopupHelper.ClosePopup();
            OnIntelliSenseCancelled(EventArgs.Empty);
        }

        void m_IForm_IntelliAccept(object sender, EventArgs e)
        {
            RemoveSurroundingText();

            string insertText = "";
            int offset = 0;

            // The offset is measured from the caret column after the text is inserted. Example:
            // for "<a></a>" (length 7), offset 3 places the caret between the two tags. For
            // width="" (length 8), offset 7 places it inside the quotes.
            switch (m_IForm.SelectedItem.Type)
            {
                case ItemType.Attribute:
                    insertText = String.Format("{0}=\"\"",m_IForm.SelectedItem.Name);
                    offset = insertText.Length - 1;
                    break;
                case ItemType.AtrributeValue:
                    insertText = m_IForm.SelectedItem.Name;
                    offset = insertText.Length;
                    break;
                case ItemType.Element:
                    insertText = String.Format("<{0}></{0}>", m_IForm.SelectedItem.Name);
                    offset = insertText.Length/2;
                    break;
                case ItemType.ElementClosed:
                    insertText = String.Format("<{0} />", m_IForm.SelectedItem.Name);
                    offset = insertText.Length -2;
                    break;
                case ItemType.ElementWithAttrib:
                    insertText = String.Format("<{0} ></{0}>",m_IForm.SelectedItem.Name);
                    offset = insertText.Length / 2 -1;
                    break;
                case ItemType.Comment:
                    insertText = "<!-- -->";
                    offset = insertText.Length - 3;
                    break;
                case ItemType.CDataSection:
                    insertText = "<![CDATA[]]>";
                    offset = insertText.Length - 3;
                    break;
                case ItemType.XmlInstruction:
                    insertText = "<??>";
                    offset = insertText.Length - 2;
                    break;
            }

            m_CodeEditor.Document.InsertText(insertText,
                                      m_CodeEditor.Caret.Position.X,
                                      m_CodeEditor.Caret.Position.Y, true);

            // Only the column moves. The inserted text contains no line breaks.
            m_CodeEditor.Caret.SetPos(new TextPoint(m_CodeEditor.Caret.Position.X + offset,
                                m_CodeEditor.Caret.Position.Y));
            m_PopupHelper.ClosePopup();
            OnIntelliSenseAccepted(EventArgs.Empty);
        }
    }
}
