using System;
using TeltaTro.Mapping;
using TeltaTro.Data;
using TeltaTro.Geometry;
using TeltaTro.Styles;
using TeltaTro.Mapping.Thematics;
using TeltaTro.Engine;
using TeltaTro.Windows;
using TeltaTro.Windows.Application;
using TeltaTro.Windows.Forms;
using TeltaTro.Tools;
using System.Windows.Forms;

namespace TeltaTro.MapBasic.Engine
{
	/// <summary>
	/// A class that implements the IMapWindow.
	/// </summary>
	public class MapWindow : IMapWindow, ICreateGeometryWindow, IFeatureGeometryContainer
	{
		//for the default unit properties
		const string PROP_NAME_ZOOMUNIT = "TeltaTro.Windows.Controls.ZoomUnit";
		const string PROP_NAME_XYUNIT = "TeltaTro.Windows.Controls.CoordUnit";

		private MapForm _form;

		#region CoordSys

		public CoordSys CoordSys
		{
			get
			{
				return ((FeatureViewer)_form.MapControl.Map).GetDisplayCoordSys();
			}

			set
			{
				_form.MapControl.Map.SetDisplayCoordSys(value);
			}
		}

		#endregion

		private MbEngine _engine = null;
		public MapWindow(MapForm form, MbEngine engine)
		{
			_form = form;
			_engine = engine;
		}

		#region IMapWindow Members

