namespace TeltaTro.Mapping
{
	/// <summary>Defines an object that is responsible for deciding whether a <see cref="IMapLayer"/> is included or not.</summary>
	public interface IMapLayerFilter
	{
		/// <summary>Filtering logic that determines whether a given layer should be included or not.</summary>
		/// <param name="layer">Layer to be filtered.</param>
		/// <returns>True if the layer should be included, false otherwise.</returns>
		bool IncludeLayer(IMapLayer layer);
	}
}
