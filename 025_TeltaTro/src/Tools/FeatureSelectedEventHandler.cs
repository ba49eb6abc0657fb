namespace TeltaTro.Tools
{
	/// <summary>
	/// <para>Delegate that custom event handlers use to implement custom feature selection logic.</para>
	/// </summary>
	public delegate void FeatureSelectedEventHandler(object sender, FeatureSelectedEventArgs e);
}
