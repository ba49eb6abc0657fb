using System;
using TeltaTro.Styles;

namespace TeltaTro.Mapping
{
	#region LabelModifierFilterFactory Class
	/// <summary>
	/// Filter Factory for <see cref="ILabelModifierFilter"/> objects.
	/// </summary>
	public sealed class LabelModifierFilterFactory
    {
        /// <summary>
        /// Create a filter to filter on the modifier alias.
        /// </summary>
        /// <param name="alias">Alias to search for.</param>
        /// <param name="ignoreCase">Flags whether case should be igonored.</param>
        public static ILabelModifierFilter FilterByAlias(string alias, bool ignoreCase)
		{
			return new FilterAliasImpl(alias, ignoreCase);
		}

        /// <summary>
        /// Create a filter to filter on the modifier visible value.
        /// </summary>
        /// <param name="visible">True if modifier are should be visible, false if
        /// the modifier are should be invisible.</param>
		public static ILabelModifierFilter FilterVisible(bool visible)
		{
			return new FilterVisibleImpl(visible);
		}

        /// <summary>
        /// Create a filter to filter on modifier type.
        /// </summary>
        /// <param name="types">One or more types to search for.</param>
        public static ILabelModifierFilter FilterByType(params Type[] types)
		{
			return new FilterByTypeImpl(types);
		}

		/// <summary>
		/// Create a compound filter containing multiple 'AND' filtering tests.
		/// </summary>
		/// <param name="filters">Filters to test.</param>
		/// <returns>A ILabelModifierFilter interface pointer that can be used to 
		/// test the criteria specified in each filter member.</returns>
		public static ILabelModifierFilter FilterAnd(params ILabelModifierFilter[] filters)
		{
			return new FilterAndImpl(filters);
		}

		/// <summary>
		/// Create a compound filter containing multiple 'OR' filtering tests.
		/// </summary>
		/// <param name="filters">Filters to test.</param>
		/// <returns>A ILabelModifierFilter interface pointer that can be used to 
		/// test the criteria specified in each filter member.</returns>
		public static ILabelModifierFilter FilterOr(params ILabelModifierFilter[] filters)
		{
			return new FilterOrImpl(filters);
		}

		/// <summary>
		/// Create a filter containing a single NOT filtering test.
		/// </summary>
		/// <returns>A ILabelModifierFilter interface pointer that can be used to 
		/// test the criteria specified in each filter member.</returns>
		public static ILabelModifierFilter FilterNot(ILabelModifierFilter filter)
		{
			return new FilterNotImpl(filter);
		}

		/// <summary>
		/// Filters are created only through the static factory methods.
		/// </summary>
		private LabelModifierFilterFactory()
		{
		}

        private class FilterAliasImpl : ILabelModifierFilter
        {
            private string _alias;
            private bool _ignoreCase;
            internal FilterAliasImpl(string alias, bool ignoreCase)
			{
				_alias = alias;
				_ignoreCase = ignoreCase;
			}

            public bool Include(LabelModifier modifier)
			{
				// Compares culture-sensitively, with case ignored when requested. A null alias
				// matches only a null filter alias.
				return (String.Compare(modifier.Alias, _alias, _ignoreCase) == 0);
			}
		}

        private class FilterVisibleImpl : ILabelModifierFilter
        {
            private bool _visible;
			internal FilterVisibleImpl(bool visible)
			{
				_visible = visible;
			}

            public bool Include(LabelModifier modifier)
			{
				// Compares against Visible, which also depends on the parent and the visible
				// range, not only on Enabled.
				return (_visible == modifier.Visible);
			}
		}

        private class FilterByTypeImpl : ILabelModifierFilter
        {
            private Type[] _types;
            internal FilterByTypeImpl(params Type[] types)
			{
				_types = types;
			}

            public bool Include(LabelModifier modifier)
			{
				// Matches the exact type or any subclass. An interface type never matches, and an
				// empty list matches nothing.
				foreach (Type t in _types)
					if (t == modifier.GetType() || modifier.GetType().IsSubclassOf(t))
						return true;
				return false;
			}
		}

        private class FilterAndImpl : ILabelModifierFilter
        {
            private ILabelModifierFilter[] _filters;
            internal FilterAndImpl(params ILabelModifierFilter[] filters)
			{
				_filters = filters;
			}

            public bool Include(LabelModifier modifier)
			{
				// Stops at the first filter that excludes; an empty list includes every modifier.
				foreach (ILabelModifierFilter f in _filters)
					if (!f.Include(modifier))
						return false;
				return true;
			}
		}

        private class FilterOrImpl : ILabelModifierFilter
        {
            private ILabelModifierFilter[] _filters;
			internal FilterOrImpl(params ILabelModifierFilter[] filters)
			{
				_filters = filters;
			}

            public bool Include(LabelModifier modifier)
			{
				// Stops at the first filter that includes; an empty list includes none.
				foreach (ILabelModifierFilter f in _filters)
					if (f.Include(modifier))
						return true;
				return false;
			}
		}

        private class FilterNotImpl : ILabelModifierFilter
        {
            private ILabelModifierFilter _filter;
			internal FilterNotImpl(ILabelModifierFilter filter)
			{
				_filter = filter;
			}

            public bool Include(LabelModifier modifier)
			{
				return !_filter.Include(modifier);
			}
		}
	}
	#endregion
}
