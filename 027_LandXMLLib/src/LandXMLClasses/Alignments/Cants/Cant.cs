/*
 * Maps the LandXML 1.2 Cant element for XmlSerializer. CantStation and SpeedStation children,
 * Feature children and the element's attributes are read into these fields and written back from
 * them. The class holds data only and does no checks or calculations.
 */
using LandXmlLib.LandXMLClasses.Enums;
using LandXmlLib.LandXMLClasses.Feature;
using System.Diagnostics;
using System.Xml.Serialization;

namespace LandXmlLib.LandXMLClasses.Alignments.Cants
{
    /// <summary>
    /// AnonymousType maps the class to an unnamed schema type, XmlRoot lets a Cant be serialized as
    /// a root element in the LandXML 1.2 namespace, and DebuggerStepThrough makes the debugger step
    /// over these accessors.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.landxml.org/schema/LandXML-1.2")]
    [System.Xml.Serialization.XmlRootAttribute("Cant", Namespace = "http://www.landxml.org/schema/LandXML-1.2", IsNullable = false)]
    public class Cant
    {

        /// <summary>
        /// Holds CantStation and SpeedStation children in one array, in document order. On read the
        /// element name picks the type, and on write the runtime type picks the element name, so an
        /// object of any other type here makes serialization throw.
        /// </summary>
        private object[] itemsField;

        /// <summary>
        /// On write a null array produces no Feature elements.
        /// </summary>
        private Feature.Feature[] featureField;

        private string nameField;

        private string desc;

        /// <summary>
        /// An unset state holds the enum's zero value and is still written.
        /// </summary>
        private StateType stateField;

        /// <summary>
        /// The double attributes have no matching Specified member, so XmlSerializer writes them on
        /// every save (as 0 when unset), and a missing attribute leaves 0 on read.
        /// </summary>
        private double equilibriumConstant;

        private double appliedCantConstant;

        private double gaugeField;

        private string rotationPointField;

        [System.Xml.Serialization.XmlElementAttribute("CantStation", typeof(CantStation))]
        [System.Xml.Serialization.XmlElementAttribute("SpeedStation", typeof(SpeedStation))]
        public object[] Items
        {
            get
            {
                return this.itemsField;
            }
            set
            {
                this.itemsField = value;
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

        /// <summary>
        /// The XML attribute is "desc"; renaming the property leaves the XML unchanged, but
        /// changing the attribute string does not.
        /// </summary>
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

        [System.Xml.Serialization.XmlAttributeAttribute("equilibriumConstant")]
        public double EquilibriumConstant
        {
            get
            {
                return this.equilibriumConstant;
            }
            set
            {
                this.equilibriumConstant = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute("appliedCantConstant")]
        public double AppliedCantConstant
        {
            get
            {
                return this.appliedCantConstant;
            }
            set
            {
                this.appliedCantConstant = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute("gauge")]
        public double Gauge
        {
            get
            {
                return this.gaugeField;
            }
            set
            {
                this.gaugeField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute("rotationPoint")]
        public string RotationPoint
        {
            get
            {
                return this.rotationPointField;
            }
            set
            {
                this.rotationPointField = value;
            }
        }
    }
}
