namespace TeltaTro.Mapping.Thematics
{
	/// <summary>Defines an object that contains modifier thematic range objects.</summary>
	public interface IModifierThemeBins
	{
		/// <summary>Gets or sets a <see cref="ModifierThemeBin"/> at a specified index.</summary>
		ModifierThemeBin this[int index]
		{get;}

		/// <summary>Gets the total number of ranges in the <see cref="IModifierThemeBins"/> object.</summary>
		int Count{get; set;}
	}
}
