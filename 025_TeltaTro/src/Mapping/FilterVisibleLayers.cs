using System;

namespace TeltaTro.Mapping
{
	/// <summary>
	/// A Map Layer Filter for one of an <see cref="TeltaTro.Mapping.IMapLayerList"/> based on whether they are visible or not
	/// </summary>
	[Serializable]
	public class FilterVisibleLayers : TeltaTro.Mapping.IMapLayerFilter
	{
		
		private bool _visible;

		#region Constructor

		/// <summary>
		/// The constructor requires a <see cref="System.Boolean"/> value to match against
		/// </summary>
		/// <param name="visible"> whether to allow visible layers or invisible layers</param>
		public FilterVisibleLayers(bool visible)
		{
			_visible = visible;
		}

		#endregion
		#region IMapLayerFilter Members


		/// <summary>
		/// Checks the <see cref="IsVisible"/> property for matching the stored <see cref="Visible"/> Property
		/// </summary>
		/// <param name="layer">layer being tested</param>
		/// <returns>True for match, false otherwise</returns>
		public bool IncludeLayer(IMapLayer layer)
		{
			// The layer must be non-null. With false, only hidden layers pass.
			return (_visible == layer.IsVisible);
		}
		#endregion

		#region Properties
		/// <summary>
		/// The visibility state that matching layers are required to have
		/// </summary>
		public bool Visible
		{
			get { return _visible; }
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

			FilterVisibleLayers filter = obj as FilterVisibleLayers;
			if (filter == null)
				return false;

			// Two filters are equal when they require the same visibility.
			return (filter._visible == this._visible);
		}

		/// <summary>
		/// Returns a hashcode representing this object
		/// </summary>
		/// <returns>hash code</returns>
		public override int GetHashCode()
		{
			// The hash depends only on _visible, matching Equals. The values are the reverse of
			// FilterEnabledLayers, which does not matter because the two types never compare
			// equal.
			if (_visible == false)
				return 0;
			else
				return 1;
		}
		#endregion
                 
	}
}
