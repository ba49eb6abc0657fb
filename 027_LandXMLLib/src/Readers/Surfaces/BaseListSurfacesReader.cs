/*
 * Surface readers whose finished objects are added to IList parents. The one-type base hands every
 * child element to LandXmlSurfacesReader, with the object as parent. BoundaryReader and
 * BreaklineReader replace that: they read attributes into typed fields, send Feature children to
 * the feature reader and read other children as point lists. The two-type base gathers children
 * named ChildName in its own list and gives other children the object itself as parent.
 * BoundariesReader turns that list into the Boundary array when the element closes. The Validator
 * set by ValidatedRead goes into every LandXmlSurfacesReader created here.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using LandXmlLib.LandXMLClasses.Enums;
using LandXmlLib.LandXMLClasses.Geometry.Points.Enums;
using LandXmlLib.LandXMLClasses.Surfaces;
using LandXmlLib.LandXMLClasses.Surfaces.Boundaries;
using LandXmlLib.LandXMLClasses.Surfaces.Breaklines;
using LandXmlLib.Readers.Geometry;

namespace LandXmlLib.Readers.Surfaces
{
    /// <summary>
    /// 基本Reader（Surfaceリストの場合、共通化）
    /// </summary>
    internal abstract class BaseListSurfacesReader<T> : BaseValidatableObjectReader<T>
        where T : new()
    {
        internal BaseListSurfacesReader(XmlReader reader, object parentPoco) : base(reader, parentPoco)
        {
        }

        protected internal override void AssignToParent()
        {
            // ParentPoco is the IList given by the caller; each finished element adds one entry to
            // it.
            ParentPoco.Add(XmlPoco);
        }

        protected internal override void ReadChildElement()
        {
            // Any child element, whatever its name, goes to LandXmlSurfacesReader with its element
            // name and the current object as parent. The base method it then calls does nothing.
            ReadFromSurfaces(XmlPoco);

            base.ReadChildElement();
        }

        protected void ReadFromSurfaces(object obj)
        {
            new LandXmlSurfacesReader(Reader, Reader.Name, obj, Validator).Read();
        }
    }

    internal abstract class BaseListSurfacesReader<T, TChildren> : BaseValidatableObjectReader<T>
        where T : new() where TChildren : class
    {
        /// <summary>
        /// Name of the child elements collected into ChildrenList instead of being attached to
        /// XmlPoco.
        /// </summary>
        protected abstract string ChildName { get; }

        protected IList<TChildren> ChildrenList { get; }

        internal BaseListSurfacesReader(XmlReader reader, object parentPoco) : base(reader, parentPoco)
        {
            // Each reader instance gets a fresh list, so the children of one element never mix
            // with those of another.
            ChildrenList = new List<TChildren>();
        }

        /// <summary>
        /// Attributes of the collecting element are ignored.
        /// </summary>
        protected internal override void ReadAttribute(string attributeName, string attributeValue)
        {
        }

        protected internal override void ReadChildElement()
        {
            // A child whose name equals ChildName gets ChildrenList as parent; any other child
            // gets XmlPoco. For example, inside Boundaries a Boundary element receives the list. A
            // List of TChildren is also an IList, so a reader whose parent type is IList can
            // accept it.
            new LandXmlSurfacesReader(Reader, Reader.Name,
                Reader.Name == ChildName ? ChildrenList : (object)XmlPoco, Validator).Read();

            base.ReadChildElement();
        }

        protected internal override void AssignToParent()
        {
            ParentPoco.Add(XmlPoco);
        }
    }

    /// <summary>
    /// Boundaries
    /// </summary>
    internal class BoundariesReader : BaseListSurfacesReader<Boundaries, Boundary>
    {
        internal BoundariesReader(XmlReader reader, object parentPoco) : base(reader, parentPoco)
        {
        }

        protected override string ChildName => "Boundary";

        protected override string ObjectName => "Boundaries";

        protected internal override void AssignToParent()
        {
            // Runs on the end tag, after all children are read, or on an empty tag. For an empty
            // Boundaries element the array is therefore empty.
            XmlPoco.Boundary = ChildrenList.ToArray();
            base.AssignToParent();
        }
    }

    /// <summary>
    /// Boundary
    /// </summary>
    internal class BoundaryReader : BaseListSurfacesReader<Boundary>
    {
        internal BoundaryReader(XmlReader reader, object parentPoco) : base(reader, parentPoco)
        {
        }

        protected override string ObjectName => "Boundary";

        /// <summary>
        /// Attribute names not listed here are ignored.
        /// </summary>
        protected internal override void ReadAttribute(string attributeName, string attributeValue)
        {
            switch (attributeName)
            {
                case "bndType":
                    // This TryParse overload is case-sensitive. When the text matches no member it
                    // leaves the enum's default value, so an unknown bndType does not throw.
                    System.Enum.TryParse(attributeValue, out SurfBndType bndType);
                    XmlPoco.BndType = bndType;
                    break;
                case "edgeTrim":
                    // bool.Parse accepts only true or false, in any letter case; other text such
                    // as 1 throws FormatException.
                    XmlPoco.EdgeTrim = bool.Parse(attributeValue);
                    break;
                case "area":
                    // Parsing uses the invariant culture's number format and throws FormatException
                    // on non-numeric text.
                    XmlPoco.Area = double.Parse(attributeValue, System.Globalization.CultureInfo.InvariantCulture);
                    break;
                case "name":
                    XmlPoco.Name = attributeValue;
                    break;
                case "desc":
                    XmlPoco.Desc = attributeValue;
                    break;
                case "state":
                    System.Enum.TryParse(attributeValue, out StateType state);
                    XmlPoco.State = state;
                    break;
            }
        }

        protected internal override void ReadChildElement()
        {
            // A Feature child goes to the feature reader, which receives this element's name as
            // owner.
            if (Reader.Name == "Feature")
            {
                new Features.LandXmlFeatureReader(Reader, ObjectName, XmlPoco).Read();
            }
            else
            {
                // Every other child is read as a point list; its value and element name are stored
                // through the two setters.
                PntListHelper.ReadPointListFromElement(Reader, 
                    x => XmlPoco.Item = x, 
                    x => XmlPoco.ItemElementName = x);
            }
        }
    }

    /// <summary>
    /// Breakline
    /// </summary>
    internal class BreaklineReader : BaseListSurfacesReader<Breakline>
    {
        internal BreaklineReader(XmlReader reader, object parentPoco) : base(reader, parentPoco)
        {
        }

        protected override string ObjectName => "Breakline";

        protected internal override void ReadAttribute(string attributeName, string attributeValue)
        {
            switch (attributeName)
            {
                case "brkType":
                    // As for Boundary, unmatched brkType or state text leaves the enum's default
                    // value.
                    System.Enum.TryParse(attributeValue, out BreakLineType brkType);
                    XmlPoco.BrkType = brkType;
                    break;
                case "name":
                    XmlPoco.Name = attributeValue;
                    break;
                case "desc":
                    XmlPoco.Desc = attributeValue;
                    break;
                case "state":
                    System.Enum.TryParse(attributeValue, out StateType state);
                    XmlPoco.State = state;
                    break;
            }
        }

        protected internal override void ReadChildElement()
        {
            if (Reader.Name == "Feature")
            {
                new Features.LandXmlFeatureReader(Reader, ObjectName, XmlPoco).Read();
            }
            else
            {
                PntListHelper.ReadPointListFromElement(Reader, 
                    x => XmlPoco.Item = x,
                    x => XmlPoco.ItemElementName = x);
            }
        }
    }
}
