using System;

namespace TeltaTro.Mapping
{
	/// <summary>
	/// An <see cref="TeltaTro.Mapping.IMapLayerFilter"/> implementation that allows a layer collection
	/// to filter the collection to return no layers.
	/// </summary>
	[Serializable]
	public class FilterNoLayers : TeltaTro.Mapping.IMapLayerFilter
	{
		#region IMapLayerFilter Members

		/// <summary>
		/// Never include any layers
		/// </summary>
		/// <param name="layer">the layer in question</param>
		/// <returns>false</returns>
		public bool IncludeLayer(IMapLayer layer)
		{
			// The layer is never inspected, so every input, null included, is excluded.
			return false;
		}
		#endregion

		#region Overridden methods

		/// <summary>
		/// Compares for equality
		/// </summary>
		/// <param name="obj">object in question</param>
		/// <returns>Is the passed in object equal to this one</returns>
		public override bool Equals(object obj)
		{
			// Check for reference equality
			if (obj == this)
				return true;

			// No state is held, so any two instances of this type are equal.
			FilterNoLayers filter = obj as FilterNoLayers;
			// All filters are equal to other instances of itself
			return (filter != null);
		}

		/// <summary>
		/// Returns a hashcode representing this object
		/// </summary>
		/// <returns>hash code</returns>
		public override int GetHashCode()
		{
			// A constant hash for all equal instances. It differs from the 0 used by
			// FilterAllLayers.
			return 1;
		}
		#endregion

	}
}
