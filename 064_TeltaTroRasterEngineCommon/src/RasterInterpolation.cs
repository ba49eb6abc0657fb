using System;

namespace TeltaTro.RasterEngine.Common
{
	#region RasterInterpolationColumn

	/// <summary>
	/// Public Class to Define Columns used in Interpolation. Please be careful building and destroying 
	/// instances of these when many are required usially this will require an Array or List, please 
	/// see example.
	/// </summary>
	public class RasterInterpolationColumn
	{
		#region Public properties

		/// <summary>
		/// Sets the Name of the exisitng table column to be used for interpolation  
		/// </summary>
		public string Name { get; set; }
		/// <summary>
		/// Sets the Data type of the number of access to base the interpolation on
		/// To invert a surface value use the "*-1" with the value
		/// </summary>
		public RasterBandDataType DataType { get; set; }

		#endregion Public methods & properties

		#region Constructor(s)

		/// <summary>
		/// Creates a RasterInterpolationColumn Object with Default values
		/// </summary>
		public RasterInterpolationColumn()
		{
			// The empty name and UndefinedData mark a column that has not been set up yet. Both
			// need assigning before the column is usable.
			Name = "";
			DataType = RasterBandDataType.UndefinedData;
		}

		/// <summary>
		/// Creates a RasterInterpolationColumn Object
		/// </summary>
		/// <param name="name">Name of the existing table column to be used for interpolation</param>
		/// <param name="dataType">Data type of the number of access to base the interpolation on</param>
		public RasterInterpolationColumn(string name, RasterBandDataType dataType)
		{
			// The name is stored without a check, so null or empty is accepted here.
			Name = name;
			DataType = dataType;
		}

		#endregion Constructor(s)
	}

	#endregion RasterInterpolationColumn

	#region RasterInterpolationCoincidentPoint

	/// <summary>
	/// Defines how coincident points are to be handled.
	/// </summary>
	public class RasterInterpolationCoincidentPoint
	{
		#region Public properties

		/// <summary>
		/// Indicates what method to use to handle coincident points.
		/// </summary>
		public RasterInterpolationCoincidentPointMethod Method { get; set; }
		/// <summary>
		/// Auto configure range, surface dependent
		/// </summary>
		public bool AutoRange { get; set; }
		/// <summary>
		///  Distance between points to be considered coincident, doesn't apply when Method = nNone
		/// </summary>
		public double Range { get; set; }
		#endregion Public methods & properties

		#region Constructor(s)

		/// <summary>
		/// Creates a RasterInterpolationCoincidentPoint Object with Default values
		/// </summary>
		public RasterInterpolationCoincidentPoint()
		{
			// The defaults are no coincident point handling and an automatic range. Range is still
			// set to 1.0 so a later switch to AutoRange = false has a non-zero distance to use.
			Method = RasterInterpolationCoincidentPointMethod.None;
			Range = 1.0;
			AutoRange = true;
		}

		/// <summary>
		/// Creates a RasterInterpolationCoincidentPoint Object
		/// </summary>
		/// <param name="method">Indicates what method to use to handle coincident points.</param>
		/// <param name="range">Distance between points to be considered coincident,
		/// doesn't apply when Method = nNone</param>
		public RasterInterpolationCoincidentPoint(RasterInterpolationCoincidentPointMethod method, double range)
		{
			Method = method;
			Range = range;
			// Giving an explicit range turns automatic range off. Without this the range passed in
			// would be ignored whenever AutoRange is true.
			AutoRange = false;
		}

		/// <summary>
		/// Creates a RasterInterpolationCoincidentPoint Object
		/// </summary>
		/// <param name="method">Indicates what method to use to handle coincident points.</param>
		public RasterInterpolationCoincidentPoint(RasterInterpolationCoincidentPointMethod method)
		{
			Method = method;
			// There is no range given here, so 1.0 is only a placeholder and AutoRange stays true.
			Range = 1.0;
			AutoRange = true;
		}

		#endregion Constructor(s)

		#region Internal Marshalling methods

