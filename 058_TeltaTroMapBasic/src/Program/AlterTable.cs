using System;
using System.Collections;

using TeltaTro.MapBasic.Symbols;
using TeltaTro.MapBasic.Targets;

namespace TeltaTro.MapBasic.Program {
	/// <summary>
	/// One column in an add or modify clause: its name expression and the data type to give it.
	/// </summary>
	public class  ColumnDef {
		private Expression  _column;
		private DataType  _type;

		public Expression  Column {
			get { return  _column; }
		}
		public DataType  Type {
			get { return  _type; }
		}

		public ColumnDef( Expression  column, DataType  type ) {
			_column = column;
			_type = type;
		}
	}

	/// <summary>
	/// Pairs the old and new name for one column in a rename clause.
	/// </summary>
	public class  ColumnToRename {
		public Expression  _oldName;
		public Expression  _newName;

		public Expression OldName {
			get { return  _oldName; }
		}
		public Expression  NewName {
			get { return  _newName; }
		}

		public ColumnToRename( Expression  oldName, Expression  newName ) {
			_oldName = oldName;
			_newName = newName;
		}
	}

	/// <summary>
	/// Each clause kind has its own list, filled in parse order by the methods below; the target
	/// decides the order in which the clauses are emitted.
	/// </summary>
	public class  AlterTableCommand : Statement {
		private Expression  _table;
		private ArrayList  _addColumns = new ArrayList();
		private ArrayList  _modifyColumns = new ArrayList();
		private ArrayList  _dropColumns = new ArrayList();
		private ArrayList  _renameColumns = new ArrayList();
		private ArrayList  _orderColumns = new ArrayList();
		private bool  _interactive = false;

		public Expression  Table {
			get { return  _table; }
			set { _table = value; }
		}
		public ArrayList  AddColumns {
			get { return  _addColumns; }
		}
		public ArrayList  ModifyColumns {
			get { return  _modifyColumns; }
		}
		public ArrayList  DropColumns {
			get { return  _dropColumns; }
		}
		public ArrayList  RenameColumns {
			get { return  _renameColumns; }
		}
		public ArrayList  OrderColumns {
			get { return  _orderColumns; }
		}
		public bool  Interactive {
			get { return  _interactive; }
			set { _interactive = value; }
		}

		public AlterTableCommand( Expression  table ) {
			_table = table;
		}

		/// <summary>
		/// Duplicate columns are not rejected here; every call appends a new entry.
		/// </summary>
		public void  Add( Expression  column, DataType  type ) {
			_addColumns.Add( new ColumnDef( column, type ) );
		}
		public void  Modify( Expression  column, DataType  type ) {
			_modifyColumns.Add( new ColumnDef( column, type ) );
		}
		public void  Drop( Expression  column ) {
			_dropColumns.Add( column );
		}
		public void  Rename( Expression  oldName, Expression  newName ) {
			_renameColumns.Add( new ColumnToRename( oldName, newName ) );
		}
		public void  Order( Expression  column ) {
			_orderColumns.Add( column );
		}

		public override void  Gen( Target  target ) {
			target.Gen( this );
		}
	}
}
