/*
 * Records which filter features a WFS server advertises: spatial, scalar, id, temporal,
 * conformance and function parts. Behaviour depends on an exact match of the version string. Under
 * "1.0.0" the spatial and scalar parts are required, and the id, temporal, conformance and
 * function getters throw NotImplementedException. Under any other version every getter returns
 * what was passed, null included. Conformance only wraps a list of constraints.
 */
using System;
using System.Collections;

namespace TeltaTro.Wfs.Client
{
	public  class FilterCapabilities
	{
		SpatialCapabilities _spatialCaps = null;
		ScalarCapabilities _scalarCaps= null;
		Id_Capabilities _idCaps = null;
		TemporalCapabilities _temporalCaps = null;
		Conformance _conformance = null;
		IList _functions = null;
		private string _wfs_version = null;


		/// <summary>
		/// wfs_version must not be null because Equals is called on it. Only "1.0.0" rejects a null
		/// spatialCaps or scalarCaps.
		/// </summary>
		public FilterCapabilities(SpatialCapabilities spatialCaps, ScalarCapabilities scalarCaps,Id_Capabilities idCaps,TemporalCapabilities temporalCaps,Conformance conformance,IList functions,string wfs_version)
		{
			if (wfs_version.Equals("1.0.0"))
			{
				if(spatialCaps == null) throw new ArgumentNullException("spatialCaps", TeltaTro.Engine.Session.Current.Resources.GetString("ArgumentNullException", new object [] {"spatialCaps"}));
				if(scalarCaps == null) throw new ArgumentNullException("scalarCaps", TeltaTro.Engine.Session.Current.Resources.GetString("ArgumentNullException", new object [] {"scalarCaps"}));
			}

			_spatialCaps = spatialCaps;
			_scalarCaps = scalarCaps;
			_idCaps = idCaps;
			_temporalCaps = temporalCaps;
			_conformance = conformance;
			_functions = functions;
			_wfs_version = wfs_version;
		}
		/// <summary>
		/// Passes nulls for the other parts with version "1.0.0". Their getters then throw instead
		/// of returning null.
		/// </summary>
		public FilterCapabilities(SpatialCapabilities spatialCaps, ScalarCapabilities scalarCaps):this(spatialCaps,scalarCaps,null,null,null,null,"1.0.0")
		{
		}


		public ScalarCapabilities ScalarCapabilities
		{
			get{return _scalarCaps;}
		}
		public SpatialCapabilities SpatialCapabilities
		{
			get{return _spatialCaps;}
		}

		public Id_Capabilities Id_Capabilities
		{
			get
			{
				// This is the reverse of FeatureTypeList.Operations: these parts exist only for
				// versions other than "1.0.0". For example, with "1.1.0" the getter returns
				// _idCaps, which may be null.
				if(_wfs_version.Equals("1.0.0"))
					throw new NotImplementedException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Wfs.Client.NotSuppoertedOperation", new object[]{"FilterCapabilities.Id_Capabilities", "1.0.0"}));
				return _idCaps;
			}
		}
		public TemporalCapabilities TemporalCapabilities
		{
			get
			{
				if(_wfs_version.Equals("1.0.0"))
					throw  new NotImplementedException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Wfs.Client.NotSuppoertedOperation", new object[]{"FilterCapabilities.TemporalCapabilities", "1.0.0"}));
				return _temporalCaps;
			}
		}
		public Conformance Conformance
		{
			get
			{
				if(_wfs_version.Equals("1.0.0"))
					throw new NotImplementedException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Wfs.Client.NotSuppoertedOperation", new object[]{"FilterCapabilities.Conformance", "1.0.0"}));
				return _conformance;
			}
		}
		public IList Functions
		{
			get
			{
				if(_wfs_version.Equals("1.0.0"))
					throw  new NotImplementedException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Wfs.Client.NotSuppoertedOperation", new object[]{"FilterCapabilities.Functions", "1.0.0"}));
				return _functions;
			}
		}
		public string WfsVersion
		{
			get{return _wfs_version;}
		}
	}
	public class Conformance
	{
		IList _constraints=null;
		/// <summary>
		/// Stores the list as given, with no null check.
		/// </summary>
		public Conformance(IList constraints)
		{
			_constraints = constraints;
		}
		public IList Constraints
		{
			get{return _constraints;}

		}
	}
}
