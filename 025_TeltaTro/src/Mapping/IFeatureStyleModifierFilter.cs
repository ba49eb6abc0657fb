namespace TeltaTro.Mapping
{
	/// <summary>Defines an object that is responsible for deciding whether a <see cref="FeatureStyleModifier"/> is included or not.</summary>
	public interface IFeatureStyleModifierFilter
	{
		/// <summary>Filtering logic that determines whether a given modifier should be included or not.</summary>
		/// <param name="modifier">FeatureStyleModifier to be filtered.</param>
		/// <returns>True if the modifier should be included, false otherwise.</returns>
		bool Include(FeatureStyleModifier modifier);
	}
}
