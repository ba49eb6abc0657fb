/*
 * Rebuilds a CompositeStyle during deserialization. It loads the style from the element stored
 * under its tag when the base constructor provides one. Otherwise it creates a default
 * CompositeStyle and sets the attributes of its nested styles to None.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace TeltaTro.Styles
{
    /// <summary>
    /// Composite style deserializer.
    /// </summary>
    [Serializable]
    internal sealed class CompositeStyleDeserializer : TeltaTro.Styles.StyleDeserializer
    {
        private const string _tagCompositeStyleInnerXml = "CompositeStyleInnerXml";
        private CompositeStyleDeserializer(SerializationInfo info, StreamingContext context) : base(info, _tagCompositeStyleInnerXml)
        {
            if (_elStyle != null)
            {
                _style = _loader.LoadCompositeStyle(_elStyle);
            }
            else
            {
                // The fallback clears every nested style it reaches to None: the area border and
                // interior, the line, the text callout line and font, and the raster, grid and
                // symbol styles. Each property path is dereferenced directly, so a new
                // CompositeStyle must expose non-null objects at each one, or this constructor
                // throws NullReferenceException.
                _style = new TeltaTro.Styles.CompositeStyle();
                ((TeltaTro.Styles.CompositeStyle)_style).AreaStyle.Border.Attributes = StyleAttributes.LineAttributes.None;
                ((TeltaTro.Styles.CompositeStyle)_style).AreaStyle.Interior.Attributes = StyleAttributes.InteriorAttributes.None;
                ((TeltaTro.Styles.CompositeStyle)_style).LineStyle.Attributes = StyleAttributes.LineAttributes.None;
                ((TeltaTro.Styles.CompositeStyle)_style).TextStyle.CalloutLine.Attributes = StyleAttributes.LineAttributes.None;
                ((TeltaTro.Styles.CompositeStyle)_style).TextStyle.Font.Attributes = StyleAttributes.FontAttributes.None;
                ((TeltaTro.Styles.CompositeStyle)_style).RasterStyle.Attributes = StyleAttributes.ImageAttributes.None;
                ((TeltaTro.Styles.CompositeStyle)_style).GridStyle.Attributes = StyleAttributes.ImageAttributes.None;
                ((TeltaTro.Styles.CompositeStyle)_style).SymbolStyle.Attributes = StyleAttributes.PointAttributes.None;
            }
        }

    }
}
