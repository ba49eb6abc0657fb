using System;
using TeltaTro.MapBasic.Symbols;
using TeltaTro.MapBasic.Targets;

namespace TeltaTro.MapBasic.Program
{
	/*
	 * Serveur Créant Des Cartes De Table De Lien Les Colonnes De Nom De Table Et Expression
	 * Colonne Expression Idx X Des Colonnes Expression Y Des Colonnes Expression Brut Symbole LinkedTableType Et CoordSysClause Avec Le Type D'Objet ServerObjectType Expression Symbole Expression Stylo De Ligne Expression Stylo De Région Expression Brosse Expression Numéro De Style Expression Colonne De Style Expression 
	 */
	/// <summary>
	/// Summary description for ServerCreateMapCommand.
	/// </summary>
	public class ServerCreateMapCommand: ServerCommand
	{
		/// <summary>
		/// Each clause is kept as an unevaluated Expression so the back end decides how to emit it;
		/// any clause the script leaves out stays null.
		/// </summary>
		private Expression _tableName;
		private Expression _columnName;
		private Expression _xColumn;
		private Expression _yColumn;
		/// <summary>
		/// Starts as LinkedTableType.Undefined rather than the enum's zero value, so the back end
		/// can tell an omitted table type from a given one.
		/// </summary>
		private LinkedTableType _tableType;
		private CoordSysClause _csys;
		/// <summary>
		/// Not set in the constructor, so it keeps the enum's default value until the parser
		/// assigns it.
		/// </summary>
		private ServerObjectType _objectType;
		private Expression _symbol;
		private Expression _linePen;
		private Expression _regionPen;
		private Expression _brush;
		private Expression _styleNumber;
		private Expression _styleColumnName;
	    
	    

		public Expression TableName
		{
			get
			{
				return this._tableName;
			}
			set
			{
				this._tableName = value;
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
		public Expression XColumn
		{
			get
			{
				return this._xColumn;
			}
			set
			{
				this._xColumn = value;
			}
		}
		public Expression YColumn
		{
			get
			{
				return this._yColumn;
			}
			set
			{
				this._yColumn = value;
			}
		}
		public LinkedTableType TableType
		{
			get
			{
				return this._tableType;
			}
			set
			{
				this._tableType = value;
			}
		}
		public CoordSysClause Csys
		{
			get
			{
				return this._csys;
			}
			set
			{
				this._csys = value;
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
		public Expression StyleColumnName
		{
			get
			{
				return this._styleColumnName;
			}
			set
			{
				this._styleColumnName = value;
			}
		}

		/// <summary>
		/// Only the table type gets an explicit default; all Expression clauses begin null.
		/// </summary>
		public ServerCreateMapCommand()
		{
			_tableType = LinkedTableType.Undefined;
		}

		/// <summary>
		/// Hands this node to the target's create-map overload.
		/// </summary>
		public override void Gen(Target target)
		{
			target.Gen(this);
		}
	}
}
