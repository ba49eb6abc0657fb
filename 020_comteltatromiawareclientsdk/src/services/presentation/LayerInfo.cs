using com.teltatro.miaware.clientsdk.common;
using com.teltatro.miaware.clientsdk.common.geometry;
using com.teltatro.miaware.clientsdk.stub;

namespace com.teltatro.miaware.clientsdk.services.presentation
{
	/// <summary>Information about a layer registered with the TeltaTro.miAware Map Service</summary>
	public class LayerInfo : LayerExtension
	{
		private FeatureCollectionMetadata m_featureCollectionMetadata = null;
		private Envelope m_bBoxContext= null;
		private string m_srsName = null;
		private bool m_rasterLayer = false;
		private bool m_rasterLayerSpecified = false;

		/// <summary>Constructs a new LayerInfo object</summary>
		public LayerInfo()
		{		
		}

		/// <summary>Constructs a new LayerInfo object from a LayerInfoType object</summary>
		internal LayerInfo(LayerInfoType xlsLI)
			:base(xlsLI)
		{
			// The base constructor has already read the shared layer fields. This part adds only
			// metadata, bounds, SRS and the raster flag.
			if(xlsLI != null)
			{
				if(xlsLI.FeatureCollectionMetaDataType != null)
				{
					m_featureCollectionMetadata = new FeatureCollectionMetadata(xlsLI.FeatureCollectionMetaDataType);
				}
				if(xlsLI.BBoxContext != null)
				{
					m_bBoxContext = new Envelope(xlsLI.BBoxContext);
				}
				m_srsName = xlsLI.srsName;
				m_rasterLayer = xlsLI.rasterLayer;
				// The flag is copied as received rather than through the rasterLayer setter, which
				// would always mark it specified.
				m_rasterLayerSpecified = xlsLI.rasterLayerSpecified;
			}
		}

		/// <summary> Contains the metadata for the feature collection.
		/// </summary>
		public virtual FeatureCollectionMetadata FeatureCollectionMetadata
		{
			get
			{
				return m_featureCollectionMetadata;
			}

			set
			{
				m_featureCollectionMetadata = value;
			}
		}

		/// <summary> The bounding box of a layer</summary>
		public virtual Envelope BBoxContext
		{
			get
			{
				return m_bBoxContext;
			}

			set
			{
				m_bBoxContext = value;
			}
		}

		/// <summary> The layer's Spatial Reference System Name</summary>
		public virtual string srsName
		{
			get
			{
				return m_srsName;
			}

			set
			{
				m_srsName = value;
			}
		}
		/// <summary> Indicates whether the layer is a raster layer.</summary>
		public virtual bool rasterLayer
		{
			get
			{
				return m_rasterLayer;
			}

			set
			{
				m_rasterLayer = value;
				// Assigning marks the value specified. rasterLayerSpecified has no setter, so the
				// mark cannot be cleared afterwards.
				m_rasterLayerSpecified = true;
			}
		}


		/// <summary> Gets value indicating whether the rasterLayer has been set</summary>
		public virtual bool rasterLayerSpecified
		{
			get
			{
				return m_rasterLayerSpecified;
			}
		}
	}
}
