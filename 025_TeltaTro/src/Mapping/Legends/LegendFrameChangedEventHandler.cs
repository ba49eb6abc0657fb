namespace TeltaTro.Mapping.Legends
{
	/// <summary>
	/// The event handler used when a LegendFrameChangedEvent is handled
	/// </summary>
	public delegate void LegendFrameChangedEventHandler(object sender, System.EventArgs e);
}
