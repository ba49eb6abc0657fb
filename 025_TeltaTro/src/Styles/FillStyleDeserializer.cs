/*
 * Rebuilds a BaseInterior during deserialization. It loads the style from the "InteriorInnerXml"
 * element, or else defaults to a SimpleInterior whose attributes are None.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace TeltaTro.Styles
{
    [Serializable]
    internal sealed class FillStyleDeserializer : StyleDeserializer
    {
        const string _tagFillStyleInnerXml = "InteriorInnerXml";

        FillStyleDeserializer(SerializationInfo info, StreamingContext context) : base(info, _tagFillStyleInnerXml)
        {
            if (_elStyle != null)
            {
                _style = _loader.LoadInteriorStyle(_elStyle);
            }
            else
            {
                // With None set, SimpleInterior.ApplyStyle treats this fallback as applying
                // nothing.
                _style = new SimpleInterior();
                ((TeltaTro.Styles.SimpleInterior)_style).Attributes = TeltaTro.Styles.StyleAttributes.InteriorAttributes.None;
            }
        }
    }
}
