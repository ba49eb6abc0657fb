namespace com.teltatro.miaware.clientsdk.services.presentation {
	/// <summary>
	///Describes properies of a layer within a Basemap. This is
	///an base class from which various layer specific Basemaps
	///are extended. (See TableBasedLayerEx for further information)
	/// </summary>
	/// <seealso cref="Basemap">Basemap</seealso>
	/// <seealso cref="GraduationProperties">GraduationProperties</seealso>
	public abstract class GenericLayer 
	{
		/// <summary>
		///The AutoLabel to use. The value is a string of the form &lt;field name&gt;,&lt;A|F&gt;,
		///which indicates the field to label by and whether URI labels are acceptable.
		///A stands for AUTHORED and F for FEATURE. The default is the &lt;Autolabel&gt; of the
		///underlying LayerExtension. The purpose of this element is to control Auto-Labeling which 
		///is created by using the LayerExtension.
		/// </summary>
		public virtual string AutoLabel
		{
			// A value such as NAME,A labels by the NAME field and accepts authored labels.
			get { return m_autoLabel; }
			set { m_autoLabel = value; }
		}
		///<summary>
		///The theme to use for labels. This theme overrides the values 
		///of autolabel and layerEx.autoLabel, if any. 
		///This theme generates only the label column output (MI_STYLE).
		///</summary>
		///<see cref="LayerExtension"/>
		public Theme LabelTheme
		{
			get{ return labelTheme; }
			set{ labelTheme = value; }
		}
		///<summary>
		///The theme to use for features. This theme overrides 
		///any thematic specification (including labels) in the underlying layerEx. 
		///This theme generates styles only (MI_STYLE).
		///</summary>
		///<see cref="GenericLayer"/>
		public Theme FeatureTheme
		{
			get{ return featureTheme;}
			set{ featureTheme = value; }
		}
		///<summary>
		///The callout line and labelling used to render the label text corresponding 
		///to a FeatureGeometry. This element is useful for Custom Labelling under tile rendering 
		///and for labels done in a 'URI'.
		///</summary>
		public Label Label
		{
			get{ return label;}
			set{ label = value; }
		}
		/// <summary>
		///	An optional element that defines three zoom levels (low, mid, high) 
		///which dictate whether a map layer stack is rendered.
		///</summary>
		public DisplayRange DisplayRange
		{
			get{ return displayRange; }
			set{ displayRange = value; }
		}
		/// <summary>
		///	The name of this associated Layer within the Basemap.
		/// </summary>
		public string LayerName
		{
			get{ return layerName; }
			set{ layerName = value; }
		}

		/// <summary>
		///An object which defines the visual characteristics 
		///of the single feature for this layer.
		/// </summary>
		public Style Style
		{
			get{ return style;}
			set{ style = value; }
		}

		/// <summary>
		///If set to <code>true</code>, the corresponding element will participate in rendering, otherwise the 
		///element is turned off.
		/// </summary>
		public bool enabled
		{
			get { return m_enabled; }
			// Setting enabled also marks it as specified, because false is both the default and a
			// valid choice. The flag tells the two apart.
			set { m_enabled = value; m_enabledSpecified = true;}
		}

		/// <summary>
		///Is <code>true</code> if the enabled property has been set.
		/// </summary>
		public bool enabledSpecified
		{
			get { return m_enabledSpecified; }
			// The flag can be cleared on its own, which withdraws a set value without changing it.
			set { m_enabledSpecified = value; }
		}
		private string m_autoLabel;
		private Theme labelTheme;
		private Theme featureTheme;
		private Label label;
		private DisplayRange displayRange;
		private string layerName;
		private Style style;
		private bool m_enabled;
		/// <summary>
		/// Converts miAwareLibrary class to miAware stub class.
		/// </summary>
		/// <returns>miAware stub LayerExType object.</returns>
		public abstract com.teltatro.miaware.clientsdk.stub.LayerExType toXLS();
		private bool m_enabledSpecified = false;
	}
}
