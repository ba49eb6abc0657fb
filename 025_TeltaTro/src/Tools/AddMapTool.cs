/*
 * Holds the state that every object-adding map tool has in common. The constructor wraps the
 * caller's default properties in an inheriting AddMapToolProperties and hands it to an
 * AddMapToolData. That data object then makes its own inheriting copy, and every public property
 * and event here reads or changes that copy. The static Get…Style helpers turn style objects into
 * wrapper structures and throw NotImplementedException for any type they do not handle. The static
 * Get/Set helpers look up a tool by name in MapTools and read or change its insertion layer or its
 * style.
 */
using System;
using TeltaTro.Engine;
using TeltaTro.Mapping;
using TeltaTro.Styles;

namespace TeltaTro.Tools
{
	[Serializable()]
	public abstract class AddMapTool : MapTool, IAddMapToolProperties, System.Runtime.Serialization.ISerializable
	{
		/// <summary>
		/// Owns the tool's properties copy. It stays null after the serialization constructor,
		/// which does not rebuild it.
		/// </summary>
		private AddMapToolData _addMapToolData;

		protected AddMapTool(FeatureViewer featureViewer, IMouseToolProperties defaultMouseToolProperties, IMapToolProperties defaultMapToolProperties, IAddMapToolProperties defaultAddMapToolProperties) : base(featureViewer, defaultMouseToolProperties, defaultMapToolProperties)
		{
			//Create the AddMapToolProperties and AddMapToolData
			AddMapToolProperties addMapToolProperties = new AddMapToolProperties(defaultAddMapToolProperties);
			// AddMapToolData wraps addMapToolProperties in a further AddMapToolProperties. Lookups
			// therefore pass through two inheriting copies before they reach the given default,
			// and each copy subscribes to the change events of the one beneath it.
			_addMapToolData = new AddMapToolData(featureViewer, addMapToolProperties);			
		}

		internal AddMapToolData AddMapToolData
		{
			get
			{
				return _addMapToolData;
			}
		}

		/// <summary>
		/// Updates the map for the map tool.
		/// </summary>
		public override FeatureViewer FeatureViewer
		{
			get
			{
				return base.FeatureViewer;
			}
			set
			{
				base.FeatureViewer = value;
				// The data object replaces its properties with a fresh copy for the new map, so a
				// filter or style set through this tool before the change does not carry over. A
				// viewer that is not a Map arrives there as null. The null guard covers a set made
				// before this class's constructor body has created the data object.
				if(_addMapToolData != null) _addMapToolData.Map = value as Map;
			}
		}

		public IMapLayerFilter InsertionLayerFilter
		{
			// Setting throws InvalidOperationException while UseDefaultInsertionLayerFilter is
			// true. That is its state right after construction, so callers clear the flag first,
			// as SetInsertionLayer does.
			get { return this._addMapToolData.AddMapToolProperties.InsertionLayerFilter; }
			set { this._addMapToolData.AddMapToolProperties.InsertionLayerFilter = value; }
		}
		public Styles.CompositeStyle CompositeStyle
		{
			// While UseDefaultCompositeStyle is true, the getter returns the object the default
			// supplies, not a copy. The setter throws until that flag is cleared.
			get { return this._addMapToolData.AddMapToolProperties.CompositeStyle; }
			set { this._addMapToolData.AddMapToolProperties.CompositeStyle = value; }
		}
		public bool HasDefaultAddMapToolProperties
		{
			get { return this._addMapToolData.AddMapToolProperties.HasDefaultAddMapToolProperties; }
		}
		public bool UseDefaultInsertionLayerFilter
		{
			get { return this._addMapToolData.AddMapToolProperties.UseDefaultInsertionLayerFilter; }
			set { this._addMapToolData.AddMapToolProperties.UseDefaultInsertionLayerFilter = value; }
		}
		public bool UseDefaultCompositeStyle
		{
			get { return this._addMapToolData.AddMapToolProperties.UseDefaultCompositeStyle; }
			set { this._addMapToolData.AddMapToolProperties.UseDefaultCompositeStyle = value; }
		}

		public event MapLayerFilterChangedEventHandler InsertionLayerFilterChanged
		{
			// Handlers go to the properties object that is current at the moment of subscribing.
			// After a FeatureViewer change replaces that object, they are not moved to the new
			// one.
			add{this._addMapToolData.AddMapToolProperties.InsertionLayerFilterChanged += value;}
			remove{this._addMapToolData.AddMapToolProperties.InsertionLayerFilterChanged -= value;}
		}
		public event System.EventHandler CompositeStyleChanged
		{
			add{this._addMapToolData.AddMapToolProperties.CompositeStyleChanged += value;}
			remove{this._addMapToolData.AddMapToolProperties.CompositeStyleChanged -= value;}
		}
		
		internal static StylesWrapper.ISymbol GetISymbol(BasePointStyle symbol)
		{
			StylesWrapper.ISymbol isymbol = null;
			// A null symbol fails every is test and reaches the throw, as does any point style
			// type not listed here.
			if (symbol is SimpleVectorPointStyle)
			{
				SimpleVectorPointStyle svsymbol = symbol as SimpleVectorPointStyle;
				if (svsymbol != null) isymbol = svsymbol.GetInternal();
			}
			else if (symbol is BitmapPointStyle)
			{
				BitmapPointStyle bmsymbol = symbol as BitmapPointStyle;
				if (bmsymbol != null) isymbol = bmsymbol.GetInternal();
			}
			else if (symbol is FontPointStyle)
			{
				FontPointStyle fsymbol = symbol as FontPointStyle;
				if (fsymbol != null) isymbol = fsymbol.GetInternal();
			}
			else
				throw new System.NotImplementedException(Session.Current.Resources.GetString("TeltaTro.Styles.NotImplemented"));
			
			return isymbol;
		}

