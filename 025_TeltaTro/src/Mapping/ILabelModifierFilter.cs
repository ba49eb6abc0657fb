namespace TeltaTro.Mapping
{
	/// <summary>Defines an object that is responsible for deciding whether a <see cref="LabelModifier"/> is included or not.</summary>
	public interface ILabelModifierFilter
	{
		/// <summary>Filtering logic that determines whether a given modifier should be included or not.</summary>
		/// <param name="modifier">LabelModifier to be filtered.</param>
		/// <returns>True if the modifier should be included, false otherwise.</returns>
		bool Include(LabelModifier modifier);
	}
}
