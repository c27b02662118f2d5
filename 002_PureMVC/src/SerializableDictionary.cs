/*
 * Makes a Dictionary readable and writable by XmlSerializer. Each pair is stored as an item
 * element holding a key element and a value element. Keys and values are serialized by separate
 * XmlSerializers for TKey and TValue. The caller's serializer writes the outer element, and
 * ReadXml consumes it, end tag included.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

[XmlRoot("SerializableDictionary")]
public class SerializableDictionary<TKey, TValue> : Dictionary<TKey, TValue>, IXmlSerializable
{
	public XmlSchema GetSchema()
	{
		return null;
	}

	public void ReadXml(XmlReader reader)
	{
		XmlSerializer xmlSerializer = new XmlSerializer(typeof(TKey));
		XmlSerializer xmlSerializer2 = new XmlSerializer(typeof(TValue));
		// An empty element such as <SerializableDictionary/> has no end tag, so this is checked
		// before Read moves past it.
		bool isEmptyElement = reader.IsEmptyElement;
		reader.Read();
		if (isEmptyElement)
		{
			return;
		}
		while (reader.NodeType != XmlNodeType.EndElement)
		{
			reader.ReadStartElement("item");
			reader.ReadStartElement("key");
			TKey key = (TKey)((object)xmlSerializer.Deserialize(reader));
			reader.ReadEndElement();
			reader.ReadStartElement("value");
			TValue value = (TValue)((object)xmlSerializer2.Deserialize(reader));
			reader.ReadEndElement();
			// base.Add throws on a duplicate key in the XML.
			base.Add(key, value);
			reader.ReadEndElement();
			// Skips whitespace so the loop condition sees the next item or the closing tag.
			reader.MoveToContent();
		}
		reader.ReadEndElement();
	}

	public void WriteXml(XmlWriter writer)
	{
		XmlSerializer xmlSerializer = new XmlSerializer(typeof(TKey));
		XmlSerializer xmlSerializer2 = new XmlSerializer(typeof(TValue));
		foreach (TKey tkey in base.Keys)
		{
			writer.WriteStartElement("item");
			writer.WriteStartElement("key");
			xmlSerializer.Serialize(writer, tkey);
			writer.WriteEndElement();
			writer.WriteStartElement("value");
			TValue graphic = base[tkey];
			xmlSerializer2.Serialize(writer, graphic);
			writer.WriteEndElement();
			writer.WriteEndElement();
		}
	}
}
