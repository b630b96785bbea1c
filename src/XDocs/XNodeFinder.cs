namespace SelraRio.XDocs
{
    public static class XNodeFinder
    {
        /// <summary>
        /// Find XNodes in a document. Full Support 
        /// 
        /// Comments, Instructions, CDATA sections, 
        /// Empty Tags, Tags with unclsed attributes,  unclosed tags etc.
        /// 
        /// If the document is not well formatted, then the 
        /// collection will not support the changes made to the document.
        /// Although it will not throw 
        /// any exceptions or errors
        /// 
        /// </summary>
        /// <param name="xmlDocument"></param>
        /// <returns></returns>
        public static XNodeCollection FindNodes(string xmlDocument)
        {
            XNodeCollection nodes = new XNodeCollection();

            if (xmlDocument == null || xmlDocument.Length == 0)
            {
                return null;
            }

            // Scans the whole document; when no node starts at a position it advances one
            // character so the loop always ends.
            int start = 0;
             while (start < xmlDocument.Length)
            {
                
                XNode node = FindNode(null, xmlDocument, start);

                if (node != null)
                {
                    start = node.EndIndex +1;

                    if (node.ParentNode != null || node.NodeType != XNodeType.TextNode)
                    {

                        nodes.Add(node);
                    }
                }
                else
                {
                    start++;
                }

            }
            

            return nodes;
        }


        #region Private Supporting Methods
        /// <summary>
        /// Returns the node starting at position: leading text up to the next '&lt;' becomes a text
        /// node first. Returns null when no '&lt;' follows or the markup never closes.
        /// </summary>
        private static XNode FindNode(XNode parent, string xmlDocument, int position)
        {
            //-Algo for searching XML Document
            // For each character

            //-If < present
            //    - Move till > or /> .. 
            //    - if you do not find .. move till the first white space 
            //      - if you do not find .. consider anything else as 
            //      part of the same node till you find > or />
            //    - If you find a > OR />
            //      -Create an XNodeItem
            //      
            //      - If /> Move To next character
            //      
            //      - If > .. move till either 
            //        a </ (closing tag) END
            //        OR
            //        a new < tag (assume closing tag forgotten)
            //          - If <, move back and finish

            int x = position;
            int start = position;

            bool isComment = false;
            bool isCdataSection = false;


            for (x = position; x < xmlDocument.Length; x++)
            {
                if (xmlDocument[x] == '<')
                {
                    //Some Unclosed Text before this node
                    if (x > position)
                    {
                        return new XNode(parent, xmlDocument.Substring(position, x - position), 
                                        position, x - 1);  
                    }

                    //Check for Comment
                    if (x < xmlDocument.Length - 4 && xmlDocument.Substring(x, 4) == "<!--")
                    {
                        //Is a comment
                        isComment = true;
                    }

                    //Check for CDATA sections
                    if (x < xmlDocument.Length - 9 && xmlDocument.Substring(x, 9) == "<![CDATA[")
                    {
                        //Is a CDATA section
                        isCdataSection = true;
                    }

                    int y;

                    for (y = x + 1; y < xmlDocument.Length; y++)
                    {
                        if (isComment)
                        {
                            //End of Comment
                            if (y <= xmlDocument.Length - 3 && xmlDocument.Substring(y, 3) == "-->")
                            {
                                return new XNode(parent, xmlDocument.Substring(x, y + 3 - x), x, y + 2);
                            }
                        }
                        else if (isCdataSection)
                        {
                            //End of CDATA section
                            if (y <= xmlDocument.Length - 3 && xmlDocument.Substring(y, 3) == "]]>")
                            {
                                return new XNode(parent, xmlDocument.Substring(x, y + 3 - x), x, y + 2);
                            }
                        }
                        else
                        {
                            char ch = xmlDocument[y];

                            //Found end
                            if (ch == '>')
                            {
                                // Now We have found a tag; "<a/>" and "<?xml ...?>" hold no children
                                bool isClosedTag = (xmlDocument[y - 1] == '/' || xmlDocument[y - 1] == '?');

                                
                                 XNode node = new XNode(parent,
                                                        xmlDocument.Substring(x, y - x + 1), x, y);


                                if (isClosedTag == false)
                                {
                                    int z = y + 1;
                                    bool componentEndFound;
                                    // Collects children until a closing tag with the same name or
                                    // end of input. A closing tag with another name becomes a
                                    // child, so an unclosed tag swallows the rest of its parent.
                                    do
                                    {
                                        componentEndFound = true;
                                         XNode childNode = FindNode(node, xmlDocument, z);

                                        if (childNode != null)
                                        {
                                            // A closing tag like "</a>" has '/' at index 1, right
                                            // after the '<'; its name is "a", with the '/' trimmed.
                                            if (childNode.XmlContent.Length > 2 &&
                                                childNode.XmlContent[1] == '/' &&
                                                childNode.Name == node.Name)
                                            {
                                                // Extends the parent's end to the end of its closing
                                                // tag; the closing tag itself is not kept as a
                                                // child.
                                                node.ChangeContent(
                                                 xmlDocument.Substring(x, childNode.EndIndex - x + 1));
                                            }
                                            else
                                            {
                                                node.ChildNodes.Add(childNode);

                                                z = childNode.EndIndex + 1;

                                                componentEndFound = false;
                                            }
                                        }
                                    }
                                    while (componentEndFound == false);


                                }

                                return node;
                                
                            }
                        }

                    }
                    return null;
                }
            }

            return null;
        }
        #endregion


    }
}
