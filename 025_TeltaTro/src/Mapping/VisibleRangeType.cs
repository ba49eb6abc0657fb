namespace TeltaTro.Mapping
{
	/// <summary>Represents the type of visibility limit.</summary>
	public enum VisibleRangeType
	{
		/// <summary>Represents a zoom-type visibility limit.</summary>
		Zoom = 0,
		
		/// <summary>Represents a scale-type visibility limit.</summary>
		Scale = 1
	}
}
