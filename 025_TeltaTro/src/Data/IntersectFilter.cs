using System;
using TeltaTro.Geometry;

namespace TeltaTro.Data
{
	/// <summary>
	/// IntersectFilter is used to create a SQL expression that searches for objects that are intersect with a specified geometry.
	/// </summary>
	public class IntersectFilter:SpatialFilter
	{
		/// <summary>
		/// Creates a new instance of the IntersectFilter object.
		/// </summary>
		/// <param name="geometry">The geometry that will be used when determining if a feature intersects.</param>
		/// <param name="searchType">How to determine if a feature intersects.</param>
		public IntersectFilter(FeatureGeometry geometry, IntersectType searchType):base(geometry)
		{
			if (!Enum.IsDefined(typeof(IntersectType), searchType))
					throw new System.ComponentModel.InvalidEnumArgumentException();
			_searchType = searchType;
		}

		/// <summary>
		/// Gets or sets how to determine if a feature intersects.
		/// </summary>
		public IntersectType Type
		{
			get { return _searchType; }
			set	{
					if (!Enum.IsDefined(typeof(IntersectType), value))
						throw new System.ComponentModel.InvalidEnumArgumentException();
					_searchType = value;
				}
		}

		/// <summary>
		/// Gets the SQL expression that should be used as part of the where clause.
		/// </summary>
		/// <returns>Returns the SQL expression to be used as part of a where clause.</returns>
		public override string GetSqlExpression()
		{
			switch (_searchType)
			{
				case IntersectType.Geometry:
					return "MI_Geometry intersects " + paramName;
			
				case IntersectType.Bounds:
					// The bounds form compares only the row envelope with the parameter, which is
					// cheaper but less exact than the geometry form.
					return "MI_Envelope(MI_Geometry) intersects " + paramName;
			}
			return null;
		}
		private IntersectType _searchType;
	}
}
