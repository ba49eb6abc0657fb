using System;
using System.Xml;
using LandXmlLib.LandXMLClasses.Geometry.Points.Enums;

namespace LandXmlLib.Readers.Geometry
{
    internal static class PntListHelper
    {
        /// <summary>
        /// Reads the PntList2D or PntList3D element the reader is on: its text goes to setItem and
        /// its kind to setElementName. The reader is left on the element's end tag, as the object
        /// readers expect of a child. Other elements are left unread.
        /// </summary>
        public static void ReadPointListFromElement(XmlReader reader, Action<string> setItem, Action<PointDType> setElementName)
        {
            if (!Enum.TryParse(reader.Name, out PointDType elementName))
            {
                return;
            }

            var text = string.Empty;
            if (!reader.IsEmptyElement)
            {
                while (reader.Read() && reader.NodeType != XmlNodeType.EndElement)
                {
                    if (reader.NodeType == XmlNodeType.Text)
                    {
                        text = reader.Value;
                    }
                }
            }

            setElementName?.Invoke(elementName);
            setItem?.Invoke(text);
        }
    }
}
