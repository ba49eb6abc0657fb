using System;
using System.Diagnostics;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

namespace TeltaTro.Mapping
{
	/// <summary>
	/// A map layer that displays the thematic objects of an object theme.
	/// </summary>
	[Serializable]
	public class ObjectThemeLayer : MapLayer, ISerializable
	{
		TeltaTro.GeoObjectDocWrapper.mObjectThemeVLayer _lyr;
		TeltaTro.Mapping.Thematics.ObjectTheme _theme = null;

		/// <summary>
		/// A theme may belong to one layer only.
		/// </summary>
		public ObjectThemeLayer(TeltaTro.Mapping.Thematics.ObjectTheme theme)
			: this(null, null, theme)
		{
		}

		public ObjectThemeLayer(string name, string alias,
			TeltaTro.Mapping.Thematics.ObjectTheme theme)
			: base(name, alias)
		{
			_theme = theme;
			// The theme is stored before this check, but the exception still prevents the new
			// layer from being used.
			if(theme.Layer != null)
				throw new System.InvalidOperationException(
					TeltaTro.Engine.Session.Current.Resources.GetString(
					"TeltaTro.Mapping.ObjectThemeLayer.SharedThemeError"));
			theme.Layer = this;
		}

		/// <summary>
		/// Gets/Sets the <b>Theme</b> for this object theme layer.
		/// </summary>
		public TeltaTro.Mapping.Thematics.ObjectTheme Theme
		{
			get
			{
				return _theme;
			}
			set
			{
				// The theme is swapped without a null check or clearing the old theme's Layer, and
				// needs the layer to be in a map, since _lyr and _map.Window are used.
				if(_theme != null)
					_theme.Table.TableIsClosingEvent -= new TeltaTro.Data.TableIsClosingEventHandler(OnTableIsClosingEvent);
				_theme = value;
				_theme.Layer = this;
				_lyr.SetTheme(_map.Window, value._mObjectTheme);
				_theme.Table.TableIsClosingEvent += new TeltaTro.Data.TableIsClosingEventHandler(OnTableIsClosingEvent);
				Invalidate();
			}
		}

		internal override void Initialize(Map map, LayersBase parent)
		{
			base.Initialize(map, parent);
			
			// create base viewlayer
			_lyr = new TeltaTro.GeoObjectDocWrapper.mObjectThemeVLayer(
				TeltaTro.Engine.Session.InternalCurrent.GetInternalApp(), 
				this,
				_map.ViewDoc, 
				_theme._mObjectTheme);

			_mVL = _lyr;

			// Thematic objects are built as soon as the layer joins a map.
			_lyr.BuildObjects(_map.Window);

			// Paired with the unsubscribe in ReleaseResources; closing the theme's table removes
			// this layer.
			_theme.Table.TableIsClosingEvent += new TeltaTro.Data.TableIsClosingEventHandler(OnTableIsClosingEvent);
		}

		#region IMapLayer Members

		internal override void ReleaseResources()
		{
			if(_theme != null)
			{
				_theme.Table.TableIsClosingEvent -= new TeltaTro.Data.TableIsClosingEventHandler(OnTableIsClosingEvent);
				_theme.ReleaseResource();
			}
			base.ReleaseResources();
		}


		void OnTableIsClosingEvent(object sender, TeltaTro.Data.TableIsClosingEventArgs e)
		{
			if (_parent != null)
			_parent.Remove(this);
			// With the theme dropped, RebuildTheme throws NoTheme and ReleaseResources skips the
			// theme.
			_theme = null;
		}

		/// <summary>
		/// Rebuilds the thematic objects of this layer from the current theme
		/// settings and redraws the layer.
		/// </summary>
		/// <exception cref="System.InvalidOperationException">
		/// The layer has no theme, or has not been added to a map.
		/// </exception>
		public void RebuildTheme()
		{
			if (_theme == null)
				throw new System.InvalidOperationException(
					TeltaTro.Engine.Session.Current.Resources.GetString(
					"TeltaTro.Mapping.Layer.NoTheme"));
			if (_map == null)
				throw new System.InvalidOperationException(
					TeltaTro.Engine.Session.Current.Resources.GetString(
					"TeltaTro.Mapping.Layer.NoMap"));
			// Objects are rebuilt before the theme change is raised, so listeners see the new
			// objects.
			_lyr.BuildObjects(this._map.Window);
			_theme.OnThemeChanged();
			Invalidate();
		}

