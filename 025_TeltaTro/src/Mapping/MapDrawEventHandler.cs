namespace TeltaTro.Mapping
{
	/// <summary>
	/// EventArgs supporting the Map.Drawing event.
	/// </summary>
	public delegate void MapDrawEventHandler(object sender, MapDrawEventArgs e);

}
