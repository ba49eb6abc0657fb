using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;
using LandXmlLib.LandXMLClasses.Surfaces;
using LandXmlLib.LandXMLClasses.Surfaces.Breaklines;
using LandXmlLib.LandXMLClasses.Surfaces.Faces;
using LandXmlLib.LandXMLClasses.Surfaces.Points;
using LandXmlLib.Readers.Geometry;
using SurfacesPoco = LandXmlLib.LandXMLClasses.Surfaces.Surfaces;

namespace LandXmlLib.Readers.Surfaces
{
    /// <summary>
    /// Surfaces
    /// </summary>
    internal class SurfacesReader : BaseListSurfacesReader<SurfacesPoco, Surface>
    {
        internal SurfacesReader(XmlReader reader, object parentPoco) : base(reader, parentPoco)
        {
        }

        protected override string ChildName => "Surface";

        protected override string ObjectName => "Surfaces";

        protected internal override void AssignToParent()
        {
            XmlPoco.Surface = ChildrenList.ToArray();
            base.AssignToParent();
        }
    }

    /// <summary>
    /// Surface: every child (SourceData, Definition) becomes one of its Items. The whole surface
    /// goes to the validator when it closes.
    /// </summary>
    internal class SurfaceReader : BaseListSurfacesReader<Surface, object>
    {
        internal SurfaceReader(XmlReader reader, object parentPoco) : base(reader, parentPoco)
        {
        }

        protected override string ChildName => Reader.Name;

        protected override string ObjectName => "Surface";

        protected internal override void ReadAttribute(string attributeName, string attributeValue)
        {
            switch (attributeName)
            {
                case "name":
                    XmlPoco.Name = attributeValue;
                    break;
                case "desc":
                    XmlPoco.Description = attributeValue;
                    break;
            }
        }

        protected internal override void AssignToParent()
        {
            XmlPoco.Items = ChildrenList.ToArray();
            Validator?.Validate(ObjectName, XmlPoco);
            base.AssignToParent();
        }
    }

    /// <summary>
    /// Definition: its Pnts and Faces lists become its Items.
    /// </summary>
    internal class DefinitionReader : BaseListSurfacesReader<SurfaceItemsType.Definition, object>
    {
        internal DefinitionReader(XmlReader reader, object parentPoco) : base(reader, parentPoco)
        {
        }

        protected override string ChildName => Reader.Name;

        protected override string ObjectName => "Definition";

        protected internal override void AssignToParent()
        {
            XmlPoco.Items = ChildrenList.ToArray();
            base.AssignToParent();
        }
    }

    /// <summary>
    /// SourceData: its Boundaries, Breaklines, Contours and DataPoints become its Items.
    /// </summary>
    internal class SourceDataReader : BaseListSurfacesReader<SurfaceItemsType.SourceData, object>
    {
        internal SourceDataReader(XmlReader reader, object parentPoco) : base(reader, parentPoco)
        {
        }

        protected override string ChildName => Reader.Name;

        protected override string ObjectName => "SourceData";

        protected internal override void AssignToParent()
        {
            XmlPoco.Items = ChildrenList.ToArray();
            base.AssignToParent();
        }
    }

    /// <summary>
    /// Pnts
    /// </summary>
    internal class PntsReader : BaseListSurfacesReader<Pnts, P>
    {
        internal PntsReader(XmlReader reader, object parentPoco) : base(reader, parentPoco)
        {
        }

        protected override string ChildName => "P";

        protected override string ObjectName => "Pnts";

        protected internal override void AssignToParent()
        {
            XmlPoco.P = ChildrenList.ToArray();
            base.AssignToParent();
        }
    }

    /// <summary>
    /// P: the id attribute, and the three coordinates of its text.
    /// </summary>
    internal class PReader : BaseListSurfacesReader<P>
    {
        internal PReader(XmlReader reader, object parentPoco) : base(reader, parentPoco)
        {
        }

        protected override string ObjectName => "P";

        protected internal override void ReadAttribute(string attributeName, string attributeValue)
        {
            if (attributeName == "id")
            {
                XmlPoco.Id = attributeValue;
            }
        }

        protected internal override void AssignToParent()
        {
            var values = SplitValues(Content);
            if (values.Length != 3)
            {
                throw new FormatException($"Surface point {XmlPoco.Id} has {values.Length} coordinates instead of 3: \"{Content}\".");
            }

            XmlPoco.X = double.Parse(values[0], CultureInfo.InvariantCulture);
            XmlPoco.Y = double.Parse(values[1], CultureInfo.InvariantCulture);
            XmlPoco.Z = double.Parse(values[2], CultureInfo.InvariantCulture);
            base.AssignToParent();
        }

