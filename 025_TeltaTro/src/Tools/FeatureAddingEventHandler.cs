namespace TeltaTro.Tools
{
	/// <summary>
	/// Defines event to handle user addition of geometric objects.
	/// </summary>
	/// <param name="sender">The object that is raising the event.</param>
	/// <param name="e">Arguments for this event.</param>
	/// <remarks>
	/// <para>When developing integration logic an application will need to determine the geographic coordinates from source geometries, compute
	/// new geographic coordinate system from these and produce new geometries.</para>
	/// <para>The new geometries should be added to the collection referenced by the Features property.  After processing those geometries
	/// should be removed.</para>
	/// <para>The Layer referenced by the FeatureLayer property will be the layer that contains or will eventually contain the new geometries.  This may
	/// be the same layer that contained the original geometry. If the application is using more than one layer for integration the application
	/// should be prepared to handle instances where the FeatureLayper property references a different layer than one reference by an earlier
	/// FeatureAdding event.</para>
	/// <para>Changes to FeatureLayer and to Mode are ignored.</para>
	/// </remarks>
	public delegate void FeatureAddingEventHandler(object sender, FeatureAddingEventArgs e);
}
