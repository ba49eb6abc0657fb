namespace TeltaTro.Tools
{
	/// <summary>
	/// Defines the delegate for a feature changed event.
	/// </summary>
	public delegate void FeatureChangedEventHandler(object sender, FeatureChangedEventArgs e);

}
