/*
 * Holds a parsed WFS capabilities document for version 1.0.0 or 2.0.0. The version string given at
 * construction decides which arguments must be non-null and which getters throw. Members that
 * belong only to 1.0.0 throw NotImplementedException when read on a "2.0.0" object. Members that
 * belong only to 2.0 throw when read on a "1.0.0" object. FeatureTypeList and FilterCapabilities
 * are shared and never throw.
 */
using TeltaTro.Engine;

namespace TeltaTro.Wfs.Client
{
	/// <summary>
	/// This class corresponds to the WFS_Capability element in the WFS 1.0 specification.
	/// </summary>
	public class WfsCapabilities
	{
		private Service _service;
		private Capability _capability;
		private FeatureTypeList _featureTypeList;
		private FilterCapabilities _filterCapabilities;

		//WFS 2.0
		private ServiceIdentification _serviceIdentification;
		private ServiceProvider _serviceProvider;
		private OperationsMetadata _operationsMetadata;

		/// <summary>
		/// Every version guard tests this field with an exact string match against "1.0.0" or
		/// "2.0.0". Any other value, such as "1.1.0", passes every guard, so all getters simply
		/// return whatever was stored.
		/// </summary>
		private string _wfs_version;

		/// <summary>
		/// Consructor.
		/// </summary>
		public WfsCapabilities(Service service, Capability capability,
			FeatureTypeList featureTypes,
			FilterCapabilities filterCapabilities, 
			ServiceIdentification serviceIdentification,
			ServiceProvider serviceProvider,
			OperationsMetadata operationsMetadata,
			string wfs_version)
		{
			// Calling Equals on the argument means a null wfs_version throws
			// NullReferenceException here, before any null check runs. The four null checks below
			// apply only to "1.0.0". For a "2.0.0" object these members are stored unchecked and
			// may be null.
			if (wfs_version.Equals("1.0.0"))
			{
				if (service == null)
					throw new System.ArgumentNullException("service",
						Session.Current.Resources.GetString("ArgumentNullException", "service"));
				
				if (capability == null)
					throw new System.ArgumentNullException("capability",
						Session.Current.Resources.GetString("ArgumentNullException", "capability"));
				
				if (featureTypes == null)
					throw new System.ArgumentNullException("featureTypes",
						Session.Current.Resources.GetString("ArgumentNullException", "featureTypes"));
				
				if (filterCapabilities == null)
					throw new System.ArgumentNullException("filterCapabilities",
						Session.Current.Resources.GetString("ArgumentNullException", "filterCapabilities"));
			}

			// Every argument is stored whatever the version, so a 1.0.0 object can still hold 2.0
			// members that its getters refuse to expose.
			_service = service;
			_capability = capability;
			_featureTypeList = featureTypes;
			_filterCapabilities = filterCapabilities;

			_serviceIdentification = serviceIdentification;
			_serviceProvider = serviceProvider;
			_operationsMetadata = operationsMetadata;

			_wfs_version = wfs_version;
		}

		/// <summary>
		/// Constructor for WFS 1.0.0
		/// </summary>
		public WfsCapabilities(Service service, Capability capability,
								FeatureTypeList featureTypes,
								FilterCapabilities filterCapabilities
							  )
			: this(service, capability, featureTypes, filterCapabilities, 
					null, null, null, "1.0.0")
		{ }

		/// <summary>
		/// Returns the service metadata.
		/// </summary>
		public Service Service
		{
			get
			{
				// Only "2.0.0" is blocked here. Any other version, including unrecognised ones,
				// returns _service, which can be null outside 1.0.0.
				if (_wfs_version.Equals("2.0.0"))
					throw new System.NotImplementedException(
						Session.Current.Resources.GetString(
							"TeltaTro.Wfs.Client.NotSuppoertedOperation",
							"WfsCapabilities.Service", "2.0.0"));

				return _service;
			}
		}

		/// <summary>
		/// Returns the service capability.
		/// </summary>
		public Capability Capability
		{
			get
			{
				if (_wfs_version.Equals("2.0.0"))
					throw new System.NotImplementedException(
						Session.Current.Resources.GetString(
							"TeltaTro.Wfs.Client.NotSuppoertedOperation",
							"WfsCapabilities.Capability", "2.0.0"));

				return _capability;
			}
		}

		/// <summary>
		/// Returns the Feature Type List.
		/// </summary>
		public FeatureTypeList FeatureTypeList
		{
			get
			{
				// There is no version guard here. For a 2.0.0 object this can be null, because the
				// constructor checks it only for 1.0.0.
				return _featureTypeList;
			}
		}

		/// <summary>
		/// Returns the Filter Capabilities.
		/// </summary>
		public FilterCapabilities FilterCapabilities
		{
			get
			{
				return _filterCapabilities;
			}
		}

		/// <summary>
		/// Returns the WFS Version.
		/// </summary>
		public string Version
		{
			get
			{
				return _wfs_version;
			}
		}

		/// <summary>
		/// Returns the Service Identification of a WFS 2.0 service.
		/// </summary>
		public ServiceIdentification ServiceIdentification
		{
			get
			{
				// On a "2.0.0" object this returns the stored value as given, possibly null, since
				// no 2.0 argument is ever null-checked.
				if (_wfs_version.Equals("1.0.0"))
					throw new System.NotImplementedException(
						Session.Current.Resources.GetString(
							"TeltaTro.Wfs.Client.NotSuppoertedOperation",
							"WfsCapabilities.ServiceIdentification", "1.0.0"));

				return _serviceIdentification;
			}
		}

		/// <summary>
		/// Returns the Service Provider of a WFS 2.0 service.
		/// </summary>
		public ServiceProvider ServiceProvider
		{
			get
			{
				if (_wfs_version.Equals("1.0.0"))
					throw new System.NotImplementedException(
						Session.Current.Resources.GetString(
							"TeltaTro.Wfs.Client.NotSuppoertedOperation",
							"WfsCapabilities.ServiceProvider", "1.0.0"));

				return _serviceProvider;
			}
		}

		/// <summary>
		/// Returns the Operations Metadata of a WFS 2.0 service.
		/// </summary>
		public OperationsMetadata OperationsMetadata
		{
			get
			{
				// This getter follows the same pattern as ServiceIdentification and
				// ServiceProvider: it throws only for "1.0.0" and otherwise returns the stored,
				// unchecked reference.
				if (_wfs_version.Equals("1.0.0"))
					throw new System.NotImplementedException(
						Session.Current.Resources.GetString(
							"TeltaTro.Wfs.Client.NotSuppoertedOperation",
							"WfsCapabilities.OperationsMetadata", "1.0.0"));

				return _operationsMetadata;
			}
		}
	}
}
