/*
 * Rebuilds a GridStyle during deserialization from the XML the base constructor reads under this
 * tag, and GetRealObject returns that style.
 */
using System;
using TeltaTro.StylesWrapper;
namespace TeltaTro.Styles
{
	[Serializable]
	internal sealed class GridStyleDeserializer : StyleDeserializer 
	{
		const string _tagGridStyleInnerXml  = "GridStyleInnerXml";
		private GridStyleDeserializer(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context )
			:base(info, _tagGridStyleInnerXml)
		{
			if(_elStyle != null)				
				_style   = _loader.LoadGridStyle(_elStyle);
			else
			{
				// With no stored element, the result is a GridStyle without inflections and with
				// no attributes set.
				_style = new GridStyle(new Inflection[] {});
				((GridStyle)_style).Attributes = StyleAttributes.ImageAttributes.None;
			}
		}
	}
}
