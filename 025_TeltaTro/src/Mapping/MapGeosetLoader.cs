using TeltaTro.Engine;
using TeltaTro.GeosetWrapper;
using System;
using System.IO;

namespace TeltaTro.Mapping
{
	/// <summary>
	/// A <see cref="MapLoader"/> loads geosets.
	/// </summary>
	public sealed class MapGeosetLoader : MapLoader
	{

		/// <summary>
		/// _geoset is never null because both constructors reject a null path before storing it.
		/// Whether the file exists is checked only when Load runs.
		/// </summary>
		private string _geoset;
		private bool _layersOnly;
		private bool _setMapName = true;

		/// <summary>
		/// Constructor for geoset loader
		/// </summary>
		/// <param name="geosetFilePath">The geoset filepath</param>
		public MapGeosetLoader(string geosetFilePath)
		{
			if (geosetFilePath == null)
			{
				throw new System.ArgumentNullException("geosetFilePath");
			}

			_geoset = geosetFilePath;
		}

		/// <summary>
		/// Constructor for geoset loader
		/// </summary>
		/// <param name="geosetFilePath">The geoset filepath</param>
		/// <param name="layersOnly">True if only the layers should be loaded from the geoset</param>
		public MapGeosetLoader(string geosetFilePath, bool layersOnly)
		{
			if (geosetFilePath == null)
			{
				throw new System.ArgumentNullException("geosetFilePath");
			}
			_geoset = geosetFilePath;
			_layersOnly = layersOnly;
		}

		/// <summary>
		/// Gets or sets a value indicating whether any information about the desired map view
		/// will be loaded by this MapLoader
		/// </summary>
		public bool LayersOnly
		{
			get
			{
				return _layersOnly;
	        }
			set
			{
				_layersOnly = value;
	        }
		}

		/// <summary>
		/// Gets or sets a value indicating whether the Map.Name should be populated with the name of the geoset this loader
		/// is loading.
		/// </summary>
		public bool SetMapName
		{
			get
			{
				return _setMapName;
	        }
			set
			{
				_setMapName = value;
	        }
		}

		/// <summary>
		/// Sets the view and all other properties of the map to reflect the values used to create this geoset.
		/// </summary>
		/// <param name="map">The map whose properties we will be setting.</param>
		/// <param name="mGeoset">The geoset we are reading the values from</param>
		private void SetMapProperties(Map map, mGeoset mGeoset)
		{

			// set the Zoom level
			map.Zoom = new TeltaTro.Geometry.Distance(mGeoset.GetZoomLevel(), mGeoset.GetMapUnit());

			// Get the coord sys we were saved in.
			TeltaTro.CoordSysWrapper.mCoordSys CoordSys = mGeoset.GetCoordSys();
			// The view is restored in this order: zoom, coordinate system, bounds, center, then
			// zoom and rotation again. Setting the bounds or the center may change the zoom that
			// was set first.
			TeltaTro.Geometry.CoordSys teltatroCoordSys = null;

			// Copy the geoset CoordSys so the Map has a seperate object to work with.
			if (CoordSys != null)
			{
				teltatroCoordSys = new TeltaTro.Geometry.CoordSys(CoordSys);
			}
			else
			{
				teltatroCoordSys = Session.Current.CoordSysFactory.CreateLongLat(TeltaTro.Geometry.DatumID.WGS84);
				// Keeps CoordSys pointing at the same system as teltatroCoordSys, so the
				// native-to-user conversion of the center below has an object to call on.
				CoordSys = teltatroCoordSys.GetInternal();
			}

			// The geoset file may specify a coordinate system different from the default coordinate system.
			// Set the map display coordinate system property to the geoset file specification.
			// This will not affect maps that had their view impregnated by a user-defined display coordinate system.
			if (teltatroCoordSys != null && !map.IsDisplayCoordSysReadOnly)
			{
				// Skipped when the display coordinate system is read-only, so a user-fixed display
				// system is kept. The bounds and center below are still read in the geoset system.
				map.SetDisplayCoordSys(teltatroCoordSys);
			}

			// Get the map bounds stored in the geoset.
			TeltaTro.Geometry.DRect mbr = mGeoset.GetMBR();

			// If that geoset actually stored a bounds, set the view of the map to that bounds in the geoset coord sys.
			if (mbr.Width() > 0 && mbr.Height() > 0)
			{
				// Reached only when the rectangle has positive width and height. A zero-size
				// rectangle means no stored bounds and leaves the view as it is.
				if (teltatroCoordSys != null)
				{
					map.SetView(mbr, teltatroCoordSys);
				}
				else
				{
					map.Bounds = mbr;
				}
			}

			// Get the center stored in the geoset.
			TeltaTro.Geometry.DPoint zero = new TeltaTro.Geometry.DPoint(0, 0);
			// A center of exactly (0, 0) also means "none stored". The check below skips it, so a
			// geoset centered on that point keeps the view set from the bounds. Arrays of one
			// point are used because NativeToUser converts point arrays.
			TeltaTro.Geometry.DPoint[] centerpntUs = new TeltaTro.Geometry.DPoint[] { zero };	// We need the UserSpace point; to read the geoset UserSpace 
																							// point first; if that doesn't work, use the 
																							// NativeSpace version (which might be lossy)
			TeltaTro.Geometry.DPoint[] centerpntNs = new TeltaTro.Geometry.DPoint[] { zero };

			// If the geoset has it, use the user space point...it has better fidelity.
			if (mGeoset.HasCenterUser())
			{
				centerpntUs[0] = mGeoset.GetCenterPntUser();
			}
			else
			{
				// No User Space point, so read the NativeSpace one and convert it back to UserSpace (this
				// may result in bad fidelity some times...)
				centerpntNs[0] = mGeoset.GetCenterPntNative();

				if (teltatroCoordSys != null)
				{
					// Converts one point, writing centerpntUs[0] from centerpntNs[0].
					CoordSys.NativeToUser(centerpntNs, centerpntUs, 1);
				}
			}

			// If we got a point from the geoset, set it it on the map.
			if (centerpntUs[0].x != 0 || centerpntUs[0].y != 0)
			{
				if (teltatroCoordSys != null)
				{
					// Keeps the current zoom, which was taken from the geoset at the top.
					map.SetView(centerpntUs[0], teltatroCoordSys, map.Zoom);
				}
				else
				{
					map.Center = centerpntUs[0];
				}
			}

			// Finish up: Reset the zoom and rotation to be extra sure these are set properly.
			map.Zoom = new TeltaTro.Geometry.Distance(mGeoset.GetZoomLevel(), mGeoset.GetMapUnit());
			// Like the display system, the rotation is left untouched when the display coordinate
			// system is read-only.
			if (!map.IsDisplayCoordSysReadOnly)
			{
				map.Rotation = mGeoset.GetRotation();
			}
		}

