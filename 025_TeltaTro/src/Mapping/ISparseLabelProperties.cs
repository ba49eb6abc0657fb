namespace TeltaTro.Mapping
{
	/// <summary>
	/// Interface used to apply specific settings to applicable labels. Each attribute setting can be remotely applied
	/// on an individual bases.
	/// </summary>
	public interface ISparseLabelProperties : ILabelProperties
	{
		/// <summary>
		/// Get/sets the Attributes that indicate which properties are moderated by this object.
		/// </summary>
		LabelAttribute Attributes { get; set; }

		/// <summary>
		/// Sets all attributes to indicate that Labels will be changed when this object is applied to a layer.
		/// </summary>
		void SetApplyAll();

		/// <summary>
		/// Sets all properties to indicate that no Labels will be changed when this object is applied to a layer.
		/// </summary>
		void SetApplyNone();

		/// <summary>
		/// Checks the given attributes against the attributes moderated by this object.
		/// </summary>
		bool CheckAttributes(LabelAttribute attributes);
	}
}