		/// <summary>
		/// This method is used to retrieve a MapLayer from a MapForm.
		/// This will work on anything that is a 'layer' in the map list.
		/// (i.e. Layers, Themes, Cosmetics)
		/// 
		/// The specified index follows the following order of placement:
		/// 1 Any TeltaTro Themes such as Range, Graduated, Dot 
		/// 2 Any TeltaTro non-tile Table/Layer 
		/// 3 Any TeltaTro Raster/Tile Table/Layer 
		/// 4 Any non-Database Layers like WMS or ESRI 
		/// 
		/// Index 0 is a special index reserved fo the Cosmetic layer.
		/// If the user does not have a cosmetic layer then a 
		/// cosmetic layer will be created and added.
		/// </summary>
		/// <param name="index">Index of the MapLayer</param>
		/// <returns>IMapLayer that corresponds to the given index.</returns>
		public IMapLayer GetLayer(int index)
		{
			FeatureLayer cosmeticLayer = GetCosmeticLayer();
			if (index == 0)
			{
				if (cosmeticLayer == null)
				{
					Table cosmetic_table = null;
					int actual_cosmetic_count = 1;
					// The loop only ends once a table is created; a TableException, such as a name
					// clash, is swallowed and the next numbered name is tried, so "Cosmetic
					// Layer1" is tried first, then "Cosmetic Layer2", and so on.
					while (cosmetic_table == null)
					{
						try
						{
							cosmetic_table = Session.Current.Catalog.CreateTable(
								TableInfoFactory.CreateTemp("Cosmetic Layer" + (actual_cosmetic_count++), _form.MapControl.Map.GetDisplayCoordSys()),
								new TableSessionInfo());
						}
						catch (TeltaTro.Data.TableException)
						{
						}
					}
					cosmeticLayer = new FeatureLayer(cosmetic_table);
					// The table carries a numbered name but the layer is renamed without the
					// number, which still matches the "Cosmetic Layer" prefix search in
					// GetCosmeticLayer.
					cosmeticLayer.Name = "Cosmetic Layer";
					// Inserting at position 0 keeps the cosmetic layer at the top of the layer
					// list.
					_form.MapControl.Map.Layers.Insert(0, cosmeticLayer);

					// Opt into default Move/Add behavior by putting the cosmetic layer at 
					// the beginning of the insertionLayerFilter and the duplicateNodesFilter;
					ISelectMapToolProperties selectTool = null;
					IAddMapToolProperties addTool = null;
					IMapToolProperties mapToolProperties = null;
					// When the control has no tool set, the tool properties are read from the
					// map's custom properties under the default tool keys instead; either source
					// may yield null, so each is checked before use.
					if (_form.MapControl.Tools != null)
					{
						selectTool = _form.MapControl.Tools.SelectMapToolProperties;
						addTool = _form.MapControl.Tools.AddMapToolProperties;
						mapToolProperties = _form.MapControl.Tools.MapToolProperties;

					}
					else
					{
						selectTool = _form.MapControl.Map.CustomProperties["TeltaTro.Tools.MapToolsDefault.SelectMapToolProperties"] as ISelectMapToolProperties;
						addTool = _form.MapControl.Map.CustomProperties["TeltaTro.Tools.MapToolsDefault.AddMapToolProperties"] as IAddMapToolProperties;
						mapToolProperties = _form.MapControl.Map.CustomProperties["TeltaTro.Tools.MapToolsDefault.MapToolProperties"] as IMapToolProperties;
					}
					if (addTool != null)
					{
						ToolFilter insertionLayerFilter = (ToolFilter)addTool.InsertionLayerFilter;
						if (insertionLayerFilter != null)
						{
							// IncludeLayer returns false both for an explicit exclude and for an
							// inherited setting, so the include is set explicitly in either case.
							if (!insertionLayerFilter.IncludeLayer(cosmeticLayer)) // if its false or inherited
							{
								insertionLayerFilter.SetExplicitInclude(cosmeticLayer, true);
							}
						}
					}
					if (selectTool != null)
					{
						ToolFilter editableLayerFilter = (ToolFilter)selectTool.EditableLayerFilter;
						if (editableLayerFilter != null)
						{
							if (!editableLayerFilter.IncludeLayer(cosmeticLayer)) // if its false or inherited
							{
								editableLayerFilter.SetExplicitInclude(cosmeticLayer, true);
							}
						}
					}

					if (mapToolProperties != null)
					{
						// Info tips on cosmetic objects show the table alias.
						MapTool.SetInfoTipExpression(mapToolProperties, cosmeticLayer, "@TableAlias");
					}
					// #00019642 : This line causes cosmetic objects to properly show after a file
					// command without subsequent redraw.
					_form.MapControl.Map.Bounds = _form.MapControl.Map.Bounds;
				}
				return new MapLayer(_engine, cosmeticLayer, true);
			}
			else
			{
				// Index 0 is the cosmetic layer, so counting starts at 0 and the first
				// non-cosmetic layer or theme becomes index 1.
				int currentIndex = 0;
				// select only Teltatro Themes and layers
				MapLayerEnumerator enumerator = _form.MapControl.Map.Layers.GetMapLayerEnumerator(
					new FilterByType(typeof(FeatureLayer), typeof(ObjectThemeLayer)));
				foreach (TeltaTro.Mapping.IMapLayer currentLayer in enumerator)
				{
					FeatureLayer fl = currentLayer as FeatureLayer;
					ObjectThemeLayer ot = currentLayer as ObjectThemeLayer;

					// FeatureLayers may contain themes, so we want to access those themes 
					// individually by request by XTAB
					if (fl != null)
					{ // raster and vector layers
						// we need to find the cosmetic layer and remove so that it 
						// does throw off the index count
						if (fl != cosmeticLayer)
						{
							currentIndex++;
						}

						// The themes on a layer take the indices right after the layer's own
						// index. For example, layer A holding two themes gives A=1, theme=2,
						// theme=3, and the next layer is 4; an index that matches the layer itself
						// is returned only after its themes have been checked.
						foreach (FeatureStyleModifier fsm in fl.Modifiers)
						{
							if (fsm is ITheme)
							{
								if (currentIndex == index)
								{
									return new MapLayer(_engine, fsm, false);
								}
								else
								{
									currentIndex++;
								}
							}
						}

						// the above loop will try to find a layer that matches the 
						// specified index; if one is not found we try the next...
						if (currentIndex != index)
						{
							continue;
						}

						// if we did find one we move on...
						return new MapLayer(_engine, fl, false);
					}
					else if (ot != null)
					{ // ADO.NET layers (no tiles), and maParLayers (base, help, legend)
						currentIndex++;

						if (currentIndex == index)
						{
							return new MapLayer(_engine, ot, false);
						}
					}
				} // end foreach
				// if we didn't find one, we exit
				throw new InvalidMapLayerIndexException(index);
			}
		}

		/// <summary>
		/// This method is used to get a maplayer by the specified name. Only 
		/// vector and raster layers are supported as part of this list. Themes 
		/// and are not part of the list
		/// </summary>
		/// <param name="name">Name of the Maplayer</param>
		/// <returns>IMapLayer corresponding with the specified name</returns>
		public IMapLayer GetLayer(string name)
		{
			// Lookup by name only sees entries in the layer collection, so themes held in layer
			// modifiers cannot be found this way.
			TeltaTro.Mapping.IMapLayer layer = _form.MapControl.Map.Layers[name];

			if (layer == null)
			{
				throw new InvalidMapLayerException(name);
			}

			return new MapLayer(_engine, layer, false);
		}