		/// <summary>
		/// Notifies this MapLoader to populate a map with the desired information.
		/// </summary>
		/// <param name="map">The map to load.</param>
		public override void Load(Map map)
		{
			// Set up variables to keep track of any layers that were not loaded in the geoset.
			bool errorsLoadingTable = false;
			// Table failures are collected as a comma-separated list, for example "first, second",
			// so the remaining layers are still tried. A single MapException is thrown only after
			// the geoset resources are released.
			string geosetsWithErrors = null;
			// Captured before any layer is added. In Default mode the loader zooms to the smallest
			// layer only if the map started with no layers.
			bool emptyLayers = map.Empty;

			// Open geoset
			mGeoset geoset = new mGeoset();

			if (geoset == null)
			{
				throw new System.OutOfMemoryException();
			}
			try
			{
				// Make sure the file is found
				if (! System.IO.File.Exists(_geoset))
				{
					throw new System.IO.FileNotFoundException(_geoset);
				}

				// read in geoset; verify that we succeed.
				if (!geoset.Read(_geoset))
				{
					throw new MapException(Session.Current.Resources.GetString("TeltaTro.Mapping.MapLoader.ErrorsLoadingGeoset"), _geoset);
				}

				TeltaTro.Geometry.Envelope mbr = null;

				// Begin work for CR0000005957 -------------------------------------
				double distanceBetweenPoints = 0;
				// Tracks the layer with the shortest measured extent. A distance of 0 means none
				// has been picked yet, so a layer measuring exactly 0 is replaced by the next one.
				FeatureLayer smallestBoundsLayer = null;
				// End work for CR0000005957 -------------------------------------

				// Read the view info out of the geoset - note that we need to do this before 
				// we start loading layers - and in this case with special regard to the
				// size of the mbr from each layer we load.
				// This is so that we can store off a bounds factoring in the mbr's of all layers.
				if (!_layersOnly)
				{
					// The geoset view is applied before the layers are added and again after them,
					// so adding layers cannot leave the map at a different view.
					SetMapProperties(map, geoset);
				}

				// Add the layers from the geoset.
				int iLayers = geoset.GetNumLayers();
				int iMapLayers = map.Layers.Count;	// Keep track of where the last layer we loaded is at

				// The caller's setting is saved and put back after the loop. While a full geoset
				// loads, zooming to the first layer is suppressed because the geoset supplies the
				// view.
				bool dontZoom = map.Layers._dontZoomToFirstLayer;
				if (!_layersOnly)
				{
					map.Layers._dontZoomToFirstLayer = true;
				}

				for (int ii = 0; ii < iLayers; ii++)
				{
					mGeosetLayer layer = geoset.GetLayerAtIndex(ii);

					String szTable = layer.GetFileName();

					/*	If not found and autolayerfound, Go searching */
					try
					{
						string _strFullFileName;
						if (Session.Current.TableSearchPath.FileExists(geoset.GetDirectory(), szTable, out _strFullFileName))
						{
							FeatureLayer NtLayer = AddBasemapLayer(map, map.Layers, _strFullFileName, geoset, layer);

													// determine if this will make our bounding rectangle larger for the loader.
							if (this.ChangeMapView == TeltaTro.Mapping.ChangeMapView.Entire)
							{
								// In Entire mode the bounds of all loaded layers are merged into
								// one envelope. The first layer starts the envelope.
								TeltaTro.Geometry.Envelope ntLayerMBR = new TeltaTro.Geometry.Envelope(NtLayer.CoordSys, NtLayer.Bounds);

								if (mbr == null)
								{
									mbr = ntLayerMBR;
								}
								else
								{
									mbr.Merge(ntLayerMBR);
								}
							}
							else if (this.ChangeMapView == TeltaTro.Mapping.ChangeMapView.Default
									   || this.ChangeMapView == TeltaTro.Mapping.ChangeMapView.SmallestBounds)
							{
								// Begin work for CR0000005957 -------------------------------------
								// if the map is empty and is set to the Default change view, find the smallest layer so it can be set to view
								TeltaTro.Geometry.DPoint[] mbrPoints = NtLayer.DefaultBounds.DefiningPoints();
								// Measured in miles on the sphere between the first two defining
								// points of the layer's default bounds, so layers in different
								// coordinate systems compare in one unit.
								double distance = TeltaTro.Geometry.CoordSys.Distance(TeltaTro.Geometry.DistanceType.Spherical, TeltaTro.Geometry.DistanceUnit.Mile, NtLayer.CoordSys, mbrPoints[0], mbrPoints[1]);
								if (distance < distanceBetweenPoints || distanceBetweenPoints == 0)
								{
									distanceBetweenPoints = distance;
									smallestBoundsLayer = NtLayer;
								}
								// End work for CR0000005957 -------------------------------------
							}
						}
						else
						{
							throw new MapException(Session.Current.Resources.GetString("TeltaTro.Mapping.MapLoader.TablesNotFound", szTable), szTable);
						}
					}
					catch (MapException ex)
					{
						// The MapLoader will thrown TablesNotFound below - save up the table information now
						// and move on.
						if (geosetsWithErrors == null)
						{
							// A MapException contributes its Arg (the table name for a table that
							// was not found). Any other exception contributes its message.
							geosetsWithErrors = ex.Arg;
						}
						else
						{
							geosetsWithErrors = geosetsWithErrors + ", " + ex.Arg;
						}
						errorsLoadingTable = true;
					}

					catch (Exception e)
					{
						// The MapLoader will thrown TablesNotFound below - save up the table information now
						// and move on.
						if (geosetsWithErrors == null)
						{
							geosetsWithErrors = e.Message;
						}
						else
						{
							geosetsWithErrors = geosetsWithErrors + ", " + e.Message;
						}
						errorsLoadingTable = true;
					}
				}

				// Restored after every layer has been tried, since each layer failure is caught
				// inside the loop.
				map.Layers._dontZoomToFirstLayer = dontZoom;

				// Set the map name
				if (SetMapName)
				{
					map.Name = geoset.GetFullName();
				}

				// If we're reading in just layers, then set the map bounds to reflect the (possibly changed)
				// layers, and then restore the view/etc from what we got from the geoset
				if (_layersOnly)
				{
					if (this.ChangeMapView == TeltaTro.Mapping.ChangeMapView.Entire)
					{
						// A zero-width envelope is never applied as the view.
						if (mbr != null && mbr.Bounds.Width() != 0)
						{
							map.SetView(mbr);
						}
					}
					else if (((this.ChangeMapView == TeltaTro.Mapping.ChangeMapView.Default && emptyLayers) ||
								this.ChangeMapView == TeltaTro.Mapping.ChangeMapView.SmallestBounds) && smallestBoundsLayer != null)
					{
						// Default mode uses the smallest layer only when the map had no layers
						// before this load. SmallestBounds mode always uses it.
						map.SetView(smallestBoundsLayer.DefaultBounds, smallestBoundsLayer.CoordSys);
					}
				}
				else
				{
					// Re-applies the geoset view after the layers have been added.
					SetMapProperties(map, geoset);
				}
			}
			finally
			{
				// Free our resources.
				geoset.ReleaseResources();
			}

			// Check for any exceptions during loading of tables and throw the appropriate exception.
			if (errorsLoadingTable)
			{
				// Thrown after ReleaseResources, so the layers that did load stay in the map. The
				// list of failed tables is in the message, and Arg is empty.
				throw new MapException(Session.Current.Resources.GetString("TeltaTro.Mapping.MapLoader.TablesNotFound", geosetsWithErrors), "");
			}
		}

