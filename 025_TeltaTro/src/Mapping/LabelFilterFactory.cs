using System;

namespace TeltaTro.Mapping
{

    /// <summary>
    /// A factory class for creating a new Label filter.
    /// </summary>
	public sealed class LabelFilterFactory
	{
        /// <summary>
        /// Creates a filter instance to include all labels based on whether they have been selected or not
        /// </summary>
        /// <param name="selected">Boolean indicates if a Label should be included if it has been selected</param>
        /// <returns>A <see cref="ILabelFilter"/> object which representing the criteria</returns>
        public static ILabelFilter FilterSelected(bool selected)
		{
			// The new filter compares each label's Selected flag with this value, so passing false
			// keeps only unselected labels.
			return new FilterSelectedImpl(selected);
		}

        /// <summary>
        /// Creates a filter instance to evaluate multiple labelfilters with a boolean AND
        /// </summary>
        /// <param name="filters">An arry of paramters to the Filter</param>
        /// <returns>A <see cref="ILabelFilter"/> object which representing the criteria</returns>
        public static ILabelFilter FilterAnd(params ILabelFilter[] filters)
		{
			// With no filters the AND filter includes every label. Evaluation stops at the first
			// filter that rejects.
			return new FilterAndImpl(filters);
		}

		/// <summary>
		/// Creates a filter instance to evaluate multiple labelfilters with a boolean OR
		/// </summary>
        /// <param name="filters">An arry of paramters to the Filter</param>
		/// <returns>A <see cref="ILabelFilter"/> object which representing the criteria</returns>
		public static ILabelFilter FilterOr(params ILabelFilter[] filters)
		{
			// With no filters the OR filter includes no label. Evaluation stops at the first
			// filter that accepts.
			return new FilterOrImpl(filters);
		}

		/// <summary>
		/// Creates a filter instance to "not" an existing filter.
		/// </summary>
        /// <param name="filter">The filter to negate</param>
		/// <returns>A <see cref="ILabelFilter"/> object which representing the criteria</returns>
		public static ILabelFilter FilterNot(ILabelFilter filter)
		{
			return new FilterNotImpl(filter);
		}

		/// <summary>
		/// Private so that filters are only obtained through the static methods.
		/// </summary>
		private LabelFilterFactory()
		{
		}

		#region Private Implementation Classes
		private sealed class FilterSelectedImpl : ILabelFilter
		{
			bool m_selected;

			internal FilterSelectedImpl(bool selected)
			{
				m_selected = selected;
			}

			public bool Include(Label label)
			{
				return (label.Selected == m_selected);
			}
		}

		private sealed class FilterAndImpl : ILabelFilter
		{
			ILabelFilter[] _filters;
			
			internal FilterAndImpl(params ILabelFilter[] filters)
			{
				// The array is kept as given, not copied, so later changes to a caller-built array
				// change what this filter evaluates.
				_filters = filters;
			}

			public bool Include(Label label)
			{
				foreach (ILabelFilter filter in _filters)
				{
					if (!filter.Include(label))
						return false;
				}
				return true;
			}
		}

		private sealed class FilterOrImpl : ILabelFilter
		{
			ILabelFilter[] _filters;
			
			internal FilterOrImpl(params ILabelFilter[] filters)
			{
				_filters = filters;
			}

			public bool Include(Label label)
			{
				foreach (ILabelFilter filter in _filters)
				{
					if (filter.Include(label))
						return true;
				}
				return false;
			}
		}
		
		private sealed class FilterNotImpl : ILabelFilter
		{
			ILabelFilter _filter;
			
			internal FilterNotImpl(ILabelFilter filter)
			{
				_filter = filter;
			}

			public bool Include(Label label)
			{
				return !_filter.Include(label);
			}
		}
		#endregion
	}
}