		/// <summary>
		/// Gets the <see cref="MapLayer.Type"/> of this instance, in this case LayerType.ObjectTheme
		/// </summary>
		public override LayerType Type { get { return LayerType.ObjectTheme; } }
		#endregion

		#region Serialization
		/// <summary>
		/// Implements System.Runtime.Serialization.ISerializable.GetObjectData
		/// </summary>
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// base class members
			base.GetObjectData(info, context);
			// object theme layer members

			info.AddValue("TableAlias" , _theme.Table.Alias);	 //can get table from _lyr but it requires a valid window
			info.AddValue("ThemeType", _theme.GetType());  

			//GraduatedSymbolTheme has one variable expression
			//Pie has a collection of variables (expressions)
			//for pies we save a count followed by that many expresssions
			if(_theme is TeltaTro.Mapping.Thematics.GraduatedSymbolTheme)
			{
				TeltaTro.Mapping.Thematics.GraduatedSymbolTheme gst = _theme as TeltaTro.Mapping.Thematics.GraduatedSymbolTheme;
				info.AddValue("Expression", gst.Expression); 
			}
			else
			{
				// Any theme that is not graduated-symbol is assumed to be multi-variable; another
				// type makes mst null and this throws.
				TeltaTro.Mapping.Thematics.MultiVariableTheme mst = _theme as TeltaTro.Mapping.Thematics.MultiVariableTheme;
				info.AddValue("CategoryCount",mst.Categories.Count);

				for(int i=0;i<mst.Categories.Count;i++)
				{
					// Keys run Category0, Category1, and so on up to CategoryCount - 1; for three
					// categories that is Category0..Category2.
					string name = string.Format("Category{0}",i);
					info.AddValue(name, mst.Categories[i].Expression); 				
				}
			}

			BinaryFormatter binFormatter = new BinaryFormatter();
			MemoryStream memStream  = new MemoryStream();
			// The full theme is saved too, and on load it replaces the rebuilt one.
			binFormatter.Serialize(memStream, _theme);
			info.AddValue("_theme", memStream);
			memStream = null;

			// setup for deserialization
			info.SetType(typeof(ObjectThemeLayerDeserializer));
		}