        internal static string[] SplitValues(string content)
            => (content ?? string.Empty).Split(new[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
    }

    /// <summary>
    /// Faces
    /// </summary>
    internal class FacesReader : BaseListSurfacesReader<Faces, F>
    {
        internal FacesReader(XmlReader reader, object parentPoco) : base(reader, parentPoco)
        {
        }

        protected override string ChildName => "F";

        protected override string ObjectName => "Faces";

        protected internal override void AssignToParent()
        {
            XmlPoco.F = ChildrenList.ToArray();
            base.AssignToParent();
        }
    }

    /// <summary>
    /// F: the i attribute, and the three point ids of its text.
    /// </summary>
    internal class FReader : BaseListSurfacesReader<F>
    {
        internal FReader(XmlReader reader, object parentPoco) : base(reader, parentPoco)
        {
        }

        protected override string ObjectName => "F";

        protected internal override void ReadAttribute(string attributeName, string attributeValue)
        {
            if (attributeName == "i")
            {
                XmlPoco.I = attributeValue;
            }
        }

        protected internal override void AssignToParent()
        {
            var values = PReader.SplitValues(Content);
            if (values.Length != 3)
            {
                throw new FormatException($"Surface face has {values.Length} point ids instead of 3: \"{Content}\".");
            }

            XmlPoco.FirstVertexIndex = int.Parse(values[0]);
            XmlPoco.SecondVertexIndex = int.Parse(values[1]);
            XmlPoco.ThirdVertexIndex = int.Parse(values[2]);
            base.AssignToParent();
        }
    }

    /// <summary>
    /// Breaklines
    /// </summary>
    internal class BreaklinesReader : BaseListSurfacesReader<Breaklines, Breakline>
    {
        internal BreaklinesReader(XmlReader reader, object parentPoco) : base(reader, parentPoco)
        {
        }

        protected override string ChildName => "Breakline";

        protected override string ObjectName => "Breaklines";

        protected internal override void AssignToParent()
        {
            XmlPoco.Breakline = ChildrenList.ToArray();
            base.AssignToParent();
        }
    }

    /// <summary>
    /// Contours
    /// </summary>
    internal class ContoursReader : BaseListSurfacesReader<Contours, Contours.Contour>
    {
        internal ContoursReader(XmlReader reader, object parentPoco) : base(reader, parentPoco)
        {
        }

        protected override string ChildName => "Contour";

        protected override string ObjectName => "Contours";

        protected internal override void AssignToParent()
        {
            XmlPoco.Items = ChildrenList.ToArray();
            base.AssignToParent();
        }
    }

    /// <summary>
    /// Contour: the elev attribute and its PntList2D.
    /// </summary>
    internal class ContourReader : BaseListSurfacesReader<Contours.Contour>
    {
        internal ContourReader(XmlReader reader, object parentPoco) : base(reader, parentPoco)
        {
        }

        protected override string ObjectName => "Contour";

        protected internal override void ReadAttribute(string attributeName, string attributeValue)
        {
            if (attributeName == "elev")
            {
                XmlPoco.Elev = double.Parse(attributeValue, CultureInfo.InvariantCulture);
            }
        }

        protected internal override void ReadChildElement()
        {
            if (Reader.Name == "PntList2D")
            {
                PntListHelper.ReadPointListFromElement(Reader, x => XmlPoco.PntList2D = x, null);
            }
            else
            {
                base.ReadChildElement();
            }
        }
    }

    /// <summary>
    /// DataPoints: its name and desc, and each PntList3D child.
    /// </summary>
    internal class DataPointsReader : BaseListSurfacesReader<DataPoints>
    {
        private readonly List<string> _pntLists = new List<string>();

        internal DataPointsReader(XmlReader reader, object parentPoco) : base(reader, parentPoco)
        {
        }

        protected override string ObjectName => "DataPoints";

        protected internal override void ReadAttribute(string attributeName, string attributeValue)
        {
            switch (attributeName)
            {
                case "name":
                    XmlPoco.Name = attributeValue;
                    break;
                case "desc":
                    XmlPoco.Desc = attributeValue;
                    break;
            }
        }

        protected internal override void ReadChildElement()
        {
            if (Reader.Name == "PntList3D")
            {
                PntListHelper.ReadPointListFromElement(Reader, _pntLists.Add, null);
            }
            else
            {
                base.ReadChildElement();
            }
        }

        protected internal override void AssignToParent()
        {
            XmlPoco.DataPointsPntList3D = _pntLists.Select(x => new DataPointsPntList3D { PntList3D = new[] { x } }).ToArray();
            base.AssignToParent();
        }
    }
}
