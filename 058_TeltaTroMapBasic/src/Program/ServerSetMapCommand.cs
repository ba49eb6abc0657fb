/*
 * Records a server set-map statement: a table expression, a ServerObjectType and optional style
 * expressions, each stored through a plain property. Gen passes the node to the Target overload
 * for ServerSetMapCommand. Expression properties stay null until a setter fills them.
 */
namespace TeltaTro.MapBasic.Program
{

	/*
	 * Serveur Mapping Des Paramètres De Table De Liaison ServerObjectType Et Expression Expression Expression Expression Expression Expression Et Expression
	 */
	/// <summary>
	/// Summary description for ServerSetMapCommand.
	/// </summary>
	public class ServerSetMapCommand: ServerCommand
	{
	    private Expression  _table;
	    private ServerObjectType  _objectType;
	    private Expression  _symbol;
	    private Expression  _linePen;
	    private Expression  _regionPen;
	    private Expression  _brush;
	    private Expression  _styleNumber;
	    private Expression  _columnName;
	    

	    
	    

		public Expression Table
		{
			get
			{
				return this._table;
			}
			set
			{
				this._table = value;
			}
		}
		public ServerObjectType ObjectType
		{
			get
			{
				return this._objectType;
			}
			set
			{
				this._objectType = value;
			}
		}
		public Expression Symbol
		{
			get
			{
				return this._symbol;
			}
			set
			{
				this._symbol = value;
			}
		}
		public Expression LinePen
		{
			get
			{
				return this._linePen;
			}
			set
			{
				this._linePen = value;
			}
		}
		public Expression RegionPen
		{
			get
			{
				return this._regionPen;
			}
			set
			{
				this._regionPen = value;
			}
		}
		public Expression Brush
		{
			get
			{
				return this._brush;
			}
			set
			{
				this._brush = value;
			}
		}
		public Expression StyleNumber
		{
			get
			{
				return this._styleNumber;
			}
			set
			{
				this._styleNumber = value;
			}
		}
		public Expression ColumnName
		{
			get
			{
				return this._columnName;
			}
			set
			{
				this._columnName = value;
			}
		}

		public ServerSetMapCommand()
		{
			// ObjectType begins as ServerObjectType.None instead of whatever member an unassigned
			// enum field would hold, so a statement with no object-type clause still carries a
			// named value.
			_objectType = ServerObjectType.None;
		}
		public override void Gen(TeltaTro.MapBasic.Targets.Target target)
		{
			// Calling target.Gen(this) inside the subclass binds at compile time to the Target
			// overload for this concrete type, which is how each command reaches its own generator
			// method.
			target.Gen(this);
		}

	}
}
