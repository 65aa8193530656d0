using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using fSxStKlmqHyEdGRUYu;

namespace TELBEZO.CIM.DataWizard.Classes.DataObjects
{
	/// <summary>
	/// Writes each entry as an item element holding a key element and a value element. Each part
	/// goes through its own XmlSerializer.
	/// </summary>
	[XmlRoot("Dictonary")]
	public class SerializableDictonary<TKey, TValue> : Dictionary<TKey, TValue>, IXmlSerializable
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public XmlSchema GetSchema()
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ReadXml(XmlReader reader)
		{
			XmlSerializer valSerializer = new XmlSerializer(typeof(TKey));
			XmlSerializer valueSerializer = new XmlSerializer(typeof(TValue));
			// This has to be read before Read() consumes the wrapper element, because an empty
			// element has no end tag to consume later.
			bool isEmptyElement = reader.IsEmptyElement;
			reader.Read();
			if (isEmptyElement)
			{
				return;
			}
			// Reads items until the wrapper's end tag. Each pass must leave the reader on the next
			// item or on that end tag.
			while (reader.NodeType != XmlNodeType.EndElement)
			{
				reader.ReadStartElement(m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(12858));
				reader.ReadStartElement(m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(12870));
				TKey valKey = (TKey)((object)valSerializer.Deserialize(reader));
				reader.ReadEndElement();
				reader.ReadStartElement(m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(12880));
				TValue valValue = (TValue)((object)valueSerializer.Deserialize(reader));
				reader.ReadEndElement();
				// Add throws on a duplicate key, so repeated keys in the XML abort the read.
				base.Add(valKey, valValue);
				reader.ReadEndElement();
				// Skips whitespace between items so that the NodeType check sees the next element.
				reader.MoveToContent();
			}
			reader.ReadEndElement();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void WriteXml(XmlWriter writer)
		{
			XmlSerializer valSerializer = new XmlSerializer(typeof(TKey));
			XmlSerializer valueSerializer = new XmlSerializer(typeof(TValue));
			// Writes only the items. The caller's serializer writes the wrapper element that
			// ReadXml consumes.
			foreach (TKey valKey in base.Keys)
			{
				writer.WriteStartElement(m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(12858));
				writer.WriteStartElement(m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(12870));
				valSerializer.Serialize(writer, valKey);
				writer.WriteEndElement();
				writer.WriteStartElement(m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(12880));
				TValue value = base[valKey];
				valueSerializer.Serialize(writer, value);
				writer.WriteEndElement();
				writer.WriteEndElement();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public SerializableDictonary()
		{
			XI7o9RRkw1I6Plj98o.aiaawKLbNOQOxRpMCf.MEDHIDOPOJJIBKAGOBMGENKLHPOKOALMGEGP();
		}
	}
}
