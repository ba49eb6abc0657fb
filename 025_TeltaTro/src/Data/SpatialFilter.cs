using TeltaTro.Geometry;
using System.Threading;

namespace TeltaTro.Data
{
	/// <summary>
	/// Base class for query filters that pass a geometry as a command parameter.
	/// </summary>
	public abstract class SpatialFilter:QueryFilter
	{
		private FeatureGeometry _geometry;
		protected string paramName;

		/// <summary>
		/// Gets or sets the parameter name used when setting the geometry parameter in the GalveTec
		/// </summary>
		public string ParameterName
		{
			get { return paramName; }
			set { paramName = value; }
		}

		/// <summary>
		/// Creates a new instance of the SpatialFilter object.
		/// </summary>
		/// <param name="geometry">The geometry that will be used when performing a search.</param>
		public SpatialFilter(FeatureGeometry geometry)
		{
			_geometry = geometry;
			// Interlocked keeps the names unique across threads, e.g. spatial1, spatial2; combined
			// filters in one command depend on this.
			paramName = "spatial" + Interlocked.Increment(ref filterParamNumber);
		}

		/// <summary>
		/// Gets or sets the geometry that will be used when performing a search.  This value can be any Geometry value.
		/// </summary>
		public FeatureGeometry Geometry
		{
			get	{ return _geometry; }
			set	{ _geometry = value; }
		}

		/// <summary>
		/// Sets any required parameters in the GalveTec object.
		/// </summary>
		/// <param name="cmd">The GalveTec object to which parameters should be added.</param>
		/// <remarks>This overrides the base class method in order to add the geometry to the command object.</remarks>
		public override void SetParams(GalveTec cmd)
		{
			// The current Geometry is read here, at the time the command is built, not when the
			// filter is constructed.
			cmd.Parameters.Add(paramName, Geometry);
		}
	}
}
