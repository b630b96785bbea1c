/*
 * Re-indents nodes of an XmlDocument in place by replacing the whitespace around them.
 * FormatDocument walks the tree depth-first from the document element. For each element, comment
 * or CDATA node, FormatOutput strips the neighbouring whitespace and inserts a newline plus indent
 * before and after the node, based on its depth. The indent unit is a tab, or NumOfSpaces spaces
 * when ReplaceTabs is on.
 */
using System;
using System.Text;
using System.Xml;

namespace SelraRio
{
	public class XmlFormatter
	{
		private int m_SpacesNum = 5;

		private bool m_ReplaceTabs;
		private string m_NodeIndentStr = "\t";

		public bool ReplaceTabs
		{
			get { return m_ReplaceTabs; }
			set
			{
				m_ReplaceTabs = value;
				if (!m_ReplaceTabs)
					m_NodeIndentStr = "\t";
			}
		}

		/// <summary>
		/// Rebuilds the indent only when ReplaceTabs is already on; FormatOutput rebuilds it on
		/// every call in any case.
		/// </summary>
		public int NumOfSpaces
		{
			get { return m_SpacesNum; }
			set
			{
				m_SpacesNum = value;
				if (m_ReplaceTabs)
				{
					StringBuilder sb = new StringBuilder();
					for (int i = 0; i < NumOfSpaces; i++)
					{
						sb.Append(" ");
					}
					m_NodeIndentStr = sb.ToString();
				}
			}
		}

		public string NodeIndent
		{
			get { return m_NodeIndentStr; }
		}

		public void FormatOutput(XmlDocument doc, XmlNode nodeToFormat)
		{
			if (m_ReplaceTabs)
			{
				StringBuilder sb = new StringBuilder();
				for (int i = 0; i < m_SpacesNum; i++)
				{
					sb.Append(" ");
				}
				m_NodeIndentStr = sb.ToString();
			}


			// Counts the parent steps up to the document element, so a direct child of the root
			// has depth 1.
			int depth = 0;
			XmlNode c = nodeToFormat;
			while (c != doc.DocumentElement)
			{
				c = c.ParentNode;
				depth++;
			}
			XmlNode container = nodeToFormat.ParentNode;
			bool hasFollowingNode = false;
			XmlNode xn = nodeToFormat;
			// True when any non-whitespace sibling follows the node, which decides the indent
			// inserted after it.
			while (xn != container.LastChild)
			{
				xn = xn.NextSibling;
				if (!(xn is XmlWhitespace))
				{
					hasFollowingNode = true;
					break;
				}
			}

			// clear whitespace for specific nodes
			bool found;
			// Repeats while whitespace nodes were removed, since several can sit in a row.
			// Adjacent text is trimmed instead, so its content is kept.
			do
			{
				XmlWhitespace prevXW = nodeToFormat.PreviousSibling as XmlWhitespace;
				XmlText prevT        = nodeToFormat.PreviousSibling as XmlText;
				XmlWhitespace nextXW = nodeToFormat.NextSibling     as XmlWhitespace;
				XmlText nextT        = nodeToFormat.NextSibling     as XmlText;
				found = false;
				if (prevXW != null)
				{
					found = true;
					container.RemoveChild(prevXW);
				}
				else if (prevT != null)
				{
					prevT.InnerText = prevT.InnerText.TrimEnd(' ', '\t', '\n', '\r');
				}
				if (nextXW != null)
				{
					found = true;
					container.RemoveChild(nextXW);
				}
				else if (nextT != null)
				{
					nextT.InnerText = nextT.InnerText.TrimStart(' ', '\t', '\n', '\r');
				}
			} while (found);

			// Worked example with a tab indent at depth 2: s1 is a newline plus one tab and s2 is
			// a newline plus two tabs. The node is put on its own line after s2. It is followed by
			// s2 when more content comes after it, or else by s1, which lines up the parent's
			// closing tag.
			StringBuilder indent = new StringBuilder(Environment.NewLine);
			for (int i = 0; i < depth - 1; i++)
			{
				indent.Append(m_NodeIndentStr);
			}
			string s1 = indent.ToString();
			string s2 = s1 + m_NodeIndentStr;
			container.InsertBefore(doc.CreateWhitespace(s2), nodeToFormat);
			if (hasFollowingNode)
				container.InsertAfter(doc.CreateWhitespace(s2), nodeToFormat);
			else
				container.InsertAfter(doc.CreateWhitespace(s1), nodeToFormat);
		}

		public void FormatChildren(XmlDocument doc, XmlNode xn)
		{
			foreach (XmlNode node in xn.ChildNodes)
			{
				// Only elements, comments and CDATA sections are formatted and recursed into; text
				// and whitespace children are left alone here.
				if (node is XmlElement || node is XmlComment || node is XmlCDataSection)
				{
					FormatOutput(doc, node);
					FormatChildren(doc, node);
				}
			}
		}

		public void FormatDocument(XmlDocument doc)
		{
			FormatChildren(doc, doc.DocumentElement);
		}
	}
}
