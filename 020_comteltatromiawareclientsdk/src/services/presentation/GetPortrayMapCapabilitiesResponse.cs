/*
 * Turns a GetPortrayMapCapabilities response from the stub types into SDK objects and exposes each
 * capability list as a settable property. All conversion happens in the stub-taking constructor,
 * which branches on the exact runtime type of the response. The plain type yields only formats,
 * SRS, layer names and style names. The Ex type also yields basemaps, named, grid and dynamic
 * layers, fonts, spatial contents and countries. Basemaps are kept as a names array and a
 * descriptions array, which the AvailableBasemaps property packs and unpacks on each access.
 */
namespace com.teltatro.miaware.clientsdk.services.presentation
{
	using System;
	using com.teltatro.miaware.clientsdk.common;
	using com.teltatro.miaware.clientsdk.common.geometry;
	using com.teltatro.miaware.clientsdk.stub;

	/// <summary> Capabilities describe a resource available from a service.</summary>
	public class GetPortrayMapCapabilitiesResponse : com.teltatro.miaware.clientsdk.common.Response
	{

		/// <summary>
		/// Leaves every capability null; callers fill the properties themselves.
		/// </summary>
		public GetPortrayMapCapabilitiesResponse()
		{
		}

		/// <summary>
		/// A null response leaves every property null, the same as the parameterless constructor.
		/// </summary>
		public GetPortrayMapCapabilitiesResponse(com.teltatro.miaware.clientsdk.stub.GetPortrayMapCapabilitiesResponseType gpTr)
		{
			if (gpTr != null)
			{
				// GetType() equality matches exact types only, so any other subclass of the
				// response type falls through both branches and leaves every property null.
				if (gpTr.GetType() == typeof(GetPortrayMapCapabilitiesResponseType))
				{
					// On the plain type an empty array is treated like a missing one, and the
					// property stays null.
					if (gpTr.AvailableFormats != null && gpTr.AvailableFormats.Length > 0)
					{
						AvailableFormats = gpTr.AvailableFormats;
					}
					if (gpTr.AvailableSRS != null && gpTr.AvailableSRS.Length > 0)
					{
						AvailableSRS = gpTr.AvailableSRS;
					}

					// Layers from the plain type land in the deprecated AvailableLayerNames, not
					// in AvailableNamedLayer.
					if (gpTr.AvailableLayers != null && gpTr.AvailableLayers.Length > 0)
					{
						AvailableLayerNames = gpTr.AvailableLayers;
					}
					if (gpTr.AvailableStyles != null && gpTr.AvailableStyles.Length > 0)
					{
						AvailableStyleNames = gpTr.AvailableStyles;
					}

					
				}
				else if (gpTr.GetType() == typeof(GetPortrayMapCapabilitiesResponseTypeEx))
				{
					GetPortrayMapCapabilitiesResponseTypeEx gpTREx = (GetPortrayMapCapabilitiesResponseTypeEx)gpTr;
					// Unlike the plain branch, these four checks test for null only, so an empty
					// array from an Ex response is kept as an empty array.
					if (gpTREx.AvailableFormats != null)
					{
						AvailableFormats = ((GetPortrayMapCapabilitiesResponseType)gpTREx).AvailableFormats;
					}
					if (gpTREx.AvailableSRS != null)
					{
						AvailableSRS = ((GetPortrayMapCapabilitiesResponseType)gpTREx).AvailableSRS;
					}

					if (gpTREx.AvailableLayers != null)
					{
						AvailableLayerNames = ((GetPortrayMapCapabilitiesResponseType)gpTREx).AvailableLayers;
					}
					if (gpTREx.AvailableStyles != null)
					{
						AvailableStyleNames = ((GetPortrayMapCapabilitiesResponseType)gpTREx).AvailableStyles;
					}
					if (gpTREx.AvailableBasemaps != null)
					{
						AvailableBaseMapsType xlsAvailableBaseMaps = gpTREx.AvailableBasemaps;

						if (xlsAvailableBaseMaps != null)
						{
                            // Stored straight into the field before the wrapper is built. The
                            // AvailableBasemaps assignment below then replaces both backing fields
                            // with what the wrapper reports.
                            availableBasemapNames = xlsAvailableBaseMaps.BasemapName;
                            AvailableBaseMap availableBaseMaps = new AvailableBaseMap(availableBasemapNames);

                            // This local has the same name as the field and hides it inside the
                            // constructor, so the field is only filled through the
                            // AvailableBasemaps setter below.
                            AvailableBaseMapDescription[] baseMapDescription = null;
                            // Descriptions exist only when the basemap container is exactly the Ex
                            // type and has Basemap entries; otherwise the wrapper carries names
                            // alone.
                            if (xlsAvailableBaseMaps.GetType() == typeof(AvailableBaseMapsTypeEx))
							{
                                AvailableBaseMapsTypeEx availableBaseMapsEx = (AvailableBaseMapsTypeEx)xlsAvailableBaseMaps;
                                if (availableBaseMapsEx != null && availableBaseMapsEx.Basemap !=null && availableBaseMapsEx.Basemap.Length > 0)
								{
                                    baseMapDescription = new AvailableBaseMapDescription[availableBaseMapsEx.Basemap.Length];
                                    for (int i = 0; i < availableBaseMapsEx.Basemap.Length; i++)
                                    {
                                        baseMapDescription[i] = new AvailableBaseMapDescription();
                                        // Names and descriptions are paired by index: entry i of
                                        // Basemap takes name i of BasemapName. BasemapName must
                                        // therefore have at least as many entries as Basemap, or
                                        // the lookup throws IndexOutOfRangeException.
                                        baseMapDescription[i].BaseMapName = xlsAvailableBaseMaps.BasemapName[i];
                                        // Each description gets a one-element bounding box array
                                        // built from that basemap's BBoxContext.
                                        Envelope[] bbox = new Envelope[1];
                                        bbox[0] = new Envelope(availableBaseMapsEx.Basemap[i].BBoxContext);
                                        baseMapDescription[i].BoundingBox = bbox;
                                    }
                                    availableBaseMaps.BaseMap = baseMapDescription;
								}

							}

							AvailableBasemaps = availableBaseMaps;
						}
					}

					// Each stub named layer is wrapped by the AvailableNamedLayer constructor at
					// the same index, so the SDK array keeps the server's order and length. Fonts,
					// spatial contents and dynamic layers below follow the same pattern.
					if (gpTREx.AvailableNamedLayers != null && gpTREx.AvailableNamedLayers.Length > 0)
					{

						AvailableNamedLayer = new AvailableNamedLayer[gpTREx.AvailableNamedLayers.Length];
						for (int i = 0; i < gpTREx.AvailableNamedLayers.Length; i++)
						{
							AvailableNamedLayer[i] = new AvailableNamedLayer(gpTREx.AvailableNamedLayers[i]);
						}

					}
					if (gpTREx.AvailableGridLayers != null && gpTREx.AvailableGridLayers.Length > 0)
					{
						// Grid layer names are copied element by element into a new array rather
						// than sharing the stub's array.
						AvailableGridLayers = new System.String[gpTREx.AvailableGridLayers.Length];
						for (int i = 0; i < gpTREx.AvailableGridLayers.Length; i++)
						{
							AvailableGridLayers[i] = gpTREx.AvailableGridLayers[i];
						}
					}

					if (gpTREx.AvailableNamedLayers != null && gpTREx.AvailableNamedLayers.Length > 0)
					{

						AvailableNamedLayer = new AvailableNamedLayer[gpTREx.AvailableNamedLayers.Length];

						for (int i = 0; i < gpTREx.AvailableNamedLayers.Length; i++)
						{
							AvailableNamedLayer[i] = new AvailableNamedLayer(gpTREx.AvailableNamedLayers[i]);
						}

					}
					if (gpTREx.AvailableFonts != null && gpTREx.AvailableFonts.Length > 0)
					{
						
						AvailableFont = new AvailableFont[gpTREx.AvailableFonts.Length];

						for (int i = 0; i < gpTREx.AvailableFonts.Length; i++)
						{
							AvailableFont[i] = new AvailableFont(gpTREx.AvailableFonts[i]);
						}

					}
					if (gpTREx.AvailableSpatialContents != null && gpTREx.AvailableSpatialContents.Length > 0)
					{
						
						AvailableSpatialContent = new AvailableSpatialContent[gpTREx.AvailableSpatialContents.Length];

						for (int i = 0; i < gpTREx.AvailableSpatialContents.Length; i++)
						{
							AvailableSpatialContent[i] = new AvailableSpatialContent(gpTREx.AvailableSpatialContents[i]);
						}

					}
					if (gpTREx.AvailableDynamicLayers != null && gpTREx.AvailableDynamicLayers.Length > 0)
					{
						
						AvailableDynamicLayer = new AvailableDynamicLayer[gpTREx.AvailableDynamicLayers.Length];

						for (int i = 0; i < gpTREx.AvailableDynamicLayers.Length; i++)
						{
							AvailableDynamicLayer[i] = new AvailableDynamicLayer(gpTREx.AvailableDynamicLayers[i]);
						}

					}
					if (gpTREx.AvailableCountries != null)
					{
						if (gpTREx.AvailableCountries.Country != null && gpTREx.AvailableCountries.Country.Length > 0)
						{
							// Sized to the full Country list, so a null country entry leaves a
							// null slot at its index instead of shortening the array. For example,
							// a code, a null entry and another code give a three-element array
							// with null in the middle.
							m_availableCountries = new String[gpTREx.AvailableCountries.Country.Length];
							for (int i = 0; i < gpTREx.AvailableCountries.Country.Length; i++)
							{
								if (gpTREx.AvailableCountries.Country[i] != null)
								{
									m_availableCountries[i] = gpTREx.AvailableCountries.Country[i].isocc;
								}
							}    
						}
						// The default country is read independently of the list, so it can be set
						// even when no countries are listed.
						if (gpTREx.AvailableCountries.defaultCountry != null)
						{
							m_defaultCountry = gpTREx.AvailableCountries.defaultCountry;
						}
					}
				}
			}
		}

