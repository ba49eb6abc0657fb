/*
 * Holds the parsed pieces of one grid-creation statement as a syntax-tree node and hands them to a
 * code-generation target. The constructor fixes the table name and shade expression. Every other
 * clause is optional, starts as null or false, and is filled in afterwards through its setter. Gen
 * passes the finished node to the Target, so all setters must run before Gen. Nothing here checks
 * which combinations of clauses are allowed.
 */
namespace TeltaTro.MapBasic.Program
{
	public class CreateGridCommand : Statement
	{
		Expression _tableName, _shade, _ignoreValue, _fileSpec, _gridType;
		CoordSysClause _coordSys = null;
		InflectClause _inflect = null;
		Expression _clipper = null, _round = null;
		/// <summary>
		/// These two flags record which kind of clip was given, apart from the Clipper expression
		/// itself. No setter clears the other flag, so both can be true at once.
		/// </summary>
		bool _objectClipSeen = false, _tableClipSeen = false;
		Expression _cellSize = null, _distanceUnits = null, _cellMin = null, _borderCells = null;
		InterpolateClause _interpolate = null;

		public Expression TableName
		{
			get
			{
				return _tableName;
			}
		}

		public Expression Shade
		{
			get
			{
				return _shade;
			}
		}

		public Expression IgnoreValue
		{
			get
			{
				return _ignoreValue;
			}
			set
			{
				_ignoreValue = value;
			}
		}

		public Expression FileSpec
		{
			get
			{
				return _fileSpec;
			}
			set
			{
				_fileSpec = value;
			}
		}

		public Expression GridType
		{
			get
			{
				return _gridType;
			}
			set
			{
				_gridType = value;
			}
		}

		public CoordSysClause CoordSys
		{
			get
			{
				return _coordSys;
			}
			set
			{
				_coordSys = value;
			}
		}

		public InflectClause Inflect
		{
			get
			{
				return _inflect;
			}
			set
			{
				_inflect = value;
			}
		}

		public Expression Clipper
		{
			get
			{
				return _clipper;
			}
			set
			{
				_clipper = value;
			}
		}

		public bool ObjectClipSeen
		{
			get
			{
				return _objectClipSeen;
			}
			set
			{
				_objectClipSeen = value;
			}
		}

		public bool TableClipSeen
		{
			get
			{
				return _tableClipSeen;
			}
			set
			{
				_tableClipSeen = value;
			}
		}

		public Expression Round
		{
			get
			{
				return _round;
			}
			set
			{
				_round = value;
			}
		}

		public Expression CellSize
		{
			get
			{
				return _cellSize;
			}
			set
			{
				_cellSize = value;
			}
		}

		public Expression DistanceUnits
		{
			get
			{
				return _distanceUnits;
			}
			set
			{
				_distanceUnits = value;
			}
		}

		public Expression CellMin
		{
			get
			{
				return _cellMin;
			}
			set
			{
				_cellMin = value;
			}
		}

		public Expression BorderCells
		{
			get
			{
				return _borderCells;
			}
			set
			{
				_borderCells = value;
			}
		}

		public InterpolateClause Interpolate
		{
			get
			{
				return _interpolate;
			}
			set
			{
				_interpolate = value;
			}
		}

		public CreateGridCommand(Expression tableName, Expression shade)
		{
			_tableName = tableName;
			_shade = shade;
		}

		/// <summary>
		/// Calling target.Gen with this picks the Target overload for CreateGridCommand at compile
		/// time, so the target decides what the node becomes.
		/// </summary>
		public override void Gen(TeltaTro.MapBasic.Targets.Target target)
		{
			target.Gen(this);
		}
	}
}
