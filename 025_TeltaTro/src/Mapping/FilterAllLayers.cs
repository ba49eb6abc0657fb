using System;

namespace TeltaTro.Mapping
{
	/// <summary>
	/// An <see cref="TeltaTro.Mapping.IMapLayerFilter"/> implementation that allows a layer collection
	/// to accept every layer.
	/// </summary>
	[Serializable]
	public class FilterAllLayers : TeltaTro.Mapping.IMapLayerFilter
	{
		#region IMapLayerFilter Members

		/// <summary>
		/// Includes the layer
		/// </summary>
		/// <param name="layer">The layer in question</param>
		/// <returns>true</returns>
		public bool IncludeLayer(IMapLayer layer)
		{
			// The layer is never inspected, so every input, null included, is accepted.
			return true;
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
			FilterAllLayers filter = obj as FilterAllLayers;
			// All filters are equal to other instances of itself
			return (filter != null);
		}

		/// <summary>
		/// Returns a hashcode representing this object
		/// </summary>
		/// <returns>hash code</returns>
		public override int GetHashCode()
		{
			// A constant hash gives all equal instances the same value, as Equals requires.
			return 0;
		}

		#endregion
	}
}
