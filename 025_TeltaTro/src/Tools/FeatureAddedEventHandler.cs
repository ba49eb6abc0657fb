namespace TeltaTro.Tools
{
	/// <summary>
	/// Delegate that handles FeatureAdded events.
	/// </summary>
	public delegate void FeatureAddedEventHandler(object sender, FeatureAddedEventArgs e);
}
