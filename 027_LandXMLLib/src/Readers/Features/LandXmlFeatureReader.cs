using System;
using System.Globalization;
using System.Linq;
using System.Xml;

namespace LandXmlLib.Readers.Features
{
    /// <summary>
    /// Reads a Feature element into the object that holds it, the counterpart of the feature
    /// writers: a Property child (label, value) sets the property named by its label, and a
    /// nested Feature is read the same way into the object its name gives.
    ///
    /// The name picks the object: a property of the holder of that name (an array property gets
    /// one more element), else a new object of the LandXML class of that name put into the
    /// holder's property of a type that takes it (e.g. a "UnitHydrograph" feature becomes a
    /// catchment's RoutingMethod, a "NaturalChannel" a pipe's Item); the holder's own class name
    /// (as a Boundary passes), or a name that gives neither, means the holder itself. Labels and names that match nothing are passed over. The reader
    /// is left on the Feature's end tag.
    /// </summary>
    internal class LandXmlFeatureReader : IBaseObjectReader
    {
        private readonly XmlReader _reader;
        private readonly string _name;
        private readonly object _parentPoco;

        public LandXmlFeatureReader(XmlReader reader, string name, object parentPoco)
        {
            _reader = reader;
            _name = name;
            _parentPoco = parentPoco;
        }

        public void Read()
        {
            if (_parentPoco == null || _reader.Name != "Feature")
            {
                return;
            }

            var target = CreateChild(_parentPoco, _name) ?? _parentPoco;
            if (_reader.IsEmptyElement)
            {
                return;
            }

            while (_reader.Read() && _reader.NodeType != XmlNodeType.EndElement)
            {
                if (_reader.NodeType != XmlNodeType.Element)
                {
                    continue;
                }

                if (_reader.Name == "Feature")
                {
                    new LandXmlFeatureReader(_reader, _reader.GetAttribute("name"), target).Read();
                }
                else
                {
                    if (_reader.Name == "Property")
                    {
                        SetValue(target, _reader.GetAttribute("label"), _reader.GetAttribute("value"));
                    }

                    SkipToEnd();
                }
            }
        }

        private void SkipToEnd()
        {
            if (_reader.IsEmptyElement)
            {
                return;
            }

            var depth = _reader.Depth;
            while (_reader.Read() && !(_reader.NodeType == XmlNodeType.EndElement && _reader.Depth == depth))
            {
            }
        }

        private static object CreateChild(object holder, string name)
        {
            if (string.IsNullOrEmpty(name) || name == holder.GetType().Name)
            {
                return null;
            }

            var property = holder.GetType().GetProperty(name);
            var type = property != null ? property.PropertyType : null;
            if (type == null || type.IsAbstract)
            {
                type = typeof(LandXmlFeatureReader).Assembly.GetTypes().FirstOrDefault(t => t.Name == name
                    && t.IsClass && !t.IsAbstract && t.Namespace != null && t.Namespace.StartsWith("LandXmlLib.LandXMLClasses"));
                if (type == null)
                {
                    return null;
                }

                property = holder.GetType().GetProperties()
                    .Where(p => p.CanWrite && (p.PropertyType.IsAssignableFrom(type) || p.PropertyType.GetElementType()?.IsAssignableFrom(type) == true))
                    .OrderBy(p => p.PropertyType == typeof(object) ? 1 : 0)
                    .FirstOrDefault();
                if (property == null)
                {
                    return null;
                }
            }

            if (property.PropertyType.IsArray)
            {
                var elementType = type.IsArray ? type.GetElementType() : type;
                var child = Activator.CreateInstance(elementType);
                var old = (Array)property.GetValue(holder) ?? Array.CreateInstance(property.PropertyType.GetElementType(), 0);
                var items = Array.CreateInstance(property.PropertyType.GetElementType(), old.Length + 1);
                old.CopyTo(items, 0);
                items.SetValue(child, old.Length);
                property.SetValue(holder, items);
                return child;
            }

            if (type == typeof(string) || type.IsValueType)
            {
                return null;
            }

            var value = Activator.CreateInstance(type);
            property.SetValue(holder, value);
            return value;
        }

        private static void SetValue(object target, string label, string value)
        {
            var property = string.IsNullOrEmpty(label) ? null : target.GetType().GetProperty(label);
            if (property == null || !property.CanWrite || value == null)
            {
                return;
            }

            var type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
            if (type.IsEnum)
            {
                property.SetValue(target, Enum.Parse(type, value.Replace(" ", string.Empty), true));
            }
            else if (type == typeof(string) || type == typeof(object))
            {
                property.SetValue(target, value);
            }
            else if (type.IsPrimitive || type == typeof(DateTime))
            {
                property.SetValue(target, Convert.ChangeType(value, type, CultureInfo.InvariantCulture));
            }
        }
    }
}
