using System;
using System.Collections;
using TeltaTro.MapBasic.Targets;
using TeltaTro.MapBasic.Symbols;

namespace TeltaTro.MapBasic.Program {
/** Node for the MapBasic AddColumn statement, when a "From" is used. */
public class AddColumnFromCommand : Statement {

	//The constructor

	public AddColumnFromCommand(
		Expression table,
		Expression column,
		Expression sourceTable,
		DataType type,
		Expression expr
		) {
		// The table, column, source table, type and expression are fixed at construction; the
		// clause-specific parts are set later through properties.
		_table = table;
		_column = column;
		_sourceTable = sourceTable;
		_type = type;
		_expr = expr;
		} //end ==
	//End of the constructor


	//Public methods
    public override void Gen(Target target)
    {
		target.Gen( this );
		} //end Gen
	//End of public methods


	//Accessors and mutators
    public Expression Table
    {
		get{ return _table; }
		} //end

    public Expression Column
    {
		get{ return _column; }
		} //end

    public Expression SourceTable
    {
		get{ return _sourceTable; }
		} //end

    public DataType Type
    {
		get{ return _type; }
		} //end

    public Expression Expr
    {
		get{ return _expr; }
		} //end

	/// <summary>
	/// SourceColumn and DestinationColumn are null unless the parser set them.
	/// </summary>
	public Expression SourceColumn {
		get{ return _sourceColumn; }
		set{ _sourceColumn = value; }
		} //end

	public Expression DestinationColumn {
		get{ return _destColumn; }
		set{ _destColumn = value; }
		} //end

    /// <summary>
    /// The Within, Contains and Intersects flags are meaningful only alongside WhereSeen; nothing
    /// here enforces that or that only one is set.
    /// </summary>
    public bool WhereSeen
    {
        get { return _whereSeen; }
        set { _whereSeen = value; }
    }

    public bool Within
    {
        get { return _within; }
        set { _within = value; }
    }

    public bool Contains
    {
        get { return _contains; }
        set { _contains = value; }
    }

    public bool Intersects
    {
        get { return _intersects; }
        set { _intersects = value; }
    }

    public bool Dynamic
    {
        get { return _dynamic; }
        set { _dynamic = value; }
    }
	//End of accessors and mutators

	//Implementation
    private Expression _table;
    private Expression _column;
    private Expression _destColumn;
    private Expression _sourceColumn;
    private Expression _sourceTable;
    private DataType _type;
    private Expression _expr;
    private bool _whereSeen = false;
    private bool _within;
    private bool _contains;
    private bool _intersects;
    private bool _dynamic;
	} //end AddColumnFrom

/** Node for the MapBasic AddColumn statement, when "Values" are used. */
public class AddColumnValuesCommand : Statement {

	//Constructors
	public AddColumnValuesCommand(
		Expression table,
		Expression column,
		DataType type
		) {
		_table = table;
		_column = column;
		_type = type;
		} //end ==
	//End of constructors

	//Public methods
    public override void Gen(Target target)
    {
		target.Gen( this );
		} //end Gen

	/// <summary>
	/// Constants keep source order.
	/// </summary>
	public void AddConstant( Expression constant ) {
		_constants.Add( constant );
		} //end AddConstant
	//End of public methods

	//Accessors and mutators
    public Expression Table
    {
		get{ return _table; }
		} //end

    public Expression Column
    {
		get{ return _column; }
		} //end

    public DataType Type
    {
		get{ return _type; }
		} //end

	public ArrayList Constants {
		get{ return _constants; }
		} //end
	//End of accessors and mutators

	//Implementation
    private Expression _table;
    private Expression _column;
    private DataType _type;
	/// <summary>
	/// Created at construction so Constants is never null.
	/// </summary>
	private ArrayList _constants = new ArrayList();
	} //end AddColumnValues
} //end namespace
