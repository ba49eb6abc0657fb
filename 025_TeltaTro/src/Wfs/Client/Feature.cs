/*
 * Describes the feature types a WFS server offers, and the list that holds them, as objects whose
 * values are set once in a constructor and then only read. Null checks depend on an exact match of
 * the version string. Only "1.0.0" requires a name and an srs for a feature type, and a non-empty
 * list for the list object. Other versions accept nulls. The shorter FeatureType constructor
 * always uses "1.0.0", so the checks always apply to it. Error messages are looked up in the
 * current engine session's resources.
 */
using System;
using System.Collections;

namespace TeltaTro.Wfs.Client
{
	/// <summary>
	/// Summary description for FeatureType.
	/// </summary>
	public class FeatureType
	{
		string _name = null;
		string _title = null;
		string _abstract = null;
		string _keywords = null;
		string _srs = null;
		string _defaultCRS = null;
		IList _otherCRSs = null;
		Operations _operations;
		IList _latLongBoundingBoxes;
		IList _metedataURLs;
		private string _wfs_version = null;

		public FeatureType(string name, string title, string Abstract, string keywords, string srs, Operations operations, IList latLongBoundingBoxes, IList metadataUrls, string defaultCRS, IList otherCRSs, string wfs_version)
		{
			// wfs_version must not be null because Equals is called on it. The match is exact and
			// case-sensitive, so a version such as "1.1.0" skips both null checks and stores null
			// name or srs as given.
			if(wfs_version.Equals("1.0.0"))
			{
				if (name == null) throw new ArgumentNullException("name", TeltaTro.Engine.Session.Current.Resources.GetString("ArgumentNullException", new object [] {"name", 0}));
				if(srs == null) throw new ArgumentNullException("srs", TeltaTro.Engine.Session.Current.Resources.GetString("ArgumentNullException", new object [] {"srs", 0}));
			}
			_name = name;
			_title = title;
			_abstract = Abstract;
			_keywords = keywords;
			_srs = srs;
			_operations = operations;
			_latLongBoundingBoxes = latLongBoundingBoxes;
			_metedataURLs = metadataUrls;
			_defaultCRS = defaultCRS;
			_otherCRSs = otherCRSs;
			_wfs_version =wfs_version;
		}
		/// <summary>
		/// Fills defaultCRS and otherCRSs with null and fixes the version to "1.0.0". Callers of
		/// this overload must therefore pass a non-null name and srs.
		/// </summary>
		public FeatureType(string name, string title, string Abstract, string keywords, string srs, Operations operations, IList latLongBoundingBoxes, IList metadataUrls):this(name,title,Abstract,keywords,srs,operations,latLongBoundingBoxes,metadataUrls,null,null,"1.0.0")
		{
		}

		public string Name
		{
			get{return _name;}
		}

		public string Title
		{
			get{return _title;}
		}

		public string Abstract
		{
			get{return _abstract;}
		}

		public string Keywords
		{
			get {return _keywords;}
		}

		public string Srs
		{
			get{return _srs;}
		}

		public Operations Operations
		{
			get{return _operations;}
		}

		public IList LatLongBoundingBoxes
		{
			get{return _latLongBoundingBoxes;}
		}

		public IList MetadataURLs
		{
			get{return _metedataURLs;}
		}

		public string DefaultCRS
		{
			get{return _defaultCRS;}
		}

		public IList OtherCRS
		{
			get{return _otherCRSs;}
		}
		public string WfsVersion
		{
			get{return _wfs_version;}
		}

	}

	public class FeatureTypeList
	{
		Operations _operations = null;

		IList _featureTypes = null;

		string _wfs_version =null;
		/// <summary>
		/// With the default version, a null featureTypes throws ArgumentNullException and a list
		/// with Count 0 throws ArgumentOutOfRangeException. Any other version accepts both.
		/// </summary>
		public FeatureTypeList(Operations operations, IList featureTypes, string wfs_version="1.0.0")
		{
			if(wfs_version.Equals("1.0.0"))
			{
				if(featureTypes == null) throw new ArgumentNullException("featureTypes", TeltaTro.Engine.Session.Current.Resources.GetString("ArgumentNullException", new object [] {"featureTypes"}));
				if(featureTypes.Count < 1) throw new ArgumentOutOfRangeException("featureTypes", TeltaTro.Engine.Session.Current.Resources.GetString("ArgumentNullException", new object [] {"featureTypes"}));
			}
			_wfs_version = wfs_version;
			_operations = operations;
			_featureTypes = featureTypes;
			_wfs_version = wfs_version;
		}

		public Operations Operations
		{
			get
			{
				// Operations can be read only under version "1.0.0". For any other version this
				// getter throws NotImplementedException, even when an operations object was passed
				// to the constructor.
				if (_wfs_version.Equals("1.0.0"))
					return _operations;
				else
					throw new NotImplementedException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Wfs.Client.NotSuppoertedOperation", new object[]{"FeatureTypeList.Operations", "1.0.0"}));
			}
		}

		public IList FeatureTypes
		{
			get{return _featureTypes;}
		}

		public string WfsVersion
		{
			get{return _wfs_version;}
		}
	}

}
