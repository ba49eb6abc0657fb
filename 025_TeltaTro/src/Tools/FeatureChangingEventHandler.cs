namespace TeltaTro.Tools
{
	/// <summary>Defines delegate signature of event handlers for <see cref="Tools.Tool.FeatureChangingEvent"/>.</summary>
	/// <param name="sender">Event source.</param>
	/// <param name="e">FeatureChangingEventArgs that contains the event data.</param>
	public delegate void FeatureChangingEventHandler(object sender, FeatureChangingEventArgs e);
}
