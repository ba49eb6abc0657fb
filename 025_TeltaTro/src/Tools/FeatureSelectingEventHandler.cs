namespace TeltaTro.Tools
{
	/// <summary>
	/// <para>Defines a delegate that handles FeatureSelectingEvent.</para>
	/// </summary>
	public delegate void FeatureSelectingEventHandler(object sender, FeatureSelectingEventArgs e);
}
