using System;

namespace TeltaTro.Mapping
{
	/// <summary>
	/// A Map Layer Filter for one of an <see cref="TeltaTro.Mapping.IMapLayerList"/> based on whether they are enabled or not
	/// </summary>
	[Serializable]
	public class FilterEnabledLayers : TeltaTro.Mapping.IMapLayerFilter
	{
		
		private bool _enabled;

		#region Constructor

		/// <summary>
		/// The constructor requires a <see cref="System.Boolean"/> value to match against
		/// </summary>
		/// <param name="enabled">whether to allow enabled layers or disabled layers</param>
		public FilterEnabledLayers(bool enabled)
		{
			_enabled = enabled;
		}

		#endregion
		#region IMapLayerFilter Members

		/// <summary>
		/// Checks the <see cref="Enabled"/> property for matching the stored <see cref="Enabled"/> Property
		/// </summary>
		/// <param name="layer">layer being tested</param>
		/// <returns>True for match, false otherwise</returns>
		public bool IncludeLayer(IMapLayer layer)
		{
			// The layer must be non-null. With false, only disabled layers pass.
			return (_enabled == layer.Enabled);
		}
		#endregion

		#region Properties
		/// <summary>
		/// Gets the enabled state that matching layers are required to have
		/// </summary>
		public bool Enabled
		{
			get { return _enabled; }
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

			FilterEnabledLayers filter = obj as FilterEnabledLayers;
			if (filter == null)
				return false;

			// Two filters are equal when they require the same enabled state.
			return (filter._enabled == this._enabled);
		}

		/// <summary>
		/// Gets a hashcode representing this object
		/// </summary>
		/// <returns>hash code</returns>
		public override int GetHashCode()
		{
			// The hash depends only on _enabled, matching Equals, and the two states give
			// different values.
			if (_enabled == false)
				return 1;
			else
				return 0;
		}
		#endregion
	}
}
