using System;
using System.Collections;

namespace TeltaTro.Wms
{
	/// <summary>
	/// One node in the layer tree. SRS, bounds and styles are inherited from the parent and merged
	/// on every read, so the results always reflect the parent's current values.
	/// </summary>
	internal class WmsLayer : IWmsLayer
	{
		private readonly WmsLayer _parentLayer;

		private string _name;
		private string _title;
		private string _abstract;
		private string[] _srs;
		private Hashtable _bounds;
		private IWmsStyle[] _styles;
		private IWmsLayer[] _layers;

		private string _minScaleDenominator;
		private string _maxScaleDenominator;

		private TeltaTro.Wms.Attribution _attribution;

		private TeltaTro.Wms.Metadata[] _metadataURLs;
		private TeltaTro.Wms.FeatureList[] _featureListURLs;

		public override string ToString()
		{
			return this.Title;
		}

		public string Name
		{
			get
			{
				return _name;
			}
			set
			{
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
					throw new ArgumentNullException( WmsResourceManager.GetString("LayerMissingTitle") );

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

		// The SRS list is inherited from the parent layer and merged
		// with this layer's own entries.
		public string[] Srs
		{
			get
			{
				// If this is the root layer just return its set of 
				// SRS. - No need to inherit from anybody
				if( _parentLayer == null ) 
					return _srs;

				// A child whose SRS was never set has a null array, and this check throws.
				if( _srs.Length == 0 ) 
					return _parentLayer.Srs;

				ArrayList list = new ArrayList( _parentLayer.Srs );
				foreach( string s in _srs )
				{
					if( !list.Contains( s ) ) 
						list.Add( s );
				}
				list.Sort();
				return (string[])list.ToArray( typeof(string) );
			}
			set
			{
				_srs = value;
			}
		}

		/// <summary>
		/// Unlike Srs, this list is sorted on every path, the root included.
		/// </summary>
		internal ArrayList SrsList
		{
			get
			{
				ArrayList list = null;

				// If this is the root layer just return its set of SRS
				// No need to inherit from any layer before it.
				if( _parentLayer == null ) 
					list = new ArrayList( _srs );
				else if( _srs.Length == 0 ) 
					list = _parentLayer.SrsList;
				else
				{
					list = new ArrayList( _parentLayer.Srs );
					foreach( string s in _srs )
					{
						if( !list.Contains( s ) ) 
							list.Add( s );
					}
				}

				list.Sort();
				return list;
			}
		}
	
		/// <summary>
		/// A child's entry for an SRS replaces the parent's entry for the same SRS. The parent
		/// table is cloned so that it is not changed. A root layer returns its own table, so
		/// callers must not modify it.
		/// </summary>
		private Hashtable BoundsHashtable
		{
			get
			{
				// If this is the root layer just return its set of 
				// bounds - No need to inherit from anybody
				if( _parentLayer == null ) 
					return _bounds;

				if( _bounds.Count == 0 ) 
					return _parentLayer.BoundsHashtable;

				// The clone keeps the parent's comparer, so keys are matched ignoring case
				// throughout the chain.
				Hashtable newHashtable = (Hashtable) _parentLayer.BoundsHashtable.Clone();
				foreach( WmsBounds wb in _bounds.Values )
				{
					if( newHashtable.Contains( wb.Srs ) ) 
						newHashtable.Remove( wb.Srs );
					newHashtable.Add( wb.Srs, wb );
				}

				return newHashtable;
			}
		}

		public WmsBounds[] Bounds
		{
			get
			{
				// Order follows the hashtable, so it is not stable and not sorted.
				return (WmsBounds[])(new ArrayList( BoundsHashtable.Values )).ToArray(typeof(WmsBounds));
			}
			set
			{
				if( (value == null) || (value.Length == 0) ) 
					throw new ArgumentNullException( WmsResourceManager.GetString("LayerMissingBounds") );

				// Keys are compared under the current culture, ignoring case, so "epsg:4326" and
				// "EPSG:4326" are one entry. Two bounds with the same SRS in the array make Add
				// throw.
				_bounds = new Hashtable( StringComparer.CurrentCultureIgnoreCase );
				foreach( WmsBounds wb in value )
				{
					_bounds.Add( wb.Srs, wb );
				}
			}
		}

		/// <summary>
		/// Adds or replaces the entry for one SRS. A later call with the same SRS replaces the
		/// earlier one.
		/// </summary>
		internal void AddBounds( WmsBounds bounds )
		{
			// Only get the Bounds Collection if we haven't already gotten it.
			if( _bounds == null ) 
				_bounds = new Hashtable( StringComparer.CurrentCultureIgnoreCase );

			if( _bounds.Contains( bounds.Srs ) ) 
				_bounds.Remove( bounds.Srs );
			_bounds.Add( bounds.Srs, bounds );
		}
	

		public IWmsStyle[] Styles
		{
			get
			{
				// If this is the root layer just return its set of 
				// styles - No need to inherit from anybody
				if( _parentLayer == null ) 
					return _styles;

				// A child whose styles were never set has a null array, and this check throws.
				if( _styles.Length == 0 ) 
					return _parentLayer.Styles;

				ArrayList styleList = new ArrayList( _parentLayer.Styles );
				IWmsStyle[] newStyleArray;
				// Items are cast to WmsStyle, so any other implementation of IWmsStyle throws
				// here. Duplicates are detected with WmsStyle.Equals, and the parent's styles come
				// first.
				foreach( WmsStyle s in _styles )
				{
					if( !styleList.Contains( s ) ) 
						styleList.Add( s );
				}

				newStyleArray = (WmsStyle[])styleList.ToArray( typeof(WmsStyle) );
				return newStyleArray;
			}
			set
			{
				_styles = value;
			}
		}

		public IWmsLayer[] Layers
		{
			get
			{
				return _layers;
			}
			set
			{
				_layers = value;
			}
		}

		/// <summary>
		/// Case-insensitive search over the inherited styles. Returns the first match, or null if
		/// none matches.
		/// </summary>
		public IWmsStyle GetStyle( string styleName )
		{
			foreach( IWmsStyle style in Styles )
			{
				if( String.Compare( style.Name, styleName, true ) == 0 ) 
					return style;
			}
			return null;
		}

		public WmsBounds GetBounds( string srs )
		{
			if( srs == null ) 
				return null;

			// A missing SRS gives null. Lookup ignores case, because the key comparer does.
			return BoundsHashtable[srs] as WmsBounds;
		}

		public string MinScaleDenominator
		{
			get
			{
				return _minScaleDenominator;
			}
			set
			{
				_minScaleDenominator = value;
			}
		}

		public string MaxScaleDenominator
		{
			get
			{
				return _maxScaleDenominator;
			}
			set
			{
				_maxScaleDenominator = value;
			}
		}

		public Attribution Attribution
		{
			get
			{
				return _attribution;
			}
			set
			{
				_attribution = value;

			}
		}
		public TeltaTro.Wms.Metadata[] MetadataURLs
		{
			get
			{
				return _metadataURLs;
			}
			set
			{
				_metadataURLs = value;

			}

		}

		public TeltaTro.Wms.FeatureList[] FeatureListURLs
		{
			get
			{
				return _featureListURLs;
			}
			set
			{
				_featureListURLs = value;

			}

		}

		internal WmsLayer( WmsLayer parentLayer )
		{
			_parentLayer = parentLayer;
		}
	}
}
