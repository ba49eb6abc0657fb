namespace TeltaTro.ToolsWrapper
{
	using TeltaTro.GeoObjectDocWrapper;
	using TeltaTro.StylesWrapper;
	/// <summary>
	/// Summary description for mIAddToolData.
	/// </summary>
	internal interface IAddToolData
	{
		/// <summary>
		/// Gives the layer and default styles that new objects receive.
		/// </summary>
		mGeoObjectVLayer GetGeoObjectVLayer();
		ISymbol GetPntStyle();
		Pen GetLineStyle();
		mAreaStyle GetAreaStyle();
		mTextStyle GetTextStyle();
	}
}
