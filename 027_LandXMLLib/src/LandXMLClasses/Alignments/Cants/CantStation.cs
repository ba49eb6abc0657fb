/*
 * Maps one CantStation child of a Cant for XmlSerializer, with every value carried as an XML
 * attribute and no child elements. It stores the values for one station only; nothing here relates
 * a station to its neighbours or derives one value from another.
 */
using LandXmlLib.LandXMLClasses.Geometry.Curves.Enums;
using LandXmlLib.LandXMLClasses.Geometry.Spirals.Enums;
using System;
using System.Diagnostics;
using System.Xml.Serialization;

namespace LandXmlLib.LandXMLClasses.Alignments.Cants
{
    /// <summary>
    /// DebuggerStepThrough makes the debugger step over the accessors; XmlRoot allows a station to
    /// be serialized on its own as a root element.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.landxml.org/schema/LandXML-1.2")]
    [System.Xml.Serialization.XmlRootAttribute("CantStation", Namespace = "http://www.landxml.org/schema/LandXML-1.2", IsNullable = false)]
    public class CantStation
    {

        /// <summary>
        /// Every field is a value type with no Specified member, so each attribute is written on
        /// every save, as 0, false or the enum's zero value when unset, and a missing attribute
        /// leaves that default on read.
        /// </summary>
        private double staField;

        private double equilibriumCantField;

        private double appliedCant;

        private double cantDeficiencyField;

        private double cantExcess;

        private double rateOfChangeOfAppliedCantOverTimeField;

        private double rateOfChangeOfAppliedCantOverLengthField;

        private double rateOfChangeOfCantDeficiencyOverTimeField;

        private double cantGradientField;

        private double speedField;

        /// <summary>
        /// Enum attributes are written and read by their XML enum names; a value with no defined
        /// name makes serialization throw.
        /// </summary>
        private SpiralType transitionTypeField;

        /// <summary>
        /// Serialized as the "curvature" attribute; the field's name has no Field suffix, but only
        /// the attribute string matters to the XML.
        /// </summary>
        private RotType curvature;

        /// <summary>
        /// Written as "true" or "false"; an unset value is false.
        /// </summary>
        private bool adverseField;

        /// <summary>
        /// Doubles are read and written in xs:double form, so "." is the decimal separator whatever
        /// the current culture.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute("station")]
        public double Station
        {
            get
            {
                return this.staField;
            }
            set
            {
                this.staField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute("equilibriumCant")]
        public double EquilibriumCant
        {
            get
            {
                return this.equilibriumCantField;
            }
            set
            {
                this.equilibriumCantField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute("appliedCant")]
        public double AppliedCant
        {
            get
            {
                return this.appliedCant;
            }
            set
            {
                this.appliedCant = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute("cantDeficiency")]
        public double CantDeficiency
        {
            get
            {
                return this.cantDeficiencyField;
            }
            set
            {
                this.cantDeficiencyField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute("cantExcess")]
        public double CantExcess
        {
            get
            {
                return this.cantExcess;
            }
            set
            {
                this.cantExcess = value;
            }
        }

        /// <summary>
        /// Attribute strings must match the XML exactly, including case: an attribute XmlSerializer
        /// does not recognise is ignored on read, so a misspelling quietly leaves the field at 0.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute("rateOfChangeOfAppliedCantOverTime")]
        public double RateOfChangeOfAppliedCantOverTime
        {
            get
            {
                return this.rateOfChangeOfAppliedCantOverTimeField;
            }
            set
            {
                this.rateOfChangeOfAppliedCantOverTimeField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute("rateOfChangeOfAppliedCantOverLength")]
        public double RateOfChangeOfAppliedCantOverLength
        {
            get
            {
                return this.rateOfChangeOfAppliedCantOverLengthField;
            }
            set
            {
                this.rateOfChangeOfAppliedCantOverLengthField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute("rateOfChangeOfCantDeficiencyOverTime")]
        public double RateOfChangeOfCantDeficiencyOverTime
        {
            get
            {
                return this.rateOfChangeOfCantDeficiencyOverTimeField;
            }
            set
            {
                this.rateOfChangeOfCantDeficiencyOverTimeField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute("cantGradient")]
        public double CantGradient
        {
            get
            {
                return this.cantGradientField;
            }
            set
            {
                this.cantGradientField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute("speed")]
        public double Speed
        {
            get
            {
                return this.speedField;
            }
            set
            {
                this.speedField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute("transitionType")]
        public SpiralType TransitionType
        {
            get
            {
                return this.transitionTypeField;
            }
            set
            {
                this.transitionTypeField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute("curvature")]
        public RotType Curvature
        {
            get
            {
                return this.curvature;
            }
            set
            {
                this.curvature = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute("adverse")]
        public bool Adverse
        {
            get
            {
                return this.adverseField;
            }
            set
            {
                this.adverseField = value;
            }
        }
    }
}
