/*
 * Rebuilds a Selection from the data written by Selection.GetObjectData. The constructor parses
 * the stored XML string, loads a Selection through SelectionLoader and restores its
 * CustomProperties. GetRealObject then returns that Selection in place of this object, and
 * GetObjectData writes nothing.
 */
using TeltaTro.Persistence;
using System;
using System.Runtime.Serialization;
using System.Xml;

namespace TeltaTro.Engine
{
	[Serializable]
	internal sealed class SelectionDeserializer : IObjectReference, ISerializable
	{
		private Selection _selection;

		public SelectionDeserializer(SerializationInfo info, StreamingContext context)
		{
			string xml = (string)info.GetValue("Selection", typeof(string));
			XmlDocument xmlDocument = new XmlDocument();
			xmlDocument.InnerXml = xml;
			SelectionLoader selectionLoader = new SelectionLoader(xmlDocument, xmlDocument.DocumentElement);
			_selection = selectionLoader.Load();
			_selection.CustomProperties = (CustomProperties)info.GetValue("CustomProperties", typeof(CustomProperties));
		}

		public object GetRealObject(StreamingContext context)
		{
			return _selection;
		}

		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
		}
	}
}
