/*
 * Holds service-level WMS capabilities: identity strings, request URLs, version, keyword and
 * format lists, and the root of the layer tree. Setters enforce the required parts: Name, Title
 * and Version reject null, MapFormats and ExceptionTypes reject null or empty arrays, RootLayer
 * rejects null. GetLayer searches below RootLayer, so RootLayer must be assigned before any
 * lookup.
 */
using System;

namespace TeltaTro.Wms
{
	internal class Capabilities : ICapabilities
	{
		private string _name;
		private string _title;
		private string _abstract;

		private string _getCapabilitiesUrl;
		private string _getMapUrl;
		private string _getFeatureInfoUrl;
		private string _version;
		private string[] _keywordList;
		private string[] _mapFormats;
		private string[] _featureInfoFormats;
		private string[] _exceptionTypes;

		private IWmsLayer _rootLayer;

		public string Name
		{
			get
			{
				return _name;
			}
			set
			{
				if( (value == null) ) 
					throw new System.ArgumentNullException( WmsResourceManager.GetString("CapabilitiesMissingName") );

				_name = value;
			}
		}

		public string Title
		{
			get
			{
				return _title;
			}
			set
			{
				if( (value == null) ) 
					throw new ArgumentNullException( WmsResourceManager.GetString("CapabilitiesMissingTitle") );

				_title = value;
			}
		}

		public string Abstract
		{
			get
			{
				return _abstract;
			}
			set
			{
				_abstract = value;
			}
		}

		public string CapabilitiesRequestUrl
		{
			get
			{
				return _getCapabilitiesUrl;
			}
			set
			{
				_getCapabilitiesUrl = value;
			}
		}

		public string MapRequestUrl
		{
			get
			{
				return _getMapUrl;
			}
			set
			{
				_getMapUrl = value;
			}
		}

		public string FeatureInfoRequestUrl
		{
			get
			{
				return _getFeatureInfoUrl;
			}
			set
			{
				_getFeatureInfoUrl = value;
			}
		}

		public string Version
		{
			get
			{
				return _version;
			}
			set
			{
				if( (value == null) ) 
					throw new ArgumentNullException( WmsResourceManager.GetString("CapabilitiesMissingVersion") );

				_version = value;
			}
		}

		public string[] KeywordList
		{
			get
			{
				return _keywordList;
			}
			set
			{
				_keywordList = value;
			}
		}

		public string[] MapFormats
		{
			get
			{
				return _mapFormats;
			}
			set
			{
				// A zero-length array counts as missing, and both cases throw ArgumentException
				// rather than ArgumentNullException.
				if( (value == null) || (value.Length == 0) ) 
					throw new ArgumentException( WmsResourceManager.GetString("CapabilitiesMissingMapFormats") );
				
				_mapFormats = value;
			}
		}

		public string[] FeatureInfoFormats
		{
			get
			{
				return _featureInfoFormats;
			}
			set
			{
				_featureInfoFormats = value;
			}
		}

		public string[] ExceptionTypes
		{
			get
			{
				return _exceptionTypes;
			}
			set
			{
				if( (value == null) || (value.Length == 0) ) 
					throw new ArgumentException( WmsResourceManager.GetString("CapabilitiesMissingExceptionFormats") );
				
				_exceptionTypes = value;
			}
		}

		public IWmsLayer RootLayer
		{
			get
			{
				return _rootLayer;
			}
			set
			{
				if( (value == null) ) 
					throw new ArgumentException( WmsResourceManager.GetString("CapabilitiesMissingLayers") );
				
				_rootLayer = value;
			}
		}

		public IWmsLayer GetLayer( string layerName )
		{
			// Null is rejected here because String.Compare treats two nulls as equal, so the
			// search would otherwise return the first layer that has no Name.
			if( layerName == null ) 
				throw new ArgumentNullException( "layerName" );

			return GetLayer( _rootLayer, layerName );
		}

		/// <summary>
		/// Depth-first pre-order search with a case-insensitive match: a layer is checked before
		/// its children, and each child's subtree is finished before the next sibling. For example,
		/// root A with children B (holding c) and C returns the c under B when searching for "C".
		/// Unnamed layers never match but their children are searched; every visited Layers array
		/// must be non-null.
		/// </summary>
		protected IWmsLayer GetLayer( IWmsLayer layer, string layerName )
		{
			IWmsLayer wl = null;

			if( String.Compare( layerName, layer.Name, true ) == 0 ) 
				return layer;

			foreach( IWmsLayer childLayer in layer.Layers )
			{
				wl = GetLayer( childLayer, layerName );
				if( wl != null ) 
					return wl;
			}
			return null;
		}

		internal Capabilities()
		{
		}
	}
}
