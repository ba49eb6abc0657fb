/*
 * Spiral kinds serialized under the LandXML 1.2 namespace. No member carries an XmlEnum attribute,
 * so the XML text matches each camel-case member name exactly, e.g. "revBiquadratic".
 */
using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace LandXmlLib.LandXMLClasses.Geometry.Spirals.Enums
{
    [XmlType(Namespace = "http://www.landxml.org/schema/LandXML-1.2")]
    [Serializable]
    public enum SpiralType
    {
        biquadratic,

        bloss,

        clothoid,

        cosine,

        cubic,

        sinusoid,

        revBiquadratic,

        revBloss,

        revCosine,

        revSinusoid,

        sineHalfWave,

        biquadraticParabola,

        cubicParabola,

        japaneseCubic,

        radioid,

        weinerBogen
    }
}
