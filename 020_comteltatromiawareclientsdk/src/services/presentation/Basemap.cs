namespace com.teltatro.miaware.clientsdk.services.presentation {
	/// <summary>
	///Defines a styled view of the map.
	/// </summary>
	public class Basemap 
	{
		#region Public Methods

		/// <summary>
		///Default Constuctor
		/// </summary>
		public Basemap() {}
		/// <summary>
		/// Creates a new instance of a Basemap with the given Filter property
		/// </summary>
		/// <param name="filter">The filter describing how the layers should be drawn.</param>
		public Basemap(com.teltatro.miaware.clientsdk.stub.LayerTypeFilter filter) 
		{ 
			Filter = filter;  
		}
		/// <summary>
		/// Creates a new instance of Basemap with the given name property
		/// </summary>
		/// <param name="name">The name of the Basemap.</param>
		public Basemap(string name) { this.name = name; }
		#endregion

		#region Public Accessors



		/// <summary>
		/// The name of the Basemap.
		/// </summary>
		public string name
		{
			get{ return m_name;}
			set{ m_name = value;}
		}

		/// <summary>
		/// The order in which to draw the features in the basemap.
		/// </summary>
		public string order 
		{
			get 
			{
				return m_order;
			}
			set 
			{
				m_order = value;
			}
		}
		/// <summary>
		/// The filter describes how the Layer(s) should be drawn.
		/// Values are:
		/// Ex,DEFAULT - Describes how the basemaps layers extend the basemap they override.
		/// and,OVERRIDE - Describes how a basemaps layers replace those in the basemap it overrides.
		/// and, NEW - Describes a Basemap that shares no layer names with the Basemap it overrides.
		/// </summary>
		public virtual com.teltatro.miaware.clientsdk.stub.LayerTypeFilter Filter
		{
			get
			{
				return filter;
			}
			set{ filter = value;}
		}
		/// <summary>
		/// An array of Layer objects that define styles and rendering parameters for 
		/// drawing Basemap layers. (Please see the miAware documentation for more information
		/// on Basemaps and Thematic Rendering.)
		/// </summary>
		public virtual Layer[] Layer 
		{
			get 
			{ 
				return layer;
			}
			set 
			{
				layer = value;
			}
		}
		/// <summary>
		/// An array of LayerEx (LayerExtension) objects that define styles and render parameters for 
		/// classed renderings of tablespace layers.
		/// </summary>
		public virtual GenericLayer[] LayerExtension
		{
			get{ return m_LayerExtension;}
			set{ m_LayerExtension = value;}
		}

		#endregion

		#region Private Accessors
		private string m_name;
		private string m_order;
		/// <summary>
		/// Defaults to LayerTypeFilter.Include, so a new Basemap sends that filter unless another
		/// one is assigned.
		/// </summary>
		private com.teltatro.miaware.clientsdk.stub.LayerTypeFilter filter = com.teltatro.miaware.clientsdk.stub.LayerTypeFilter.Include;
		private Layer[] layer;  
		private GenericLayer[] m_LayerExtension;
		#endregion

		#region Internal Stub Conversion Methods
		/// <summary>
		/// Provides a mechanism for converting SDK Objects to miAware Server Stub Objects
		/// </summary>
		/// <returns>miAware Server Stub LayerTypeEx (LayerExtension) object</returns>
		public com.teltatro.miaware.clientsdk.stub.LayerType toXLS() 
		{
			com.teltatro.miaware.clientsdk.stub.LayerType xlsLayer = null;
			// The extended LayerTypeEx stub is needed only to carry a name, an order or layer
			// extensions. With none of these, a plain LayerType is sent. An empty LayerExtension
			// array counts as none.
			if((LayerExtension != null && LayerExtension.Length > 0) || name != null || order != null) 
			{
				xlsLayer = new com.teltatro.miaware.clientsdk.stub.LayerTypeEx();
				if(name != null) ((com.teltatro.miaware.clientsdk.stub.LayerTypeEx)xlsLayer).name = name;
				if(order != null) ((com.teltatro.miaware.clientsdk.stub.LayerTypeEx)xlsLayer).order = order;
				if(LayerExtension != null && LayerExtension.Length > 0) 
				{
					com.teltatro.miaware.clientsdk.stub.LayerExType[] xlsLayerEx = new com.teltatro.miaware.clientsdk.stub.LayerExType[LayerExtension.Length];
					// Each extension is copied property by property from the GenericLayer
					// accessors, each only when not null. Every stub entry keeps the index of its
					// source extension.
					for(int i=0; i < LayerExtension.Length; i++) 
					{
						xlsLayerEx[i] = new com.teltatro.miaware.clientsdk.stub.LayerExType();
						if(LayerExtension[i].AutoLabel != null) xlsLayerEx[i].autoLabel = LayerExtension[i].AutoLabel;
						if(LayerExtension[i].DisplayRange != null) xlsLayerEx[i].DisplayRange = LayerExtension[i].DisplayRange.toXLS();
						if(LayerExtension[i].FeatureTheme != null) xlsLayerEx[i].FeatureTheme = LayerExtension[i].FeatureTheme.toXLS();
						if(LayerExtension[i].LabelTheme != null) xlsLayerEx[i].LabelTheme = LayerExtension[i].LabelTheme.toXLS();
						if(LayerExtension[i].Label != null) xlsLayerEx[i].Label = LayerExtension[i].Label.toXLS();
						if(LayerExtension[i].LayerName != null) xlsLayerEx[i].name = LayerExtension[i].LayerName;
						if(LayerExtension[i].Style!= null) xlsLayerEx[i].Style = LayerExtension[i].Style.toXLS();
					}
					((com.teltatro.miaware.clientsdk.stub.LayerTypeEx)xlsLayer).LayerEx=xlsLayerEx;
				}
			}
			else xlsLayer = new com.teltatro.miaware.clientsdk.stub.LayerType();

			// Filter and plain layers apply to either stub type, since LayerTypeEx is held here as
			// a LayerType.
			if(Filter != null) xlsLayer.filter = Filter;
			// An empty Layer array is treated like null and leaves the stub's Layer unset. Each
			// layer sends only its name and style, each only when present.
			if(this.Layer != null && this.Layer.Length > 0) 
			{
				com.teltatro.miaware.clientsdk.stub.LayerTypeLayer[] xlsLayer2 = new com.teltatro.miaware.clientsdk.stub.LayerTypeLayer[this.Layer.Length];
				for(int i=0; i < this.Layer.Length; i++) 
				{
					xlsLayer2[i] = new com.teltatro.miaware.clientsdk.stub.LayerTypeLayer();
					if(this.Layer[i].Name != null) xlsLayer2[i].name = this.Layer[i].Name;
					if(this.Layer[i].Style != null) xlsLayer2[i].Style = this.Layer[i].Style.toXLS();
				}
				xlsLayer.Layer = xlsLayer2;
			}

			return xlsLayer;
		}
		#endregion
	}
}
