/*
 * Rebuilds a BitmapPointStyle during deserialization. It loads the style from the element found
 * under the tag BitmapPointStyle serializes with, or else uses a default bitmap point style.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

using TeltaTro.Engine;

namespace TeltaTro.Styles
{
    [Serializable]
    internal sealed class BitmapSymbolDeserializer : StyleDeserializer
    {
        private const string _tagBitmapSymbolInnerXml = "BitmapPointStyleInnerXml";

        BitmapSymbolDeserializer(SerializationInfo info, StreamingContext context) : base(info, _tagBitmapSymbolInnerXml)
        {
            if (_elStyle != null)
            {
                _style = _loader.LoadPointStyle(_elStyle);
            }
            else
            {
                // The default constructor sets BitmapAll. Resetting to None means that
                // BitmapPointStyle.ApplyStyle copies nothing from this fallback.
                _style = new TeltaTro.Styles.BitmapPointStyle();
                ((TeltaTro.Styles.BitmapPointStyle)_style).Attributes = TeltaTro.Styles.StyleAttributes.PointAttributes.None;
            }
        }
    }
}
