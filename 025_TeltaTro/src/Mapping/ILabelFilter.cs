namespace TeltaTro.Mapping
{
	/// <summary>Defines an object that is responsible for deciding whether a <see cref="Label"/> is included or not.</summary>
	public interface ILabelFilter
	{
		/// <summary>Filtering logic that determines whether a given label should be included or not.</summary>
		/// <param name="label">Label to be filtered.</param>
		/// <returns>True if the label should be included, false otherwise.</returns>
		bool Include(Label label);
	}
}
