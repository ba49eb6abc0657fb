namespace TeltaTro.Mapping
{
	using System;
	using TeltaTro.Data;
	using TeltaTro.Engine;
	using TeltaTro.Geometry;
	using TeltaTro.Styles;

	/// <summary>
	/// Subclass of <see cref="FeatureViewerView"/>
	/// </summary>
	[Serializable]
	public class MapView : FeatureViewerView
	{
		/// <summary>
		/// Class constructor.
		/// </summary>
		/// <param name="center">
		/// The center coordinate to center the map on.
		/// </param>
		/// <param name="zoom">
		/// The amount to zoom in on a map.
		/// </param>
		public MapView(DPoint center, Distance zoom) : base(center, zoom)
		{
		}
	}
}