		public void SetCenter(double x, double y)
		{
			_form.MapControl.Map.Center = new DPoint(x, y);
		}

		public void Maximize()
		{
			// A form cannot be maximized or minimized while the window manager shows documents as
			// tabs, so tabbed mode is switched off first; this changes the whole application, not
			// just this window.
			if (_engine.MIPro.WindowManager.TabbedMdi)
			{
				_engine.MIPro.WindowManager.TabbedMdi = false;
			}
			_form.WindowState = FormWindowState.Maximized;
		}

		public void Minimize()
		{
			if (_engine.MIPro.WindowManager.TabbedMdi)
			{
				_engine.MIPro.WindowManager.TabbedMdi = false;
			}
			_form.WindowState = FormWindowState.Minimized;
		}

		/// <summary>
		/// A method that sets the zoom of the MapWindow in the Specified unit.
		/// </summary>
		/// <param name="value">The zoom value.</param>
		/// <param name="unit">The distance unit.</param>
		public void SetZoom(double value, string unit)
		{
			_form.MapControl.Map.Zoom = new Distance(value, _engine.ValidateDistanceUnit(unit));
		}

		/// <summary>
		/// A method that sets the zoom of the MapWindow in the Engine's default distance unit,
		/// not necessarily the unit corresponding to the Map's CoordSys.
		/// </summary>
		/// <param name="value">The zoom value.</param>
		public void SetZoom(double value)
		{
			_form.MapControl.Map.Zoom = new Distance(value, _engine.DistanceUnit);
		}

		/// <summary>
		/// The setting for the ResizeMethod on the MapWindow.
		/// </summary>
		public ResizeMethod ResizeMethod
		{
			set
			{
				_form.MapControl.Map.ResizeMethod = value;
			}
		}

		public string AreaUnits
		{
			set
			{
			}
		}

		public string DistanceUnits
		{
			set
			{
				// ValidateDistanceUnit throws InvalidDistanceUnitException for an unknown keyword,
				// so an invalid unit never reaches the map's properties.
				_form.MapControl.Map.CustomProperties[PROP_NAME_ZOOMUNIT] = _engine.ValidateDistanceUnit(value);
			}
		}

		public string XYUnits
		{
			set
			{
				_form.MapControl.Map.CustomProperties[PROP_NAME_XYUNIT] = _engine.ValidateDistanceUnit(value);
			}
		}

		private FeatureLayer GetCosmeticLayer()
		{
			FeatureLayer cosmeticLayer = null;

			// find the cosmetic layer
			MapLayerEnumerator enumerator = _form.MapControl.Map.Layers.GetMapLayerEnumerator(
				new FilterByType(typeof(FeatureLayer)));
			// grab the last layer that starts with the name "Cosmetic Layer"
			foreach (FeatureLayer featureLayer in enumerator)
			{
				// Any user layer whose name starts with "Cosmetic Layer" is also treated as the
				// cosmetic layer.
				if (featureLayer.Name.StartsWith("Cosmetic Layer"))
				{
					cosmeticLayer = featureLayer;
				}
			}

			return cosmeticLayer;
		}

		#endregion

		#region ICreateGeometryWindow implementation

		public ICreateArcTask CreateCreateArcTask()
		{
			return new CreateArcTask(this);
		}

		public ICreateCollectionTask CreateCreateCollectionTask()
		{
			return new CreateCollectionTask(this);
		}

		public ICreateEllipseTask CreateCreateEllipseTask()
		{
			return new CreateEllipseTask(this);
		}

		/// <summary>
		/// Frames belong in layout windows: a map window is not a window that takes one.
		/// </summary>
		public ICreateFrameTask CreateCreateFrameTask()
		{
			throw new RunTimeException(458);
		}

		public ICreateLineTask CreateCreateLineTask()
		{
			return new CreatePlineTask(this);
		}

		public ICreateMultiPointTask CreateCreateMultiPointTask()
		{
			return new CreateMultiPointTask(this);
		}

		public ICreatePlineTask CreateCreatePlineTask()
		{
			return new CreatePlineTask(this);
		}

		public ICreatePointTask CreateCreatePointTask()
		{
			// Single points share the multipoint task.
			return new CreateMultiPointTask(this);
		}

