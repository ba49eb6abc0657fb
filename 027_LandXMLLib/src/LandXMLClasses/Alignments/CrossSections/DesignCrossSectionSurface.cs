/*
 * Maps the LandXML 1.2 DesignCrossSectionSurface element for XmlSerializer. Repeated CrossSectPnt
 * and Feature children become arrays, and the other values are attributes. The class stores values
 * only; Area, Volume and the typical sizes are not computed from the points.
 */
using LandXmlLib.LandXMLClasses.Alignments.CrossSections.Enums;
using LandXmlLib.LandXMLClasses.Enums;
using LandXmlLib.LandXMLClasses.Feature;
using System;
using System.Diagnostics;
using System.Xml.Serialization;

namespace LandXmlLib.LandXMLClasses.Alignments.CrossSections
{
    /// <summary>
    /// DebuggerStepThrough makes the debugger step over the accessors; XmlRoot allows the surface
    /// to be serialized on its own as a root element in the LandXML 1.2 namespace.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.landxml.org/schema/LandXML-1.2")]
    [System.Xml.Serialization.XmlRootAttribute("DesignCrossSectionSurface", Namespace = "http://www.landxml.org/schema/LandXML-1.2", IsNullable = false)]
    public class DesignCrossSectionSurface
    {

        /// <summary>
        /// Each CrossSectPnt element becomes one entry, in document order; on write a null array
        /// produces no CrossSectPnt elements.
        /// </summary>
        private CrossSectionPoint[] crossSectPntField;

        private Feature.Feature[] featureField;

        private string nameField;

        private string desc;

        /// <summary>
        /// An unset state holds the enum's zero value and is still written, because enum attributes
        /// have no Specified member here.
        /// </summary>
        private StateType stateField;

        /// <summary>
        /// Bound to the XML attribute "sideofRoadType", with a lower-case "of", rather than the
        /// property name; changing that string changes which attribute is read and written.
        /// </summary>
        private SideOfRoadType sideOfRoadField;

        private string materialField;

        /// <summary>
        /// Written as "true" or "false"; when unset it is false and still written.
        /// </summary>
        private bool closedAreaField;

        /// <summary>
        /// The double attributes are written on every save, as 0 when unset, and a missing
        /// attribute leaves 0 on read.
        /// </summary>
        private double typicalThicknessField;

        private double typicalWidthField;

        /// <summary>
        /// Stored and written exactly as set; nothing here keeps it in step with CrossSectPnt or
        /// Volume.
        /// </summary>
        private double area;

        private double volumeField;

        [System.Xml.Serialization.XmlElementAttribute("CrossSectPnt")]
        public CrossSectionPoint[] CrossSectPnt
        {
            get
            {
                return this.crossSectPntField;
            }
            set
            {
                this.crossSectPntField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("Feature")]
        public Feature.Feature[] Feature
        {
            get
            {
                return this.featureField;
            }
            set
            {
                this.featureField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute("name")]
        public string Name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute("desc")]
        public string Description
        {
            get
            {
                return this.desc;
            }
            set
            {
                this.desc = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute("state")]
        public StateType State
        {
            get
            {
                return this.stateField;
            }
            set
            {
                this.stateField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute("sideofRoadType")]
        public SideOfRoadType SideOfRoad
        {
            get
            {
                return this.sideOfRoadField;
            }
            set
            {
                this.sideOfRoadField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute("material")]
        public string Material
        {
            get
            {
                return this.materialField;
            }
            set
            {
                this.materialField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute("closedArea")]
        public bool ClosedArea
        {
            get
            {
                return this.closedAreaField;
            }
            set
            {
                this.closedAreaField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute("typicalThickness")]
        public double TypicalThickness
        {
            get
            {
                return this.typicalThicknessField;
            }
            set
            {
                this.typicalThicknessField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute("typicalWidth")]
        public double TypicalWidth
        {
            get
            {
                return this.typicalWidthField;
            }
            set
            {
                this.typicalWidthField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute("area")]
        public double Area
        {
            get
            {
                return this.area;
            }
            set
            {
                this.area = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute("volume")]
        public double Volume
        {
            get
            {
                return this.volumeField;
            }
            set
            {
                this.volumeField = value;
            }
        }
    }
}
