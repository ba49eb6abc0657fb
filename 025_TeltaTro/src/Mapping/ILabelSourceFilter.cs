namespace TeltaTro.Mapping
{
	/// <summary>Defines an object that is responsible for deciding whether a <see cref="LabelSource"/> is included or not.</summary>
	public interface ILabelSourceFilter
	{
		/// <summary>Filtering logic that determines whether a given label source should be included or not.</summary>
		/// <param name="source">LabelSource to be filtered.</param>
		/// <returns>True if the LabelSource should be included, false otherwise.</returns>
		bool Include(LabelSource source);
	}
}
