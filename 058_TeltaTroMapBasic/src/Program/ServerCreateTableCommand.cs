using System.Collections;
using TeltaTro.MapBasic.Symbols;
using TeltaTro.MapBasic.Targets;

namespace TeltaTro.MapBasic.Program
{
	/*
	 * Serveur Créant Une Table Clé Expression Colonnes Clé Colonne Expression Objet Colonne Expression Style Colonne Expression Liste De Noms Et Liste De Types
	 * CoordSysClause 
	 */
	/// <summary>
	/// Summary description for ServerCreateTableCommand.
	/// </summary>
	public class ServerCreateTableCommand: ServerCommand
	{
		/// <summary>
		/// Null until the parser assigns the table name expression.
		/// </summary>
		private Expression _tableName;
		//pairs of column name / column type
		ArrayList _columns;
		private Expression _keyColumn;
		private Expression _objectColumn;
		private Expression _styleColumn;
		private CoordSysClause _csys;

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
		/// <summary>
		/// Read-only: the list itself is created once in the constructor and is only grown through
		/// AddColumn, so it is never null.
		/// </summary>
		public ArrayList Columns
		{
			get
			{
				return this._columns;
			}
		}
		public Expression KeyColumn
		{
			get
			{
				return this._keyColumn;
			}
			set
			{
				this._keyColumn = value;
			}
		}
		public Expression ObjectColumn
		{
			get
			{
				return this._objectColumn;
			}
			set
			{
				this._objectColumn = value;
			}
		}
		public Expression StyleColumn
		{
			get
			{
				return this._styleColumn;
			}
			set
			{
				this._styleColumn = value;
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

		/// <summary>
		/// The column list starts empty, so a table declared with no columns yields a Count of
		/// zero, not null.
		/// </summary>
		public ServerCreateTableCommand()
		{
			_columns = new ArrayList();
		}

		/// <summary>
		/// Appends one ColumnDef per call, keeping declaration order; duplicate names are not
		/// rejected here.
		/// </summary>
		public void AddColumn(Expression column, DataType type)
		{
			_columns.Add(new ColumnDef(column, type));
		}

		public override void Gen(Target target)
		{
			target.Gen(this);
		}

	}
}
