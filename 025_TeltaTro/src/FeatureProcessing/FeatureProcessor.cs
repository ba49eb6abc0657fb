namespace TeltaTro.FeatureProcessing
{
	using System;
	using System.Text;
	
	using TeltaTro.Data;
	using TeltaTro.Geometry;
	using TeltaTro.CoordSysWrapper;
	using TeltaTro.Engine;

	/// <summary>
	/// FeatureProcessor can be used for combining, buffering, acquiring intersections from
	/// from and getting the convex hull for Features and FeatureCollections. 
	/// The input can be a single Feature or a FeatureCollection.
	/// Optionaly, in general, some attribute columns may be supplied from the input.
	/// </summary>
	/// <remarks>
	/// Each operation returns either a single Feature
	/// or a FeatureCollection if the 'GroupBy(string)' option is supplied. 
	/// The input FeatureCollection is assumed to be a Table.
	/// </remarks>
	/// <remarks>
	/// The column order in the output feature or collection follows the ordinal order in the columns param. 
	/// </remarks>
	/// <remarks>
	/// The coordinate system of the output feature follows the table of the input collection.
	/// </remarks>
	public class FeatureProcessor
	{
        /// <summary>
        /// SQL token for the combine operation.
        /// </summary>
        internal const string COMBINE = "MI_AggregateUnion";
        
        /// <summary>
        /// SQL token for the buffer operation.
        /// </summary>
        internal const string BUFFER = "MI_AggregateBuffer";
        
        /// <summary>
        /// SQL token for the intersection operation..
        /// </summary>
        internal const string INTERSECTION = "MI_AggregateIntersection";

        /// <summary>
        /// SQL token for the convex hull operation.
        /// </summary>
        internal const string CONVEXHULL = "MI_AggregateConvexHull";
        
        /// <summary>
        /// SQL token for the envelope operation.
        /// </summary>
        internal const string ENVELOPE = "MI_AggregateEnvelope";

		/// <summary>
		/// These fields hold the open command and reader only during one query, so the error path
		/// can close them. Sharing one processor across threads would mix them up.
		/// </summary>
		GalveTec _cmd;
		MIDataReader _rdr;
		/// <summary>
		/// The distance is kept as text and spliced directly into the query, so it may be a number
		/// or an expression.
		/// </summary>
		string _bufferDistance = "0";
		int _bufferResolution = 12;
		DistanceUnit _bufferDistanceUnit = DistanceUnit.Meter;

		private DistanceType _bufferDistanceType;


		/// <summary>
		/// Creates a FeatureProcessor with a buffer distance of '0'.
		/// </summary>
		public FeatureProcessor()
		{}


		/// <summary>
		/// FeatureProcessor constructor.
		/// </summary>
		/// <param name="bufferDistance">
		/// The 'Distance' between a feature and the points of its buffer region. 
		/// </param>
		/// <param name="bufferResolution">
		/// Represents the number 'Sides' in the polygon used to represent the buffer. 
		/// </param>
		/// <param name="bufferDistanceUnit">
		/// The 'Unit' of the buffer distance. 
		/// </param>
		/// <param name="bufferType">
		/// Represents the earth model used for buffering. 
		/// </param>
		public FeatureProcessor(string bufferDistance,
			int bufferResolution,
			DistanceUnit bufferDistanceUnit,
			DistanceType bufferType)
		{
			// Undefined enum values cast from int are rejected before any field is set.
			if (!Enum.IsDefined(typeof(DistanceUnit), bufferDistanceUnit))
				throw new ArgumentOutOfRangeException();
			if (!Enum.IsDefined(typeof(DistanceType), bufferType))
				throw new ArgumentOutOfRangeException();

			if (bufferDistance == null)
				throw new ArgumentNullException( "BufferDistance", Session.Current.Resources.GetString("TeltaTro.FeatureProcessing.NullBufferDistance"));
			// This checks the current property, which still holds the default of 12, so the
			// bufferResolution argument itself is not range-checked here. CheckBufferSettings is
			// what enforces 3 to 100 before a buffer runs.
			if (BufferResolution < 3 || BufferResolution > 100)
				throw new ArgumentOutOfRangeException( "BufferResolution", Session.Current.Resources.GetString("TeltaTro.FeatureProcessing.RangeForBufferResolution"));

			this._bufferDistance = bufferDistance;
			this._bufferResolution = bufferResolution;
			this._bufferDistanceUnit = bufferDistanceUnit;
			this._bufferDistanceType = bufferType;
		}

		/// <summary>
		/// FeatureProcessor constructor.
		/// </summary>
		/// <param name="bufferWidth">
		/// The 'Width' of the buffer. 
		/// </param>
		/// <param name="bufferResolution">
		/// Represents the number 'Sides' in the polygon used to represent the buffer. 
		/// </param>
		/// <param name="bufferDistanceUnit">
		/// The 'Unit' of the buffer distance. 
		/// </param>
		/// <param name="bufferType">
		/// Represents the earth model used for buffering. 
		/// </param>
		public FeatureProcessor(double bufferWidth,
			int bufferResolution,
			DistanceUnit bufferDistanceUnit,
			DistanceType bufferType)
		{
			if (!Enum.IsDefined(typeof(DistanceUnit), bufferDistanceUnit))
				throw new ArgumentOutOfRangeException();
			if (!Enum.IsDefined(typeof(DistanceType), bufferType))
				throw new ArgumentOutOfRangeException();

			if (BufferResolution < 3 || BufferResolution > 100)
				throw new ArgumentOutOfRangeException( "BufferResolution", Session.Current.Resources.GetString("TeltaTro.FeatureProcessing.RangeForBufferResolution"));

			// ToString uses the invariant culture, so the decimal separator is always a period.
			// The text goes into the query as it is.
			this._bufferDistance = bufferWidth.ToString(System.Globalization.CultureInfo.InvariantCulture);
			this._bufferResolution = bufferResolution;
			this._bufferDistanceUnit = bufferDistanceUnit;
			this._bufferDistanceType = bufferType;
		}

		/// <summary>
		/// Gets/Sets the bufferResolution. 
		/// </summary> 
		public int BufferResolution
		{
			get 
			{
				return _bufferResolution;
			}
			set
			{
				// The check reads the incoming value. The range is enforced again
				// later by CheckBufferSettings.
				if (value < 3 || value > 100)
					throw new ArgumentOutOfRangeException( "BufferResolution", Session.Current.Resources.GetString("TeltaTro.FeatureProcessing.RangeForBufferResolution"));
				_bufferResolution = value;
			}
		}

		/// <summary>
		/// Gets/Sets the bufferDistance.
		/// </summary> 
		public string BufferDistance
		{
			get
			{
				return _bufferDistance;
			}
			set
			{
				if (value == null)
					throw new ArgumentNullException( "BufferDistance", Session.Current.Resources.GetString("TeltaTro.FeatureProcessing.NullBufferDistance"));
				_bufferDistance = value;
			}
		}

		/// <summary>
		/// Gets/Sets the bufferUnit.
		/// </summary> 
        public DistanceUnit BufferUnit
        {
            get
            {
                return _bufferDistanceUnit;
            }
            set
            {
                if (!Enum.IsDefined(typeof(DistanceUnit), value))
                    throw new ArgumentOutOfRangeException();
                _bufferDistanceUnit = value;
            }
        }

		/// <summary>
		/// Gets/Sets the bufferType.
		/// </summary> 
		public DistanceType BufferType
		{
			get
			{
				return _bufferDistanceType;
			}
			set
			{
				if (!Enum.IsDefined(typeof(DistanceType), value))
					throw new ArgumentOutOfRangeException();
				_bufferDistanceType = value;
			}
		}

		/// <summary>
		/// COMBINES (Aggregates) the features in the input collection into one Feature.
		/// </summary>
		/// <param name="collection">
		/// Collection of Features to Combine (Aggregate). 
		/// </param>
		/// <returns>
		/// Returns a new feature with the 
		/// combined (aggregated) features from the input collection and no attribute columns.
		/// </returns>
		/// <remarks>
		/// Throws a FeatureProcessingException if it fails.
		/// </remarks>
		public Feature Combine(ITableFeatureCollection collection)
		{
			// With no explicit columns, every non-geometry, non-style column of the input is
			// carried through MI_AggregateIndividual.
			return GetFeature(ProcessingOperation.Combine, collection,
				this.BuildColumnsString(collection, null));
		}
		/// <summary>
		/// Combines (Aggregates) all features in the input collection grouped, optionally, by the first column of the input table.
		/// </summary>
		/// <param name="groupBy">
		/// One of the column aliases in the table of the collectionetter parameter.
		/// </param>
		/// <param name="collection">
		/// Collection of Feature to Combine (Aggregate). 
		/// </param>
		/// <returns>
		/// A FeatureCollection containing the Combined (Aggregated) features grouped by the 'aggregateBy' 
		/// parameter value.
		/// </returns>
		/// <remarks>
		/// Throws a FeatureProcessingException if it fails.
		/// </remarks>
        public FeatureCollection Combine(string groupBy, ITableFeatureCollection collection)
		{
			// The groupBy column is emitted bare, without MI_AggregateIndividual, so it can appear
			// in the group by clause.
			return GetFeatureCollection(ProcessingOperation.Combine, collection,
				this.BuildColumnsString( collection, groupBy ), groupBy );
		}

		/// <summary>
		/// Combines the features of the input table into one Feature with the specified Columns.
		/// </summary>
		/// <param name="collection">
		/// The input feature collection or table.
		/// </param>
		/// <param name="columns">
		/// A Columns object that specifies attribute columns.
		/// </param>
		/// <returns>
		/// Returns a Feature of type Aggregate containing the
		/// Columns specified.
		/// </returns>
		/// <remarks>
		/// Throws a FeatureProcessingException if it fails.
		/// </remarks>
		public Feature Combine(ITableFeatureCollection collection, Columns columns)
		{
			return GetFeature(ProcessingOperation.Combine, collection,
				this.BuildColumnsString(columns));
		}

		/// <summary>
		/// Combines the features of the input table into one Feature with the specified Columns.
		/// </summary>
		/// <param name="collection">
		/// An ITableFeatureCollection.
		/// </param>
		/// <param name="columns">
		/// An Params array of strings that specify attribute columns.
		/// </param>
		/// <returns>
		/// Returns an Aggregate <see cref="TeltaTro.Data.Feature"/>  containing the specified 
		/// attribute columns.
		/// </returns>
		/// <remarks>
		/// Throws a FeatureProcessingException if it fails.
		/// </remarks>
        public Feature Combine(ITableFeatureCollection collection, params string[] columns)
        {
            return GetFeature(ProcessingOperation.Combine, collection,
                BuildColumnsString(columns));
        }

		/// <summary>
		/// Combines (Aggregates) all features in the input collection grouped by the groupBy parameter with the specified columns. 
		/// </summary>
		/// <param name="collection">
		/// The input feature collection or table. 
		/// </param>
		/// <param name="columns">
		/// A Columns object specifying the attribute columns.
		/// </param>
		/// <param name="groupBy">
		/// The column alias used to group the features. The groupBy columnalias must be in the input table of the feature collection parameter.
		/// </param>
		/// <returns>
		/// Returns an aggregate FeatureCollection containing grouped by the groupBy parameter.
		/// </returns>
		/// <remarks>
		/// Throws a FeatureProcessingException if it fails.
		/// </remarks>
		public FeatureCollection Combine(ITableFeatureCollection collection, Columns columns, string groupBy)
		{
			return GetFeatureCollection(ProcessingOperation.Combine, collection,
				this.BuildColumnsString(columns), groupBy);
		}

		/// <summary>
		/// Combines the features of the input table into one Feature with the specified Columns grouped by the groupBy param.
		/// </summary>
		/// <param name="collection">
		/// The input feature collection or table.
		/// </param>
		/// <param name="columns">
		/// A Params array of strings that specify attribute columns.
		/// </param>
		/// <param name="groupBy">
		/// A string that specifies the column to group the results by.
		/// </param>
		/// <returns>
		/// Returns a FeatureCollection of type Aggregate conaining the columns specified in the params array grouped by the groupBy param.
		/// </returns>
		/// <remarks>
		/// Throws a FeatureProcessingException if it fails.
		/// </remarks>
		public FeatureCollection Combine(string groupBy, ITableFeatureCollection collection, params string[] columns)
		{
			return GetFeatureCollection(ProcessingOperation.Combine, collection,
				BuildColumnsString(columns), groupBy);
		}




 
		/// <summary>
		/// Buffers the features of the input table into one Feature with no columns.
		/// </summary>
		/// <param name="collection">
		/// The input feature collection or table.
		/// </param>
		/// <returns>
		/// Returns a Feature of type Aggregate 
		/// </returns>
		/// <remarks>
		/// Throws a FeatureProcessingException if it fails.
		/// </remarks>
		public Feature Buffer(ITableFeatureCollection collection)
		{
			// Buffer settings are validated here because the setters do not fully enforce them.
			CheckBufferSettings();
			return GetFeature(ProcessingOperation.Buffer, collection,
				this.BuildColumnsString(collection, null));
		}
		/// <summary>
		/// Buffers all features in the input collection grouped, optionally, by the 
		/// column named the groupBy parameter. Resulting in one feature per group with no columns.
		/// </summary>
		/// <param name="groupBy">
		/// One of the column aliases in the table of the collection parameter.
		/// </param>
		/// <param name="collection">
		/// ITableFeatureCollection. 
		/// </param>
		/// <returns>
		/// A FeatureCollection containing the buffer features grouped by the groupBy parameter.
		/// </returns>
		/// <remarks>
		/// Throws a FeatureProcessingException if it fails.
		/// </remarks>
		public FeatureCollection Buffer(string groupBy, ITableFeatureCollection collection)
		{
			CheckBufferSettings();
			return GetFeatureCollection(ProcessingOperation.Buffer, collection,
				this.BuildColumnsString(collection, groupBy), groupBy);
		}

		/// <summary>
		/// Buffers the features of the input table into one Feature and
		/// uses the specified Columns.
		/// </summary>
		/// <param name="collection">
		/// The input feature collection or table.
		/// </param>
		/// <param name="columns">
		/// Params array containing the columns to aggregate.
		/// </param>
		/// <returns>
		/// Returns a Feature <see cref="TeltaTro.Data.Feature"/> 
		/// containing the specified columns.
		/// </returns>
		/// <remarks>
		/// Throws a FeatureProcessingException if it fails.
		/// </remarks>
		public Feature Buffer(ITableFeatureCollection collection,
			params string[] columns)
		{
			CheckBufferSettings();
			return GetFeature(ProcessingOperation.Buffer, collection,
				this.BuildColumnsString(columns));
		}

		/// <summary>
		/// Buffers the features of the input table into feature grouped into features grouped by the groupBy parameter with the
		/// specified columns.
		/// </summary>
		/// <param name="collection">
		/// The input feature collection or table.
		/// </param>
		/// <param name="columns">
		/// Params array containing the columns to extract.
		/// </param>
		/// <param name="groupBy">
		/// A string containing the name of the column that specifies how to group the results.
		/// </param>
		/// <returns>
		/// Returns a FeatureCollection <see cref="TeltaTro.Data.FeatureCollection"/> 
		/// containing the Buffer.
		/// The Features are grouped by the column supplied in the groupBy param.
		/// </returns>
		/// <remarks>
		/// Throws a FeatureProcessingException if it fails.
		/// The columns supplied in the groupBy parameter supercede the values of that same column supplied 
		/// in the columns parameter.
		/// </remarks> 
		public FeatureCollection Buffer(string groupBy,
			ITableFeatureCollection collection,
			params string[] columns)
		{
			CheckBufferSettings();
			return GetFeatureCollection(ProcessingOperation.Buffer, collection,
				this.BuildColumnsString(columns), groupBy );
		}

		/// <summary>
		/// Buffers the features of the input table into one Feature with the
		/// specified Columns.
		/// </summary>
		/// <param name="columns">
		/// The input feature collection or table.
		/// </param>
		/// <param name="collection">
		/// The input feature collection or table.
		/// </param>
		/// <returns>
		/// Returns a Feature <see cref="TeltaTro.Data.Feature"/>of type Aggregate 
		/// containing the specified columns.
		/// </returns>
		/// <remarks>
		/// Throws a FeatureProcessingException if it fails.
		/// </remarks>
		public Feature Buffer(ITableFeatureCollection collection,
			Columns columns)
		{
			CheckBufferSettings();
			return GetFeature(ProcessingOperation.Buffer, collection,
				this.BuildColumnsString(columns));
		}

		/// <summary>
		/// Buffers the features of the input table  into one feature grouped by the groupBy parameter with the
		/// specified columns.
		/// </summary>
		/// <param name="collection">
		/// The input feature collection or table.  
		/// </param>
		/// <param name="columns">
		/// A Columns object specifying the attribute columns.
		/// </param>
		/// <param name="groupBy">
		/// The columnalias used to group the features. The groupBy columnalias must be in the input feature collection columns.
		/// </param>
		/// <returns>
		/// Returns a FeatureCollection <see cref="TeltaTro.Data.FeatureCollection"/> 
		/// containing the Buffer.
		/// The Features are grouped by the column supplied in the groupBy param.
		/// </returns>
		/// <remarks>
		/// Throws a FeatureProcessingException if it fails.
		/// The columns supplied in the groupBy parameter supercede the values of that same column supplied 
		/// in the columns parameter.
		/// </remarks>.
		public FeatureCollection Buffer(string groupBy,
			ITableFeatureCollection collection,
			Columns columns)
		{
			CheckBufferSettings();
			return GetFeatureCollection(ProcessingOperation.Buffer, collection,
				this.BuildColumnsString(columns), groupBy);
		}


		/// <summary>
		/// Intersects the features of the input collection into one Feature with no columns.
		/// </summary>
		/// <param name="collection">
		/// The input feature collection or table.
		/// </param>
		/// <returns>
		/// Returns a Feature <see cref="TeltaTro.Data.Feature"/> of type Aggregate 
		/// that represents the combined
		/// intersection of the features in the input collection.
		/// </returns>
		/// <remarks>
		/// Throws a FeatureProcessingException if it fails.
		/// </remarks>
		public Feature Intersect(ITableFeatureCollection collection)
		{
			return GetFeature(ProcessingOperation.Intersection, collection,
				this.BuildColumnsString( collection, null ) );
		}
		/// <summary>
		/// Intersects all features in the input collection grouped, optionally, by the 
		/// column identified by the groupBy parameter, with no columns.
		/// </summary>
		/// <param name="groupBy">
		/// One of the column aliases in the table of the collection parameter.
		/// </param>
		/// <param name="collection">
		/// ITableFeatureCollection. 
		/// </param>
		/// <returns>
		/// A FeatureCollection containing Features of type Aggregate with no columns, grouped by the column in the
		/// table of the collection parameter identified by the groupBy parameter.
		/// </returns>
		/// <remarks>
		/// Throws a FeatureProcessingException if it fails.
		/// </remarks>
		public FeatureCollection Intersect(string groupBy, ITableFeatureCollection collection)
		{
			return GetFeatureCollection(ProcessingOperation.Intersection, collection,
				this.BuildColumnsString(collection, groupBy), groupBy);
		}
		/// <summary>
		/// Intersects the features of the input table/collection into one feature defined by the specified columns.
		/// </summary>
		/// <param name="collection">
		/// The input feature collection or table.
		/// </param>
		/// <param name="columns">
		/// A Columns object specifying the attribute columns.
		/// The columns must be selectable from the input collection.
		/// The groupBy column must be in the specified columns.
		/// </param>
		/// <returns>
		/// Returns a Feature <see cref="TeltaTro.Data.Feature"/> that represents the combined
		/// intersection of the features in the input collection relative to the specified Columns.
		/// </returns>
		/// <remarks>
		/// Throws a FeatureProcessingException if it fails.
		/// The columns supplied in the groupBy parameter supercede the values of that same column supplied 
		/// in the columns parameter.
		/// </remarks>.
		public Feature Intersect(ITableFeatureCollection collection, Columns columns)
		{
			return GetFeature(ProcessingOperation.Intersection, collection,
				this.BuildColumnsString(columns));
		}
		/// <summary>
		/// Intersects the features of the input table/collection into
		/// features grouped by the groupBy parameter with the
		/// specified columns.
		/// </summary>
		/// <param name="collection">
		/// The input feature collection or table.
		/// </param>
		/// <param name="columns">
		/// Specifies the attribute columns for the intersection.
		/// The columns must be selectable from the input collection.
		/// </param>
		/// <param name="groupBy">
		/// Specifies the column to group the results by.
		/// </param>
		/// <returns>
		/// A FeatureCollection <see cref="TeltaTro.Data.FeatureCollection"/>that represents the combined results of the features in the 
		/// input collection intersected with each other then grouped by groupBy.
		/// </returns>
		/// <remarks>
		/// Throws a FeatureProcessingException if it fails.
		/// The input collection will be intersected for each feature in the input collection.
		/// </remarks>
		/// <remarks>
		/// Throws a FeatureProcessingException if it fails.
		/// The columns supplied in the groupBy parameter supercede the values of that same column supplied 
		/// in the columns parameter.
		/// </remarks>
		public FeatureCollection Intersect(string groupBy, ITableFeatureCollection collection, Columns columns)
		{
			return GetFeatureCollection(ProcessingOperation.Intersection, collection,
				this.BuildColumnsString(columns), groupBy);
		}
		/// <summary>
		/// Intersects the features of the input table/collection into
		/// features grouped by the groupBy parameter with the
		/// specified columns.
		/// </summary>
		/// <param name="collection">
		/// The input feature collection or table.
		/// </param>
		/// <param name="columns">
		/// An array of strings specifying the attribute columns.
		/// </param>
		/// <returns>
		/// A Feature <see cref="TeltaTro.Data.Feature"/> of type Aggregate that 
		/// represents the combined results of the features in the input 
		/// collection intersected with each other.  
		/// </returns>
		/// <remarks>
		/// Throws a FeatureProcessingException if it fails.
		/// The input collection will be intersected for each feature in the input collection.
		/// </remarks>
		public Feature Intersect(ITableFeatureCollection collection, params string[] columns)
		{
			return GetFeature(ProcessingOperation.Intersection, collection,
				this.BuildColumnsString(columns));
		}
		/// <summary>
		/// Intersects the features of the input table/collection into
		/// features grouped by the groupBy parameter with the
		/// specified columns.
		/// </summary>
		/// <param name="groupBy">
		/// A string specifying the column to group the results by.
		/// </param>
		/// <param name="collection">
		/// The input feature collection or table.
		/// </param>
		/// <param name="columns">
		/// An array of strings specifying the attribute columns.
		/// </param>
		/// <returns>
		/// FeatureCollection that represents the combined results of the features in the 
		/// input collection intersected with each other then grouped by the 
		/// groupBy paramter.
		/// </returns>
		/// <remarks>
		/// Throws a FeatureProcessingException if it fails.
		/// The input collection will be intersected for each feature in the input collection.
		/// The columns supplied in the groupBy parameter supercede the values of that same column supplied 
		/// in the columns parameter.
		/// </remarks>
		public FeatureCollection Intersect(string groupBy, ITableFeatureCollection collection, params string[] columns)
		{
			return GetFeatureCollection(ProcessingOperation.Intersection, collection,
				this.BuildColumnsString(columns), groupBy);
		}



		/// <summary>
		/// Computes the convex hull of all points represented in the input collection into one feature with
		/// no columns.
		/// </summary>
		/// <remarks>
		/// The intersection of a feature of type point with a feature of type region
		/// does not return a feature.
		/// </remarks>
		/// <param name="collection">
		/// The input feature collection or table.
		/// </param>
		/// <returns>
		/// Returns a Feature <see cref="TeltaTro.Data.Feature"/> representing the
		/// convex hull of the features in the 
		/// input collection with no columns.
		/// </returns>
		/// <remarks>
		/// Throws a FeatureProcessingException if it fails.
		/// </remarks>
		public Feature ConvexHull(ITableFeatureCollection collection)
		{
			return GetFeature(ProcessingOperation.ConvexHull, collection, 
				this.BuildColumnsString( collection, null ) );
		}
		/// <summary>
		/// Gets the convex hull for the features all features in the input collection groupBy the column in the table of the collection paramater
		/// identified by the groupBy parameter, with no columns.
		/// </summary>
		/// <remarks>
		/// The intersection of a feature of type point with a feature of type region
		/// does not return a feature.
		/// </remarks>
		/// <param name="groupBy">
		/// One of the column aliases in the table of the collection parameter.
		/// </param>
		/// <param name="collection">
		/// ITableFeatureCollection. 
		/// </param>
		/// <returns>
		/// A FeatureCollection containing Features of type Aggregate, of the convex hulls with no columns, grouped by the column in the
		/// table of the collection parameter identified by the groupBy parameter.
		/// </returns>
		/// <remarks>
		/// Throws a FeatureProcessingException if it fails.
		/// </remarks>
		public FeatureCollection ConvexHull(string groupBy, ITableFeatureCollection collection)
		{
			return GetFeatureCollection(ProcessingOperation.ConvexHull, collection,
				this.BuildColumnsString(collection, groupBy), groupBy);
		}

		/// <summary>
		/// Computes the convex hull of all points represented in the input collection into one feature with
		/// the specified columns.
		/// </summary>
		/// <remarks>
		/// The intersection of a feature of type point with
		/// a feature of type region does not return a feature.
		/// </remarks>
		/// <param name="collection">
		/// The input feature collection or table.
		/// </param>
		/// <param name="columns">
		/// A Columns object specifying the attribute columns.
		/// </param>
		/// <returns>
		/// Returns a Feature <see cref="TeltaTro.Data.Feature"/> of type Aggregate 
		/// that represents the convex hull
		/// of the features in the input collection.
		/// </returns>
		/// <remarks>
		/// Throws a FeatureProcessingException if it fails.
		/// </remarks>.
		public Feature ConvexHull(ITableFeatureCollection collection, Columns columns)
		{
			return GetFeature(ProcessingOperation.ConvexHull, collection,
				this.BuildColumnsString( columns ) );
		}

		/// <summary>
		/// Gets the convex hull for the features all features in the input collection groupBy the column in the table of the collection parameter
		/// identified by the groupBy parameter with the specified columns.
		/// </summary>
		/// <remarks>
		/// The intersection of a feature of type point with
		/// a feature of type region does not return a feature.
		/// </remarks>
		/// <param name="groupBy">
		/// One of the column aliases in the table of the collection parameter.
		/// </param>
		/// <param name="collection">
		/// ITableFeatureCollection. 
		/// </param>
		/// <param name="columns">
		/// A Columns object specifying the attribute columns.
		/// </param>
		/// <returns>
		/// Returns a FeatureCollection that represents the convex hull
		/// of each feature in the input collection with the supplied columns grouped by the groupBy parameter.
		/// </returns>
		/// <remarks>
		/// Throws a FeatureProcessingException if it fails.
		/// </remarks>
		public FeatureCollection ConvexHull(string groupBy, ITableFeatureCollection collection, Columns columns)
		{
			return GetFeatureCollection(ProcessingOperation.ConvexHull, collection,
				this.BuildColumnsString(columns), groupBy);
		}



		/// <summary>
		/// Computes the convex hull of all points represented in the input collection into one feature with
		/// the specified columns.
		/// </summary> 
		/// <remarks>
		/// The intersection of a feature of type point with
		/// a feature of type region does not return a feature.
		/// </remarks>
		/// <param name="collection">
		/// The input feature collection or table.
		/// </param>
		/// <param name="columns">
		/// An array of strings specifying the attribute columns.
		/// </param>
		/// <returns>
		/// Returns a Feature <see cref="TeltaTro.Data.Feature"/> of type Aggregate 
		/// that represents the convex hull
		/// of the features in the input feature collection.
		/// </returns>
		/// <remarks>
		/// Throws a FeatureProcessingException if it fails.
		/// </remarks>
		public Feature ConvexHull(ITableFeatureCollection collection, params string[] columns)
		{
			return GetFeature(ProcessingOperation.ConvexHull, collection, 
				this.BuildColumnsString( columns ) ); 
		}

		/// <summary>
		/// Gets the convex hull for the features each feature in the input collection grouped by the column identified by the groupBy parameter with the 
		/// specified columns.
		/// </summary>
		/// <remarks>
		/// The intersection of a feature of type point with
		/// a feature of type region does not return a feature.
		/// </remarks>
		/// <param name="groupBy">
		/// A string species the column to group the results by.
		/// </param>
		/// <param name="collection">
		/// ITableFeatureCollection. <see cref="TeltaTro.Data.ITableFeatureCollection"/> 
		/// containing the collection of features to intersect.
		/// </param>
		/// <param name="columns">
		/// An array of strings that species the attribute columns in the result.
		/// </param>
		/// <returns>
		/// Returns a FeatureCollection that represents the convex hull
		/// of each feature in the input collection with the supplied columns grouped by
		/// the groupby paramater.
		/// </returns>
		/// <remarks>
		/// Throws a FeatureProcessingException if it fails.
		/// </remarks>
		public FeatureCollection ConvexHull(string groupBy, ITableFeatureCollection collection, params string[] columns)
		{
			return GetFeatureCollection(ProcessingOperation.ConvexHull, collection, 
				this.BuildColumnsString( columns ), groupBy );
		}




		/// <summary>
		/// Runs the ungrouped query and takes the first row. An empty result makes the indexer fail
		/// rather than return null, since fc is never null.
		/// </summary>
		internal Feature GetFeature(ProcessingOperation op,
			ITableFeatureCollection input, string columns)
		{
			FeatureCollection fc = GetFeatureCollection(op, input, columns, null);
			if (fc != null)
				return fc[0];
			return null;
		}

		/// <summary>
		/// Executes the process the input through the FeatureProcessor 
		/// and puts the resulting features into an <see cref="TeltaTro.Data.FeatureCollection"/>  
		/// with the specified columns and groupy key.
		/// </summary>
		/// <remarks>
		/// Throws a FeatureProcessingException if it fails.
		/// </remarks>.
		internal FeatureCollection GetFeatureCollection(
			ProcessingOperation op,
			ITableFeatureCollection input,
			string columns,
			string groupBy)
		{
			// A new connection is opened and closed on each call. The finally block always closes
			// it, even on failure.
			FeatureCollection fc = FeatureCollectionFactory.CreateFeatureCollection(null);
			MIConnection con = new MIConnection();
			con.Open();
			try
			{
				_cmd = con.CreateCommand();
				_cmd.CommandText = this.BuildSQLString(op, input, columns, groupBy);
				_rdr = _cmd.ExecuteReader();
				// All rows are copied out before the reader closes, so the returned collection
				// does not depend on the connection.
				foreach (Feature f in _rdr)
					fc.Add(f);
				_rdr.Close();
				_rdr = null;
				_cmd.Dispose();
				_cmd = null;
				return fc;
			}

			catch (MIException e)
			{
				// The query text is captured first so the error message can include it after the
				// command is disposed.
				string cmd = _cmd.CommandText;
				if (_rdr != null)
				{
					_rdr.Close();
					_rdr = null;
				}
				if (_cmd != null)
				{
					_cmd.Dispose();
					_cmd = null;
				}
				// Only MIException is wrapped in FeatureProcessorException. Other exceptions pass
				// through, and the command and reader stay uncleared.
				throw new FeatureProcessorException( CoreEngineException.ConcatIxbemexMessage(
								 Session.Current.Resources.GetString("TeltaTro.Data.ExecuteReader", cmd)), e);
			}
			finally
			{
				con.Close();
			}
		}

		/// <summary>
		/// Builds: select &lt;op&gt;(geom) as obj[, columns] from "&lt;alias&gt;"[ group by
		/// &lt;groupBy&gt;]. Columns and groupBy are inserted as raw text.
		/// </summary>
		internal string BuildSQLString(ProcessingOperation op, ITableFeatureCollection input,
			string columns, string groupBy)
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("select ");
			sb.Append(OperationString(op, input));

			// A null or empty columns string adds nothing, so no trailing comma appears
			// in the query.
			if (columns != null && columns.Length > 0)
			{
				sb.Append(", ");
				sb.Append( columns );
			}
			sb.Append(" from \"" );
			// Result-set collections are queried through their underlying table's alias, not their
			// own.
			if (input is IResultSetFeatureCollection)
				sb.Append(input.Table.Alias);
			else
				sb.Append(input.Alias);
			sb.Append( "\"" );
			if (groupBy != null)
			{
				sb.Append(" group by ");
				sb.Append(groupBy);
			}
			return sb.ToString();
		}

		/// <summary>
		/// Joins the names with ", "; for example {"a","b"} becomes "a, b". Each name is inserted
		/// unchanged.
		/// </summary>
		internal string BuildColumnsString(params string[] columns)
		{
			StringBuilder sb = new StringBuilder();
			bool first = true;
			foreach (string s in columns)
			{
				if (!first)
					sb.Append(", ");
				first = false;
				sb.Append(s);
			}
			return sb.ToString();
		}


		internal string BuildColumnsString(Columns columns)
		{
			StringBuilder sb = new StringBuilder();
			bool first = true;
			foreach (Column c in columns)
			{
				if (!first)
					sb.Append(", ");
				first = false;
				sb.Append(" ");
				// A column with an expression becomes "expr as alias"; otherwise only the alias is
				// emitted.
				if (c.ColumnExpression != null)
				{
					sb.Append(c.ColumnExpression);
					sb.Append(" as ");
				}
				sb.Append(c.Alias);
			}
			return sb.ToString();
		}

		internal string BuildColumnsString(ITableFeatureCollection collection, string groupBy)
		{
			StringBuilder sb = new StringBuilder();
			Columns cols = collection.Columns;
			bool first = true;
			// Geometry and style columns are skipped. The operation itself produces the geometry
			// as obj.
			foreach (Column c in cols)
				if (c.DataType != MIDbType.FeatureGeometry &&
					c.DataType != MIDbType.Style)
				{
					if (!first)
						sb.Append(", ");
					first = false;
					sb.Append(" ");
					// The alias comparison ignores case. Every column except the group column is
					// aggregated so the grouped query stays valid.
					if (groupBy == null || groupBy.ToUpper() != c.Alias.ToUpper())
					{
						sb.Append("MI_AggregateIndividual(");
						sb.Append(c.Alias);
						sb.Append(")");
						sb.Append(" as ");
					}
					sb.Append(c.Alias);
				}
			return sb.ToString();
		}

		internal string OperationString(ProcessingOperation op, ITableFeatureCollection collection)
		{
			string geoName = GeoColumnName(collection);

			StringBuilder sb = new StringBuilder();

			switch(op)
			{
				case ProcessingOperation.Combine:
					sb.Append(COMBINE);
					sb.AppendFormat( "({0}) as obj", geoName );
					break;
				case ProcessingOperation.Buffer:
					sb.Append(BUFFER);
					sb.AppendFormat("({0}, ", geoName);
					sb.Append(this.BufferDistance);
					sb.Append(" , ");
					sb.Append( "'");
					sb.Append( TeltaTro.Geometry.CoordSys.DistanceUnitKeyword(this.BufferUnit));
					sb.Append( "'");
					sb.Append(" , ");
					// Spherical distance type maps to 'Spherical'. Any other value is sent as
					// 'Cartesian'.
					sb.Append( this.BufferType == (DistanceType) UtilityWrapper.eDistType.eDistTypeSpherical ?
						"'Spherical'" : "'Cartesian'");
					sb.Append(" , ");
					sb.Append(BufferResolution);
					sb.Append(") as obj");
					break;
				case ProcessingOperation.Intersection:
					sb.Append(INTERSECTION);
					sb.AppendFormat("({0}) as obj", geoName);
					break;
				case ProcessingOperation.ConvexHull:
					sb.Append(CONVEXHULL);
					sb.AppendFormat("({0}) as obj", geoName);
					break;
			}
			return sb.ToString();
		}

		/// <summary>
		/// Opens a reader and reads one row to learn the geometry column alias. An empty table
		/// falls back to the geometry column of the collection's columns.
		/// </summary>
		internal string GeoColumnName(ITableFeatureCollection collection)
		{
			MIDataReader r = collection.Table.ExecuteReader();
			try
			{
				if (r.Read())
				{
					Feature f = r.Current;
					return f.Columns[f.GeometryIndex].Alias;
				}
			}
			finally
			{
				r.Dispose();
			}
			foreach (Column c in collection.Columns)
				if (c.DataType == MIDbType.FeatureGeometry)
					return c.Alias;
			return null;
		}

		internal void CheckBufferSettings()
		{
			if (this.BufferDistance == null )
				throw new ArgumentNullException( "BufferDistance", Session.Current.Resources.GetString("TeltaTro.FeatureProcessing.NullBufferDistance"));
			if (this.BufferResolution < 3 || this.BufferResolution > 100)
				throw new ArgumentOutOfRangeException( "BufferResolution", Session.Current.Resources.GetString("TeltaTro.FeatureProcessing.RangeForBufferResolution"));
		}
	}
}