		/// <summary>
		/// Implements System.Runtime.Serialization.ISerializable.SetObjectData
		/// </summary>
		public override void SetObjectData(SerializationInfo info, StreamingContext context)
		{
			// base class members
			base.SetObjectData(info, context);

			BinaryFormatter binFormatter = new BinaryFormatter();
			MemoryStream memStream = (MemoryStream)info.GetValue("_theme", typeof(MemoryStream));
			// Rewound because the stored stream sits at the end of what was written.
			memStream.Position = 0;
			_theme = (TeltaTro.Mapping.Thematics.ObjectTheme)binFormatter.Deserialize(memStream);
			// The restored theme is linked back to this layer.
			_theme.Layer = this;
			memStream = null;
		}
		#endregion

	}

	/// <summary>
	/// Restores an <see cref="ObjectThemeLayer"/> within its map during deserialization.
	/// </summary>
	[Serializable()]
	internal sealed class ObjectThemeLayerDeserializer : ISerializable, IObjectReference
	{
		private ObjectThemeLayer _layer;

		private ObjectThemeLayerDeserializer(SerializationInfo info, StreamingContext context)
		{
			string str_alias    = info.GetString("_alias");
			string str_name     = info.GetString("_name");
			string str_mapAlias = info.GetString("_map");
			string str_parent   = info.GetString("_parent");
			LayersBase parent = null;

			// find the map
			Map layerMap = TeltaTro.Engine.Session.Current.MapFactory[str_mapAlias];
			if(layerMap == null)
				throw new SerializationException(
					TeltaTro.Engine.Session.Current.Resources.GetString(
					"TeltaTro.Serialization.LayerMapNotFound", 
					new object[]{str_alias, str_mapAlias}));
			
			// find the parent within the map
			if (str_parent == null) parent = layerMap.Layers;
			else
			{
				parent = LayersBase.FindLayerByAlias(layerMap.Layers, str_parent) as LayersBase; 
				if(parent == null) throw new SerializationException(
					TeltaTro.Engine.Session.Current.Resources.GetString(
					"TeltaTro.Serialization.LayerParentNotFound", new object[]{str_parent, str_mapAlias}));
			}

			// find any pre-existing layer with that alias, and get rid of it
			// unless it is an object theme layer in the same parent
			IMapLayer existingLayer = layerMap.Layers[str_alias];
			if(existingLayer != null)
			{
				if(existingLayer.Parent == parent && existingLayer is ObjectThemeLayer)
				{
					_layer = (ObjectThemeLayer)existingLayer;
				}
				else
				{
					// Here the remove is by alias from the top-level collection, unlike the
					// feature layer path.
					layerMap.Layers.Remove(str_alias);
					existingLayer = null;
					_layer = null;
				}
			}

			if(existingLayer == null)
			{
				//so we don't have a layer, yet still have to build a theme
				//retrieve the properties we saved since we lost a reference to this instance
				string tableAlias = info.GetString("TableAlias");
				// Only graduated-symbol, pie and bar themes are rebuilt; any other type leaves
				// obTheme null, and the constructor then throws.
				Type themeType = (System.Type)info.GetValue("ThemeType", typeof(System.Type));

				TeltaTro.Data.Table theTable = TeltaTro.Engine.Session.Current.Catalog.GetTable(tableAlias);
				if(theTable == null)
					throw new SerializationException(
						TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Serialization.TableNotFound", new object[]{tableAlias}));

				TeltaTro.Mapping.Thematics.ObjectTheme obTheme = null;

				if(themeType == typeof(TeltaTro.Mapping.Thematics.GraduatedSymbolTheme))
				{
					string expression = info.GetString("Expression");
					obTheme = new TeltaTro.Mapping.Thematics.GraduatedSymbolTheme(theTable, expression);
				}
				else if(themeType == typeof(TeltaTro.Mapping.Thematics.PieTheme) || themeType == typeof(TeltaTro.Mapping.Thematics.BarTheme))
				{
					int CategoryCount = info.GetInt32("CategoryCount");
					string[] expressions = new string[CategoryCount];
					for(int i=0;i<CategoryCount;i++)
					{
						string name = string.Format("Category{0}",i);
						expressions[i] = info.GetString(name); 	
					}
					if(themeType == typeof(TeltaTro.Mapping.Thematics.PieTheme))
						obTheme = new TeltaTro.Mapping.Thematics.PieTheme(layerMap, theTable, expressions); 
					else
						obTheme = new TeltaTro.Mapping.Thematics.BarTheme(layerMap, theTable, expressions); 
					
				}

				_layer = new ObjectThemeLayer(str_name, str_alias, obTheme);
				// Append adds the layer to the parent, which initializes it before SetObjectData
				// replaces the theme.
				parent.Append(_layer);
			}

			_layer.SetObjectData(info, context);

		}


		#region ISerializable Members

		/// <summary>
		/// Implements System.Runtime.Serialization.ISerializable.GetObjectData
		/// </summary>
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			Debug.Assert(false, "This method should never be called on this object.");
		}

		#endregion

		#region IObjectReference Members

		/// <summary>
		/// Subordinate to <see cref="IObjectReference"/>.
		/// </summary>
		/// <param name="context"> unused </param>
		object IObjectReference.GetRealObject(StreamingContext context)
		{
			// The formatter substitutes this live layer for the deserializer object.
			return _layer;
		}

		#endregion
	}
}