		internal static StylesWrapper.mPen GetmPen(BaseLineStyle linestyle)
		{
			StylesWrapper.mPen pen = null;
			// Only SimpleLineStyle is handled. A null or any other line style throws
			// NotImplementedException.
			if (linestyle is SimpleLineStyle) 
				pen = ((SimpleLineStyle)linestyle).GetInternal();
			else		
				throw new System.NotImplementedException(Session.Current.Resources.GetString("TeltaTro.Styles.NotImplemented"));
			return pen;
		}

		internal static StylesWrapper.mAreaStyle GetmAreaStyle(AreaStyle areastyle)
		{
			StylesWrapper.mAreaStyle area = null;
			// Both parts must have the simple types. areastyle itself must not be null, because
			// Border is read before any check.
			if (areastyle.Border is SimpleLineStyle && areastyle.Interior is SimpleInterior)
				area = new StylesWrapper.mAreaStyle(((SimpleLineStyle)areastyle.Border).GetInternal(), ((SimpleInterior)areastyle.Interior).GetInternal());
			else		
				throw new System.NotImplementedException(Session.Current.Resources.GetString("TeltaTro.Styles.NotImplemented"));
			return area;
		}

		internal static StylesWrapper.mTextStyle GetmTextStyle(TextStyle textstyle)
		{
			// A null callout gives a font-only text style, and a SimpleLineStyle callout adds its
			// pen. Any other callout type throws. textstyle.Font is read in both accepted cases.
			if (textstyle.CalloutLine == null)
				return new StylesWrapper.mTextStyle(textstyle.Font.GetInternal());
			else if (textstyle.CalloutLine is SimpleLineStyle)	
				return new StylesWrapper.mTextStyle(textstyle.Font.GetInternal(), ((SimpleLineStyle)textstyle.CalloutLine).GetInternal());
			else
				throw new System.NotImplementedException(Session.Current.Resources.GetString("TeltaTro.Styles.NotImplemented"));
		}

		/// <summary>
		/// Returns the insertion layer for the named AddMaptool or null if the AddMapTool is not found
		/// </summary>
		public static FeatureLayer GetInsertionLayer(MapTools maptools, String toolname)
		{
			FeatureLayer fl = null;
			// A null toolname throws here. A name that is missing, or that names a tool which is
			// not an AddMapTool, gives null, and so does the method.
			AddMapTool  addTool = maptools[toolname.ToString()] as AddMapTool;
			if(addTool != null)
				fl = GetFeatureLayer(addTool.FeatureViewer, addTool.InsertionLayerFilter);
			return fl;
		}

		/// <summary>
		/// Returns the first feature layer matching the filter criteria or null if no matching layer found
		/// </summary>
		public static FeatureLayer GetFeatureLayer(FeatureViewer featureViewer, IMapLayerFilter iMapLayerFilter)
		{
			FeatureLayer fl = null;
			MapLayerEnumerator mapLayerEnumerator = null;
			if(featureViewer != null)
				mapLayerEnumerator = featureViewer.Layers.GetMapLayerEnumerator(iMapLayerFilter);
			if(mapLayerEnumerator != null)
				if(mapLayerEnumerator.MoveNext())
					fl = mapLayerEnumerator.Current as FeatureLayer;
			return fl;
		}
		/// <summary>
		/// Sets the insertion layer for the named AddMapTool
		/// </summary>
		public static void SetInsertionLayer(MapTools maptools, String toolname, IMapLayerFilter iMapInsertionLayerFilter)
		{
			AddMapTool addTool = maptools[toolname.ToString()] as AddMapTool;
			if(addTool != null)
			{
				// The flag must be cleared first, because the filter setter throws while the
				// default is being inherited. Each of the two steps raises
				// InsertionLayerFilterChanged, so listeners are notified twice. An unknown name
				// changes nothing.
				addTool.UseDefaultInsertionLayerFilter = false;
				addTool.InsertionLayerFilter = iMapInsertionLayerFilter;
			}
		}
		/// <summary>
		/// Returns the insertion style for the named AddMapTool or null if the AddMapTool is not found
		/// </summary>
		public static CompositeStyle GetInsertionStyle(MapTools maptools, String toolname)
		{
			CompositeStyle cs = null;
			AddMapTool addTool = maptools[toolname.ToString()] as AddMapTool;
			if(addTool != null)
				cs = addTool.CompositeStyle;
			return cs;
		}
		/// <summary>
		/// Sets the insertion style for the named AddMapTool
		/// </summary>
		public static void SetInsertionStyle(MapTools maptools, String toolname, CompositeStyle insertionstyle)
		{
			AddMapTool addTool = maptools[toolname.ToString()] as AddMapTool;
			if(addTool != null)
			{
				addTool.UseDefaultCompositeStyle = false;
				// The style is stored as given, not cloned, unlike in the properties constructors.
				// Later changes to insertionstyle therefore show up in the tool.
				addTool.CompositeStyle = insertionstyle;
			}
		}

		#region for serialization

		/// <summary>
		/// Called by .NET deserialization mechanism to rebuild the maptool instance (deserialize the maptool)
		/// </summary>
		protected AddMapTool(System.Runtime.Serialization.SerializationInfo info, 
			System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
		}

		/// <summary>
		/// Used by .NET serialization mechanism to serialize the map tool. (Save tool state)
		/// </summary>
		public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, 
			System.Runtime.Serialization.StreamingContext context)
		{
			// Writes only what the base class writes. Nothing from _addMapToolData is saved, and
			// the deserialization constructor does not recreate it.
			base.GetObjectData(info, context);
		}

		#endregion
	}
}
