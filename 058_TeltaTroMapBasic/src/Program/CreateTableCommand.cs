/*
 * Statement node for table creation. The constructor fixes the table-name expression. The table
 * symbol, source table, file spec, version, description and hide flag are set afterwards, and
 * columns accumulate through AddColumn as ColumnDef entries. Gen then hands the node to the
 * Target.
 */
using System.Collections;
using TeltaTro.MapBasic.Symbols;

namespace TeltaTro.MapBasic.Program
{ 
	public class CreateTableCommand : Statement
	{
		#region Private Members
		Expression _miTableName;
		TableType _miTable;
		ArrayList _columns = new ArrayList();
		Expression _fromTable = null;
		Expression _fileSpec = null;
		Expression _miVersion = null;
		Expression _description = null;
		bool _hide = false;
		#endregion

		#region Public Interface
		public Expression MITableName
		{
			get
			{
				return _miTableName;
			}
		}

		/// <summary>
		/// Kept apart from MITableName: that one holds the parsed name expression, while this holds
		/// a TableType symbol that stays unset until assigned.
		/// </summary>
		public TableType Table
		{
			get
			{
				return _miTable;
			}
			set
			{
				_miTable = value;
			}
		}

		public ArrayList Columns
		{
			get
			{
				return _columns;
			}
		}

		public Expression FromTable
		{
			get
			{
				return _fromTable;
			}
			set
			{
				_fromTable = value;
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

		public Expression MIVersion
		{
			get
			{
				return _miVersion;
			}
			set
			{
				_miVersion = value;
			}
		}

		public Expression Description
		{
			get
			{
				return _description;
			}
			set
			{
				_description = value;
			}
		}

		public bool Hide
		{
			get
			{
				return _hide;
			}
			set
			{
				_hide = value;
			}
		}
		
		public CreateTableCommand(Expression table)
		{
			_miTableName = table;
		}
		
		public override void Gen( TeltaTro.MapBasic.Targets.Target target )
		{
			target.Gen( this );
		}
		
		/// <summary>
		/// Each call wraps the name and type in a new ColumnDef and appends it. Declaration order
		/// is kept and repeated names are allowed.
		/// </summary>
		public void AddColumn(Expression column, DataType type)
		{
			_columns.Add(new ColumnDef(column, type));
		}
		#endregion
	}
}