		/// <summary>
		/// Used to Marshal the Data Object Across the WCF Interface
		/// </summary>
		/// <returns>Data Structure used for Porting the RasterInterpolationCoincidentPoint Object across the WCF Interface</returns>
		internal RasterInterpolationCoincidentPointInternal GetMarshalData()
		{
			RasterInterpolationCoincidentPointInternal dataRasterInterpolationCoincidentPoint = new RasterInterpolationCoincidentPointInternal();

			// Method goes across as its numeric value, so the order and values of
			// RasterInterpolationCoincidentPointMethod must match what the service expects.
			dataRasterInterpolationCoincidentPoint.nMethod = (uint)Method;
			dataRasterInterpolationCoincidentPoint.bAutoRange = AutoRange;
			// Range is sent even when AutoRange is true or Method is None, so the service must
			// ignore it in those cases.
			dataRasterInterpolationCoincidentPoint.dRange = Range;

			return dataRasterInterpolationCoincidentPoint;
		}

		#endregion Internal Marshalling methods

	}

	#endregion RasterInterpolationCoincidentPoint

	#region RasterInterpolationCellSize

	/// <summary>
	/// Defines the X and Y dimensions of a cell of imagery
	/// </summary>
	public class RasterInterpolationCellSize
	{
		#region Public properties
		/// <summary>
		/// If true Auto configure cell size/resoloution, surface dependent, otherwise
		/// the user sets the size
		/// </summary>
		public bool Auto { get; set; }
		/// <summary>
		/// Sets the X distance in map units for the given cell
		/// </summary>
		public double X { get; set; }
		/// <summary>
		/// Sets the Y distance in map units for the given cell
		/// </summary>
		public double Y { get; set; }

		#endregion Public methods & properties

		#region Constructor(s)

		/// <summary>
		/// Creates a RasterInterpolationCellSize Object with Default values
		/// </summary>
		public RasterInterpolationCellSize()
		{
			// With Auto true the zero X and Y are not used as a size. If Auto is set to false, X
			// and Y need positive values first, because a cell size of zero gives no usable grid.
			Auto = true;
			X = 0.0;
			Y = 0.0;
		}
		#endregion Constructor(s)
	}

	#endregion RasterInterpolationCellSize

	#region RasterInterpolationGroup

	/// <summary>
	/// Public Class to Define total Groups used in Interpolation. Please be careful building and destroying 
	/// instances of these when many are required, usially this will require an Array or list, please 
	/// see example.
	/// </summary>
	public class RasterInterpolationGroup
	{
		#region Public properties

		/// <summary>
		/// Name of the Group to access, eg "Alarms"
		/// </summary>
		public string Item { get; set; }
		/// <summary>
		/// Total number of member in the group
		/// </summary>
		public uint Count { get; set; }

		#endregion Public methods & properties

		#region Constructor(s)

		/// <summary>
		/// Creates a RasterInterpolationGroup Object with Default values
		/// </summary>
		public RasterInterpolationGroup()
		{
			// The defaults are an empty group name and a count of 0.
			Item = "";
			Count = 0;
		}

		/// <summary>
		/// Creates a RasterInterpolationGroup Object
		/// </summary>
		/// <param name="item">Name of the Group to access, eg "Alarms"</param>
		/// <param name="count">Total number of member in the group</param>
		public RasterInterpolationGroup(string item, uint count)
		{
			// Count is a uint, so a negative count cannot be stored.
			Item = item;
			Count = count;
		}
		#endregion Constructor(s)
	}

	#endregion RasterInterpolationGroup

	#region RasterInterpolationExtent

	/// <summary>
	/// Defines the Extent used in the Gridding process 
	/// </summary>
	public class RasterInterpolationExtent
	{
		#region Public properties
		/// <summary>
		/// If true Gridding extent set by system, surface dependent, otherwise
		/// the user sets the extent
		/// </summary>
		public bool Auto { get; set; }
		/// <summary>
		/// Defines the key/origin X axis coordinate
		/// </summary>
		public double OriginX { get; set; }
		/// <summary>
		/// Defines the key/origin Y axis coordinate
		/// </summary>
		public double OriginY { get; set; }
		/// <summary>
		/// Sets the extent unit type
		/// </summary>
		public RasterInterpolationExtentType Type { get; set; }
		/// <summary>
		/// Total size of the gridding area in extened units on the X axis
		/// </summary>
		public double ExtentX { get; set; }
		/// <summary>
		/// Total size of the gridding area in extened units on the Y axis
		/// </summary>
		public double ExtentY { get; set; }

