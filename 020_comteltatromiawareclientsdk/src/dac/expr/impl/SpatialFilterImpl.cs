using System;
using Geometry = com.teltatro.miaware.clientsdk.common.geometry.Geometry;
using com.teltatro.miaware.clientsdk.dac.attribute;

namespace com.teltatro.miaware.clientsdk.dac.expr.impl
{

	/// <summary>
	/// Base for spatial filters. A spatial filter has no children and no parameters, so it is
	/// always resolved.
	/// </summary>
	public abstract class SpatialFilterImpl : FilterImpl
	{

		private Geometry m_geometry;
		private System.String m_geometryColumn;

		public virtual System.String GeometryAttributeColumn
		{
			set
			{
				m_geometryColumn = value;
			}
			get
			{
				return m_geometryColumn;
			}
		}//end of GeometryAttributeColumn property

		public virtual Geometry Geometry
		{
			set
			{
				m_geometry = value;
			}
			get
			{
				return m_geometry;
			}
		}//end of Geometry property


		public static FilterType[] SupportedFilters
		{
			get
			{
				// The third slot holds the enum's default value, not a named filter type.
				return new FilterType[]{FilterType.CONTAINS_FILTER, FilterType.DISTANCE_FILTER, default(FilterType), FilterType.OVERLAP_FILTER};
			}
		}//end of SupportedFilters property

		public override bool IsValid
		{
			get
			{
				// The geometry column is mandatory. The geometry itself is not checked here.
				if (m_geometryColumn == null || m_geometryColumn.Length == 0)
				{
					// Invalid filters throw rather than return false, so callers must catch
					// InvalidFilterException.
					throw new InvalidFilterException(this, "ERROR_36");
				}
				try
				{
					return true;
				}
				catch (System.Exception cause)
				{
					throw new InvalidFilterException(this, cause);
				}
			}
		}//end of IsValid property

		public override int ChildrenCount
		{
			get
			{
				return 0;
			}
		}//end of ChildrenCount property

		public override IScalarAttributeParameter[] Parameters
		{
			get
			{
				return null;
			}
		}//end of Parameters property

		public override System.String[] ParameterNames
		{
			get
			{
				return null;
			}
		}//end of ParameterNames property
  


		/// <summary>
		/// Leaf node, so no child exists at any index and null is returned.
		/// </summary>
		public override IFilter RemoveChildNode(int index)
		{
			return null;
		}//end of RemoveChildNode method


		public override IFilter GetChildNode(int index)
		{
			return null;
		}//end of GetChildNode method


		public override System.String ToString()
		{
			System.Text.StringBuilder b = new System.Text.StringBuilder();
			b.Append("Filter Type.................:" + FilterType);
            b.Append("\nTarget Geometry  Attribute..:" + GeometryAttributeColumn);
			b.Append("\nFilter Geometry.............:" + Geometry);
			return b.ToString();
		}//end of ToString method

		public override bool IsResolved
		{
			get
			{
				return true;
			}
		}//end of IsResolved property


		public override IScalarAttributeParameter GetParameter(string name)
		{
			return null;
		}//end of GetParameter method


		/// <summary>
		/// A spatial filter has no parameters, so the value is ignored.
		/// </summary>
		public override void SetParameter(string name, string value_Renamed)
		{
			// There are no parameters to set.
		}//end of SetParameter method

	}//end of SpatialFilterImpl class

}//end of namespace com.teltatro.miaware.clientsdk.dac.expr.impl
