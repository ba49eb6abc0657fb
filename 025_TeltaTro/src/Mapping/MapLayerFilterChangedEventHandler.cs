namespace TeltaTro.Mapping
{
	/// <summary>
	/// <para>Defines a delegate for the MapLayerFilterChanged event.</para>
	/// <para>Subclassed EventArgs that are used when the layer filter for a map has changed.</para>
	/// </summary>
	public delegate void MapLayerFilterChangedEventHandler(object sender, MapLayerFilterChangedEventArgs e);
}
