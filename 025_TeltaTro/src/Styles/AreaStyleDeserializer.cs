/*
 * Rebuilds an AreaStyle during deserialization. It loads the style from the element the base class
 * finds under "AreaStyleInnerXml", the same tag AreaStyle serializes under, or else falls back to
 * a default AreaStyle.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace TeltaTro.Styles
{
    [Serializable]
    internal sealed class AreaStyleDeserializer : StyleDeserializer
    {
        const string _tagAreaStyleInnerXml = "AreaStyleInnerXml";

        AreaStyleDeserializer(SerializationInfo info, StreamingContext context) : base(info, _tagAreaStyleInnerXml)
        {
            if (_elStyle != null)
            {
                _style = _loader.LoadAreaStyle(_elStyle);
            }
            else
            {
                // Border and interior attributes are cleared to None, so this fallback passes
                // nothing on when it is used as an ApplyStyle source.
                _style = new TeltaTro.Styles.AreaStyle();
                ((TeltaTro.Styles.AreaStyle)_style).Border.Attributes = TeltaTro.Styles.StyleAttributes.LineAttributes.None;
                ((TeltaTro.Styles.AreaStyle)_style).Interior.Attributes = TeltaTro.Styles.StyleAttributes.InteriorAttributes.None;
            }
        }
    }
}
