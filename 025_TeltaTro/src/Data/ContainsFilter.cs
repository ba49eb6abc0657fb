using System;
using TeltaTro.Geometry;

namespace TeltaTro.Data
{
	/// <summary>
	/// ContainsFilter is used to create a SQL expression that searches for objects that are within a specified geometry.
	/// </summary>
	public class ContainsFilter:SpatialFilter
	{
		/// <summary>
		/// Creates a new instance of theContainsFilter object.
		/// </summary>
		/// <param name="geometry">The geometry that will be used when determining if an object is contained within.</param>
		/// <param name="searchType">The type of spatial search that will be performed.</param>
		public ContainsFilter(FeatureGeometry geometry, ContainsType searchType):base(geometry)
		{
			if (!Enum.IsDefined(typeof(ContainsType), searchType))
				throw new System.ComponentModel.InvalidEnumArgumentException();
			_searchType = searchType;
		}

		/// <summary>
		/// Dictates whether the IncludeAll, Include or the Centroid option will be used when 
		/// determing if an object is considered to be contained within the FeatureModifierObject.
		/// </summary>
		public ContainsType Type
		{
			get { return _searchType; }
			set	{
					if (!Enum.IsDefined(typeof(ContainsType), value))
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
			// Partial keeps a candidate that lies partly within the geometry, which the engine's
			// SQL writes as Intersects.
			switch (_searchType)
			{
				case ContainsType.Geometry:
				// Here the parameter geometry has to contain the row geometry, so the order of the
				// operands matters.
				return paramName + " Contains MI_Geometry";

				case ContainsType.Centroid:
				return "MI_Geometry CentroidWithin " + paramName;

				case ContainsType.Partial:
				return "MI_Geometry Intersects " + paramName;
			}
			return null;
		}
		private ContainsType _searchType;
	}
}
