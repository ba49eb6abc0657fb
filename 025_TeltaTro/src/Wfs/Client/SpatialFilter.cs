using TeltaTro.Geometry;
using TeltaTro.Engine;

namespace TeltaTro.Wfs.Client
{
	/// <summary>
	/// Spatial Filters per WFS 1.0.0
	/// </summary>
	public abstract class SpatialFilter : IFilter
	{
		#region Private Members
		/// <summary>
		/// Base for the binary spatial tests. Both members are required and never null, which
		/// Equals and GetHashCode rely on.
		/// </summary>
		private PropertyName _propertyName;
		private Geometry.Geometry _geometry;
		#endregion

		/// <summary>
		/// FilterType
		/// </summary>
		public abstract FilterType FilterType{get;}

		#region Constructors

		/// <summary>
		/// Spatial Filter
		/// </summary>
		/// <param name="propertyName"></param>
		/// <param name="geometry"></param>
		protected SpatialFilter(PropertyName propertyName, Geometry.Geometry geometry)
		{
			// Rejecting nulls here lets Equals and GetHashCode dereference both fields without
			// checks.
			if(propertyName==null)
				throw new System.ArgumentNullException("propertyName", Session.Current.Resources.GetString("ArgumentNullException", "propertyName"));
            
			if(geometry==null)
				throw new System.ArgumentNullException("geometry", Session.Current.Resources.GetString("ArgumentNullException", "geometry"));

			_propertyName=propertyName;
			_geometry=geometry;
		}
		#endregion

		#region Properties of SpatialFilter

		//serializer will construct the filter based on the public readonly properties

		/// <summary>
		/// PropertyName
		/// </summary>
		public PropertyName PropertyName
		{
			get{return _propertyName;}
		}

		/// <summary>
		/// Geometry
		/// </summary>
		public Geometry.Geometry Geometry
		{
            get { return _geometry; }
        }
		#endregion
        /// <summary>
		/// Equals
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		public override bool Equals(object obj)
		{
			// The reference check comes first, so an instance equals itself without comparing its
			// geometry.
			if(obj==(object)this)
				return true;
			SpatialFilter spatialOp = obj as SpatialFilter;
			if(spatialOp==null)
				return false;
			// The comparison uses only the property and the geometry, so two different subclasses
			// with the same operands compare equal.
			return (spatialOp._propertyName.Equals(this._propertyName) && spatialOp._geometry.Equals(this._geometry));
		}

		/// <summary>
		/// GetHashCode
		/// </summary>
		/// <returns></returns>
		public override int GetHashCode()
		{
			// The hash is 17 plus 37 times each part. For part hashes 1 and 2: 17 + 37 + 74 = 128.
			int hash = 17;
			hash = 37 * this._propertyName.GetHashCode() + hash;
            hash = 37 * this._geometry.GetHashCode() + hash;
			return hash;
		}
	}
}
