namespace TeltaTro.Mapping
{
	/// <summary>Defines a type of parameter that is used to specify visibility.</summary>
	public interface IVisibilityConstraint
	{
		/// <summary>Gets or sets whether the layer is enabled or disabled.</summary>
		bool Enabled {get; set;}

		/// <summary>Gets or sets whether the layer uses a visibility range.</summary>
		bool VisibleRangeEnabled {get; set;}

		/// <summary>Gets or sets the visibility range of the layer.</summary>
		VisibleRange VisibleRange {get; set;}
	}
}
