namespace TeltaTro.ToolsWrapper
{
	using System;
	using TeltaTro.GeoObjectDocWrapper;
	using TeltaTro.DataAccessWrapper;
	
#if DUPLICATE_COPY // built from the copy in 048_TeltaTro/src/TeltaTro/ToolsWrapper/mWindowWrapper_Automatic_layout_only.cs
	/// <summary>
	/// Summary description for mIToolData.
	/// </summary>

	internal interface IToolData
	{
		bool GetSnapMode ();
		/// <summary>
		/// The tolerance is a 16-bit value, so it cannot go above 32767.
		/// </summary>
		Int16 GetSnapTolerance ();
		bool GetInfoTipMode ();
		IViewLayerFilter GetVLFilterInfoTip ();
		IViewLayerFilter GetVLFilterSnap ();
		/// <summary>
		/// Searches from the given layer; the layer where a match is found is returned through the
		/// ref parameter.
		/// </summary>
		string GetInfoTipExpression (	mGeoObjectVLayer pmgeoobjectvlayerSearch,
										ref mGeoObjectVLayer ppmgeoobjectvlayerFound);
	}
#endif
}
