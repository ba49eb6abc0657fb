namespace TeltaTro.ToolsWrapper
{
	using TeltaTro.GeoObjectDocWrapper;
	using TeltaTro.StylesWrapper;
#if DUPLICATE_COPY // built from the copy in 048_TeltaTro/src/TeltaTro/ToolsWrapper/mWindowWrapper_Automatic_layout_only.cs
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
#endif
}
