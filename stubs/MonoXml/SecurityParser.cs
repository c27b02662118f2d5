// Stand-in for Mono's internal Mono.Xml.SecurityParser (part of Unity's runtime library, not of .NET):
// reads an XML text with the framework's XmlReader and builds a System.Security.SecurityElement tree
// (tag, attributes, child elements, text), as the game's config readers expect.
using System.Collections.Generic;
using System.IO;
using System.Security;
using System.Xml;

namespace Mono.Xml
{
	public class SecurityParser
	{
		private SecurityElement root;

		public void LoadXml(string xml)
		{
			root = null;
			Stack<SecurityElement> stack = new Stack<SecurityElement>();
			XmlReaderSettings settings = new XmlReaderSettings { IgnoreComments = true, IgnoreWhitespace = true, IgnoreProcessingInstructions = true, DtdProcessing = DtdProcessing.Ignore };
			using (XmlReader reader = XmlReader.Create(new StringReader(xml), settings))
			{
				while (reader.Read())
				{
					switch (reader.NodeType)
					{
					case XmlNodeType.Element:
						SecurityElement element = new SecurityElement(reader.Name);
						bool empty = reader.IsEmptyElement;
						while (reader.MoveToNextAttribute())
						{
							element.AddAttribute(reader.Name, SecurityElement.Escape(reader.Value));
						}
						if (stack.Count > 0)
						{
							stack.Peek().AddChild(element);
						}
						else
						{
							root = element;
						}
						if (!empty)
						{
							stack.Push(element);
						}
						break;
					case XmlNodeType.EndElement:
						stack.Pop();
						break;
					case XmlNodeType.Text:
					case XmlNodeType.CDATA:
						if (stack.Count > 0)
						{
							SecurityElement current = stack.Peek();
							current.Text = SecurityElement.Escape(current.Text + reader.Value);
						}
						break;
					}
				}
			}
		}

		public SecurityElement ToXml()
		{
			return root;
		}
	}
}
