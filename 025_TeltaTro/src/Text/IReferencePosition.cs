namespace TeltaTro.Text
{
	/// <summary>
	/// Provides object that controls were a font is anchored.
	/// </summary>
	public interface IReferencePosition
	{
		/// <summary>
		/// Gets or sets the Geometry.
		/// </summary>
		TeltaTro.Geometry.FeatureGeometry Geometry {get;set;}

		/// <summary>
		/// Gets or sets the RecalculateReferencePosition.
		/// </summary>
		RecalculateReferencePosition Recalculate {get;set;}

		/// <summary>
		/// Gets the anchor point.
		/// </summary>
		TeltaTro.Geometry.Point Anchor{get;}

		/// <summary>
		/// Gets or sets the LineInterval.
		/// </summary>
		double LineInterval {get;set;}
	}
}
