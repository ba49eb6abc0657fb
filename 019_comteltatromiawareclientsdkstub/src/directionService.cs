/*
 * Maps SVG group, font, font-face and description elements for XmlSerializer in the SVG namespace.
 * A gType nests further gType, font and font-face children, and groups and fonts share the same
 * fill, stroke and font presentation attributes. Enum-typed attributes are paired with Specified
 * flags that decide whether they appear.
 */
using System;
using System.Xml.Serialization;
using com.teltatro.miaware.clientsdk.stub;

namespace com.teltatro.miaware.clientsdk.stub {
    [XmlType(Namespace="http://www.w3.org/2000/svg")]
    public class descType {
        [XmlAttribute(DataType="ID")]
        public System.String id;
        [XmlAttribute]
        public System.String content = "structured text";
    }

    [XmlType(Namespace="http://www.w3.org/2000/svg")]
    public class gType {
        /// <summary>
        /// Recursive: a group can hold groups, forming a tree of any depth written as nested g
        /// elements with no wrapper.
        /// </summary>
        [XmlElement("g")]
        public gType[] g;
        [XmlElement("font")]
        public fontType[] font;
        [XmlElement("font-face")]
        public fontfaceType[] fontface;
        [XmlAttribute(DataType="ID")]
        public System.String id;
        [XmlAttribute]
        public System.String fill;
        [XmlAttribute("fill-opacity")]
        public System.String fillopacity;
        [XmlAttribute]
        public System.String stroke;
        /// <summary>
        /// The Specified flag never appears in the XML but XmlSerializer uses it: stroke-linecap is
        /// written only when strokelinecapSpecified is true, and reading sets the flag when the
        /// attribute is present. The other enum attributes in this class and in fontType follow the
        /// same pairing.
        /// </summary>
        [XmlAttribute("stroke-linecap")]
        public strokelinecapType strokelinecap;
        [XmlIgnore]
        public System.Boolean strokelinecapSpecified;
        [XmlAttribute("stroke-linejoin")]
        public strokelinejoinType strokelinejoin;
        [XmlIgnore]
        public System.Boolean strokelinejoinSpecified;
        /// <summary>
        /// Numeric-looking attributes such as stroke-miterlimit and stroke-width are strings, so
        /// the serializer passes their text through unchecked.
        /// </summary>
        [XmlAttribute("stroke-miterlimit")]
        public System.String strokemiterlimit;
        [XmlAttribute("stroke-opacity")]
        public System.String strokeopacity;
        [XmlAttribute("stroke-width")]
        public System.String strokewidth;
        [XmlAttribute("font-family")]
        public System.String fontfamily;
        [XmlAttribute("font-size")]
        public System.String fontsize;
        [XmlAttribute("font-style")]
        public fontstyleType fontstyle;
        [XmlIgnore]
        public System.Boolean fontstyleSpecified;
        [XmlAttribute("font-variant")]
        public fontvariantType fontvariant;
        [XmlIgnore]
        public System.Boolean fontvariantSpecified;
        [XmlAttribute("font-weight")]
        public fontweightType fontweight;
        [XmlIgnore]
        public System.Boolean fontweightSpecified;
    }

    [XmlType(Namespace="http://www.w3.org/2000/svg")]
    public class fontType {
        /// <summary>
        /// Unlike gType, a font holds a single font-face child, not an array.
        /// </summary>
        [XmlElement("font-face")]
        public fontfaceType fontface;
        [XmlAttribute(DataType="ID")]
        public System.String id;
        [XmlAttribute]
        public System.String fill;
        [XmlAttribute("fill-opacity")]
        public System.String fillopacity;
        [XmlAttribute]
        public System.String stroke;
        [XmlAttribute("stroke-linecap")]
        public strokelinecapType strokelinecap;
        [XmlIgnore]
        public System.Boolean strokelinecapSpecified;
        [XmlAttribute("stroke-linejoin")]
        public strokelinejoinType strokelinejoin;
        [XmlIgnore]
        public System.Boolean strokelinejoinSpecified;
        [XmlAttribute("stroke-miterlimit")]
        public System.String strokemiterlimit;
        [XmlAttribute("stroke-opacity")]
        public System.String strokeopacity;
        [XmlAttribute("stroke-width")]
        public System.String strokewidth;
        [XmlAttribute("font-family")]
        public System.String fontfamily;
        [XmlAttribute("font-size")]
        public System.String fontsize;
        [XmlAttribute("font-style")]
        public fontstyleType fontstyle;
        [XmlIgnore]
        public System.Boolean fontstyleSpecified;
        [XmlAttribute("font-variant")]
        public fontvariantType fontvariant;
        [XmlIgnore]
        public System.Boolean fontvariantSpecified;
        [XmlAttribute("font-weight")]
        public fontweightType fontweight;
        [XmlIgnore]
        public System.Boolean fontweightSpecified;
    }

    /// <summary>
    /// The explicit TypeName gives the hyphenated XML type name font-faceType, which a C#
    /// identifier cannot spell.
    /// </summary>
    [XmlType(TypeName="font-faceType", Namespace="http://www.w3.org/2000/svg")]
    public class fontfaceType {
        [XmlAttribute(DataType="ID")]
        public System.String id;
        [XmlAttribute("font-family")]
        public System.String fontfamily;
        /// <summary>
        /// Here font-style and font-weight are plain strings, unlike the enum-typed versions on
        /// gType and fontType, so no Specified flag is needed and null omits them.
        /// </summary>
        [XmlAttribute("font-style")]
        public System.String fontstyle;
        [XmlAttribute("font-weight")]
        public System.String fontweight;
        [XmlAttribute("font-stretch")]
        public System.String fontstretch;
        [XmlAttribute("font-size")]
        public System.String fontsize;
    }
}