		/// <summary>
		/// Internal method to load a layer into a map
		/// </summary>
		/// <param name="map">The map that the layer should be added to.</param>
		/// <param name="layers">The layers collection to add a new layer to.</param>
		/// <param name="strFullFileName">The file name for the table to create a layer from.  
		/// This is assumed to be a valid file path.</param>
		/// <param name="mGeoset">The geoset we are reading</param>
		/// <param name="mGeosetLayer">The geoset layer we are reading.</param>
		internal FeatureLayer AddBasemapLayer(Map map, LayersBase layers, string strFullFileName,
			mGeoset mGeoset, mGeosetLayer mGeosetLayer)
		{
			// A null table is reported as a MapException, which Load collects with the other table
			// errors.
			Data.Table newTable = Session.Current.Catalog.OpenTable(strFullFileName);

			if (newTable == null)
			{
				throw new MapException(Session.Current.Resources.GetString("TeltaTro.Mapping.MapLoader.TablesNotFound", strFullFileName), "");
			}
			FeatureLayer newLayer = new FeatureLayer(newTable);

			// Initialization steps on the new layer.
			newLayer.Initialize(map, layers);

			// Initialize the layer from a few geoset properties
			newLayer.InitializeFromGeoset(mGeoset, mGeosetLayer, map.Zoom.Unit);

			// Enable the layer, if requested by the user.
			if (this.EnableLayers == TeltaTro.Mapping.EnableLayers.Enable)
			{
				newLayer.Enabled = true;
			}
			// With neither Enable nor Disable, the layer keeps the Enabled state it already has.
			if (this.EnableLayers == TeltaTro.Mapping.EnableLayers.Disable)
			{
				newLayer.Enabled = false;
			}

			// Rebuild the visible range with both ends inclusive.
			newLayer.VisibleRange = new VisibleRange(newLayer.VisibleRange.RangeStart, true, 
				newLayer.VisibleRange.RangeEnd, true, newLayer.VisibleRange.Unit);

			// Add and display the layer.
			if (mGeoset.GetAutoLayer())
			{
				// Only the geoset's auto-layer flag decides between Add and Append.
				layers.Add(newLayer);
			}
			else
			{
				layers.Append(newLayer);
			}

			// Copy the geoset's label structures into TeltaTro map's label layers.
			String defaultLabelLayerName = string.Format(Session.Current.Resources.GetString("LabelLayer.GeosetDefaultName"), mGeoset.GetFullName());
			// Layers from one geoset share the label layer looked up by this name and alias. The
			// name comes from the geoset's full name and the alias from its file name without
			// extension.
			String defaultLabelLayerAlias = string.Format(Session.Current.Resources.GetString("LabelLayer.GeosetDefaultAlias"), System.IO.Path.GetFileNameWithoutExtension(mGeoset.GetFileName()));

			// Raster, grid, WMS and tile server layers get no label source.
			if (newLayer.Type != LayerType.Raster && newLayer.Type != LayerType.Grid &&
				newLayer.Type != LayerType.Wms && newLayer.Type != LayerType.TileServer)
			{
				LabelLayer labelLayer = layers.GetLabelLayer(defaultLabelLayerName, defaultLabelLayerAlias);

				LabelSource labelSource = new LabelSource(newLayer.Table);
				// Inserted at position 0, so each later layer's label source goes ahead of the
				// earlier ones.
				labelLayer.Sources.InsertFromGeoset(0, labelSource, mGeosetLayer);

				// A disabled layer also gets a disabled label source.
				if (!newLayer.Enabled) labelSource.Enabled = false;
			}
			return newLayer;
		}
	}
}