        /// <summary> The AvailableSRS field specifies the coordinate systems supported by this
        /// resource.
        /// </summary>

        public virtual System.String[] AvailableSRS
        {
            get
            {
                return availableSRS;
            }

            set
            {
                availableSRS = value;
            }
        }
        /// <summary> AvailableSRS field specifies the coordinate systems supported by this resource.</summary>
        private System.String[] availableSRS;

		/// <summary> The AvailableLayerNames field identifies the layers supported by this service.</summary>
        /// @deprecated - Use AvailableNamedLayers instead.
        public virtual System.String[] AvailableLayerNames
		{
            get
            {
                return availableLayerNames;
            }

            set
            {
                availableLayerNames = value;
            }

		}
        /// <summary> AvailableLayerNames field specifies the Layers which are supported by this service.</summary>
        private System.String[] availableLayerNames;

        /// <summary> The AvailableFormats  field specifies the formats supported by this resource.
        /// </summary>
        public virtual System.String[] AvailableFormats
        {
            get
            {
                return availableFormats;
            }

            set
            {
                availableFormats = value;
            }

        }
        /// <summary> AvailableFormats field specifies the formats supported by this resource.</summary>
        private System.String[] availableFormats;
		
        /// <summary> The AvailableStyleNames field identifies the device specific layer styles supported by this service.</summary>
        public virtual System.String[] AvailableStyleNames
        {
            get
            {
                return availableStyleNames;
            }

            set
            {
                availableStyleNames = value;
            }
        }
        /// <summary> AvailableStyleNames field specifies the device specific layer styles which are supported by this service.</summary>
        private System.String[] availableStyleNames;


