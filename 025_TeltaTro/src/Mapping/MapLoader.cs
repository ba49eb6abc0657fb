using System;
using System.IO;
using TeltaTro.Data;
using TeltaTro.Geometry;
using TeltaTro.Engine;

namespace TeltaTro.Mapping
{
	/// <summary>
	/// A way of easily loading layers into a map.
	/// </summary>
	public abstract class MapLoader
	{
		/// <summary>
		/// Extension returned for TeltaTro Geoset (.gst) files.
		/// </summary>
		public const string FileExtensionGST = ".gst";

		/// <summary>
		/// Extension returned for TeltaTro Table (.tab) files.
		/// </summary>
		public const string FileExtensionTAB = ".tab";

		/// <summary>
		/// Extension returned for TeltaTro WorkSpace (.mws) files.
		/// </summary>
		public const string FileExtensionWOR = ".mws";

		/// <summary>
		/// Indicates whether TeltaTro will change the map view.
		/// </summary>
		private ChangeMapView _changeMapView;

		/// <summary>
		/// Indicates whether TeltaTro auto positions layers.
		/// </summary>
		private bool _autoPosition = true;

		/// <summary>
		/// If enabled layers is false, the layer will be loaded, but 'disabled'.
		/// </summary>
		private EnableLayers _enableLayers = EnableLayers.Default;

		/// <summary>
		/// Base index for Insert when AutoPosition is off; each loaded layer goes one slot after
		/// the last.
		/// </summary>
		private int _startPosition;

		/// <summary>
		/// Called by the MapFactory.
		/// </summary>
		protected MapLoader()
		{}

		/// <summary>
		/// Loads the MapObject with the mapLayer that has been set.
		/// </summary>
		/// <param name="map">The map that you are layering.</param>
		public abstract void Load(Map map);
		
		/// <summary>
		/// Indicates whether a layer will be auto-positioned.
		/// </summary>
		public bool AutoPosition
		{
			get
			{
				return _autoPosition;
			}

			set
			{
				_autoPosition = value;
			}
		}

		/// <summary>
		/// StartPosition specifies the index of a layer after which the .tabfile or MapTableLoader
		///  will be loaded to a the map-layer.
		/// </summary>
		public int StartPosition
		{
			get
			{
				return _startPosition;
			}
			set
			{
				_startPosition = value;
			}
		}


		/// <summary>
		/// if false, the all loaded layers will be 'disabled.'. 
		/// </summary>
		public EnableLayers EnableLayers
		{
			get
			{
				return _enableLayers;
			}
			set
			{
				if (!Enum.IsDefined(typeof (EnableLayers), value))
					throw new ArgumentOutOfRangeException();

				_enableLayers = value;
			}
		}

		/// <summary>
		/// Specifies what mapObject should do to the map after updating their layers.
		/// </summary>
		public ChangeMapView ChangeMapView
		{
			get
			{
				return _changeMapView;
			}

			set
			{
				if (!Enum.IsDefined(typeof (ChangeMapView), value))
					throw new ArgumentOutOfRangeException();

				_changeMapView = value;
			}
		}

		
		/// <summary>
		/// Create a MapTableLoader from a supported file type.  The supported file types are:
		/// Table file, Geosets, Grids, TeltaTro Workspaces, FastTrip, TaxiMAP, TeltaTro Graphics format (.mgf), ArcView Shape files, AutoCAD (.dwg).
		/// You can add these tables programmatically to the map through a MapTableLoader.
		/// </summary>
		/// <param name="filePath">A file path to a table or file that contains table definitions.</param>
		/// <returns>A MapLoader based on the file at path or a TableInfo: String</returns>
		static public MapLoader CreateFromFile(string filePath) 
		{
			if (filePath == null)
				throw new ArgumentNullException("filePath");

			// Lower-cased so the extension tests match any case.
			string filePathLower = filePath.ToLower();

			if (!File.Exists(filePathLower)) 
                throw new FileNotFoundException(filePath);

			if (filePathLower.EndsWith(MapLoader.FileExtensionWOR))
				return new MapWorkSpaceLoader(filePath);

			if (filePathLower.EndsWith(MapLoader.FileExtensionGST))
				return new MapGeosetLoader(filePath);

			if (filePathLower.EndsWith(MapLoader.FileExtensionTAB))
				return new MapTableLoader(filePath);

			// Other extensions are tried as a table; if that fails the result is null rather than
			// an exception.
			try 
			{
				return new MapTableLoader(TableInfo.CreateFromFile(filePath));
			} 
			catch {}

			return null;
		}
	}
}
