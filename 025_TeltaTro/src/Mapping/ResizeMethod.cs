namespace TeltaTro.Mapping
{
	/// <summary>
	/// <para>Enumerates the possible methods for treating the map's content when the map view is resized.</para>
	/// </summary>
	public enum ResizeMethod
	{
		/// <summary>
		/// <para>Indicates the scale will remain constant when the map view is resized. Depending on the direction of the resize, and the aspect ratio between the new and old widths and heights, this mode could meaningfully alter the bounds of the map's contents.</para>
		/// </summary>
		PreserveScale = 0,

		/// <summary>
		/// <para>Indicates the bounds of the map's contents will be changed so as to preserve the map's magnification relative to the original view.</para>
		/// </summary>
		PreserveZoom = 1
	}
}