		public ICreateRectTask CreateCreateRectTask()
		{
			return new CreateRectTask(this);
		}

		public ICreateRegionTask CreateCreateRegionTask()
		{
			return new CreateRegionTask(this);
		}

		public ICreateRoundRectTask CreateCreateRoundRectTask()
		{
			return new CreateRoundRectTask(this);
		}

		public ICreateTextTask CreateCreateTextTask()
		{
			return new CreateTextTask(this);
		}
		
		#endregion

		#region IFeatureGeometryContainer implementation

		/// <summary>
		/// Implementation of the Window's coordinate system
		/// </summary>
		public CoordSys FeatureCoordSys
		{
			get
			{
				// Feature geometry uses the engine's coordinate system rather than the map's
				// display coordinate system.
				return _engine.CoordSys;
			}
		}

		/// <summary>
		/// Implementation of the AddFeature method to generically add features.
		/// </summary>
		/// <param name="feature">The <c>FeatureGeometry</c> to add.</param>
		/// <param name="style">The <c>Style</c> to apply.</param>
		public void AddFeature(FeatureGeometry feature, Style style)
		{
			// This does not create a cosmetic layer; when none exists, the feature is dropped
			// without error. Use GetLayer(0) first to make sure one exists.
			FeatureLayer cosmeticLayer = GetCosmeticLayer();
			if (cosmeticLayer != null)
			{
				cosmeticLayer.Table.InsertFeature(new Feature(feature, style));
				// Invalidate makes the new feature appear on the next repaint.
				cosmeticLayer.Invalidate();
			}
		}

		/// <summary>
		/// Implementation of the CreateText method to create text features.
		/// </summary>
		/// <param name="bounds">The bounds of the text.</param>
		/// <param name="caption">The text label.</param>
		/// <param name="angle">The angle of the text.</param>
		/// <param name="font">The font of the text.</param>
		/// <returns>The <c>LegacyText</c> created.</returns>
		public LegacyText CreateText(DRect bounds, string caption, double angle, Font font)
		{
			return new LegacyText(FeatureCoordSys, bounds, angle, caption);
		}

		/// <summary>
		/// The implementation of the DistanceType property for the Window.
		/// </summary>
		public DistanceType DistanceType
		{
			get
			{
				// Any earth coordinate system measures spherically; only a NonEarth system
				// measures in Cartesian units.
				if (FeatureCoordSys.Type != CoordSysType.NonEarth)
				{
					return DistanceType.Spherical;
				}
				return DistanceType.Cartesian;
			}
			set
			{
				// we ignore this value because the window will know
				// when it's been set.
			}
		}

		/// <summary>
		/// Set the use default move nodes property
		/// </summary>       
		public bool UseDefaultMoveNodes
		{
			set
			{
				ISelectMapToolProperties selectTool = null;
				if (_form.MapControl.Tools != null)
				{
					selectTool = _form.MapControl.Tools.SelectMapToolProperties;
				}
				else
				{
					selectTool = _form.MapControl.Map.CustomProperties["TeltaTro.Tools.MapToolsDefault.SelectMapToolProperties"] as TeltaTro.Tools.ISelectMapToolProperties;
				}
				// Setting the default-mode flags only has effect when default select-tool
				// properties are present.
				if (selectTool != null && selectTool.HasDefaultSelectMapToolProperties )
				{
					selectTool.UseDefaultMoveDuplicateNodesMode = selectTool.UseDefaultDeleteDuplicateNodesMode = value;
				}
			}
		}

		/// <summary>
		/// Set the move nodes property
		/// </summary>

		public bool MoveNodes
		{
			set
			{
				ISelectMapToolProperties selectTool = null;
				if (_form.MapControl.Tools != null)
				{
					selectTool = _form.MapControl.Tools.SelectMapToolProperties;
				}
				else
				{
					selectTool = _form.MapControl.Map.CustomProperties["TeltaTro.Tools.MapToolsDefault.SelectMapToolProperties"] as ISelectMapToolProperties;
				}
				if (selectTool != null)
				{
					// true maps to Prompt and false to Ignore, applied to both the move and delete
					// duplicate-node modes.
					selectTool.MoveDuplicateNodesMode = selectTool.DeleteDuplicateNodesMode = value ? DuplicateNode.Prompt : DuplicateNode.Ignore;
				}
			}
		}

		public DistanceUnit DistanceUnit
		{
			get
			{
				return FeatureCoordSys.Units;
			}
		}
		#endregion
	}
}