        /// <summary>
        /// Builds a fresh AvailableBaseMap from the two backing arrays on every read, or returns
        /// null when no names are stored. Setting BaseMap on the returned object changes nothing
        /// here unless it is assigned back.
        /// </summary>
        public virtual AvailableBaseMap AvailableBasemaps
        {
            get
            {
                if (availableBasemapNames != null)
                {
                    AvailableBaseMap availableBaseMaps = new AvailableBaseMap(availableBasemapNames);
                    if (baseMapDescription != null)
                        availableBaseMaps.BaseMap = baseMapDescription;
                    return availableBaseMaps;
                }
                else
                    return null;
            }
            set
            {
                // A null value is ignored and the previous names and descriptions stay, so this
                // setter cannot clear the basemaps.
                if (value != null)
                {
                    availableBasemapNames = value.BaseMapName;
                    baseMapDescription = value.BaseMap;
                }
            }
        }
        /// <summary>
        /// Backing state for AvailableBasemaps. The names decide whether the getter returns
        /// anything, and the descriptions are attached only when present.
        /// </summary>
        private  string[] availableBasemapNames = null;
		private  AvailableBaseMapDescription[] baseMapDescription = null;


		/// <summary> A set of Named-Layers that are supported by this service.</summary>
        public AvailableNamedLayer[] AvailableNamedLayer
		{
			get
			{
				return m_AvailableNameLayer;
			}
			set
			{
				m_AvailableNameLayer = value;
			}
			
		}
        private AvailableNamedLayer[] m_AvailableNameLayer;


		/// <summary> A set of AvailableGridLayers that are supported by this service.</summary>
		public System.String[] AvailableGridLayers
		{
			get
			{
				return m_AvailableGridLayers;
			}
			set
			{
				m_AvailableGridLayers = value;
			}
		}
        private System.String[] m_AvailableGridLayers;


		/// <summary> A set of AvailableDynamicLayers that are supported by this service.</summary>
		public AvailableDynamicLayer[] AvailableDynamicLayer
		{
			get
			{
				return m_AvailableDynamicLayer;
			}
			set
			{
				m_AvailableDynamicLayer = value;
			}
			
		}
        private AvailableDynamicLayer[] m_AvailableDynamicLayer;


		/// <summary> A set of AvailableFonts that are supported by this service.</summary>
		public AvailableFont[] AvailableFont
		{
			get
			{
				return m_AvailableFont;
			}
			set
			{
				m_AvailableFont = value;
			}
			
		}
        private AvailableFont[] m_AvailableFont;


		/// <summary> A set of AvailableSpatialContents that are supported by this service.</summary>
		public AvailableSpatialContent[] AvailableSpatialContent
		{
			get
			{
				return m_AvailableSpatialContent;
			}
			set
			{
				m_AvailableSpatialContent = value;
			}
			 
		}
        private AvailableSpatialContent[] m_AvailableSpatialContent;

        /// <summary> Array of country iso codes supported by this service.</summary>
        public System.String[] AvailableCountries
        {
            get
            {
                return m_availableCountries;
            }
            set
            {
                m_availableCountries = value;
            }
        }
        private System.String[] m_availableCountries = null;

        /// <summary>  The default country ISO code. </summary>
        public System.String defaultCountry
        {
            get
            {
                return m_defaultCountry;
            }
            set
            {
                m_defaultCountry = value;
            }

        }
        private System.String m_defaultCountry = null;
 
	}
}