		#endregion Public methods & properties

		#region Constructor(s)

		/// <summary>
		/// Creates a RasterInterpolationExtent Object with Default values
		/// </summary>
		public RasterInterpolationExtent()
		{
			//Set Defaults
			Auto = true;
			OriginX = 0.0;
			OriginY = 0.0;
			// The default extent unit is cells. With Auto true the zero origin and extent values
			// are placeholders only.
			Type = RasterInterpolationExtentType.Cells;
			ExtentX = 0.0;
			ExtentY = 0.0;
		}

		#endregion Constructor(s)
	}

	#endregion RasterInterpolationExtent

	#region RasterInterpolationGeometry

	/// <summary>
	/// Defines the dimensions of the size of the working area defined by Extents and the Cells 
	/// size of the matrix
	/// </summary>
	public class RasterInterpolationGeometry
	{
		#region Public properties
		/// <summary>
		/// Defines the size of the cell for the given working area defined by the extents
		/// </summary>
		public RasterInterpolationCellSize CellSize { get; set; }
		/// <summary>
		/// Defines the dimensions of the working area
		/// </summary>
		public RasterInterpolationExtent Extent { get; set; }

		#endregion Public methods & properties

		private readonly object _lockable = new object();

		#region Constructor(s)

		/// <summary>
		/// Creates a RasterInterpolationGeometry Object with Default values
		/// </summary>
		public RasterInterpolationGeometry()
		{
			// Both parts are created here so GetMarshalData can read them without a null check. If
			// either property is later set to null, marshalling throws NullReferenceException.
			Extent = new RasterInterpolationExtent();
			CellSize = new RasterInterpolationCellSize();
		}
		#endregion Constructor(s)

		#region Internal Marshalling methods

		/// <summary>
		/// Used to Marshal the Data Object Across the WCF Interface
		/// </summary>
		/// <returns>Data Structure used for Porting the RasterInterpolationGeometry Object across the WCF Interface</returns>
		internal RasterInterpolationGeometryInternal GetMarshalData()
		{
			// The lock only stops two GetMarshalData calls on this object from overlapping.
			// Setters on Extent and CellSize take no lock, so a caller that edits them while
			// marshalling is running can send values from before and after the edit.
			lock (_lockable)
			{
				RasterInterpolationGeometryInternal dataRasterInterpolationGeometry = new RasterInterpolationGeometryInternal();

				// Both Auto flags go across as they are. X, Y, origin and extent values are still
				// copied when Auto is true, so the defaults of 0.0 reach the service in that case.
				dataRasterInterpolationGeometry.bAutoGridExtents = Extent.Auto;
				dataRasterInterpolationGeometry.bAutoGridCellSize = CellSize.Auto;
				dataRasterInterpolationGeometry.dOriginX = Extent.OriginX;
				dataRasterInterpolationGeometry.dOriginY = Extent.OriginY;
				// The enum goes across as its numeric value, so reordering or renumbering
				// RasterInterpolationExtentType changes what the service receives.
				dataRasterInterpolationGeometry.nExtentType = (uint)Extent.Type;
				dataRasterInterpolationGeometry.dExtentX = Extent.ExtentX;
				dataRasterInterpolationGeometry.dExtentY = Extent.ExtentY;
				dataRasterInterpolationGeometry.dCellSizeX = CellSize.X;
				dataRasterInterpolationGeometry.dCellSizeY = CellSize.Y;

				return dataRasterInterpolationGeometry;
			}
		}

		#endregion Internal Marshalling methods
	}

	#endregion RasterInterpolationGeometry
}
