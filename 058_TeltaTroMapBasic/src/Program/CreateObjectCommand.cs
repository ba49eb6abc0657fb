/*
 * Statement node for an object operation on a table. The constructor fixes the operation kind and
 * source table. The destination table or variable, width clause, spherical and cartesian flags,
 * resolution and group-by expression are optional and set later. Data columns accumulate through
 * AddDataColumn, and Gen then passes the whole node to the Target.
 */
using System.Collections;

namespace TeltaTro.MapBasic.Program
{ 
	public class CreateObjectCommand : Statement
	{
		#region Private Members
		ObjectOperations _operationType;
		Expression _tableName, _intoTable = null;
		VariableRef _intoVariable = null;
		ArrayList _dataColumns = new ArrayList();
		WidthClause _width = null;
		/// <summary>
		/// These two flags are independent; nothing here stops both from being set.
		/// </summary>
		bool _spherical = false, _cartesian = false;
		Expression _resolution = null, _groupBy = null;
		#endregion

		#region Public Interface
		public ObjectOperations OperationType
		{
			get
			{
				return _operationType;
			}
		}

		public Expression TableName
		{
			get
			{
				return _tableName;
			}
		}

		public Expression IntoTable
		{
			get
			{
				return _intoTable;
			}
			set
			{
				_intoTable = value;
			}
		}

		public VariableRef IntoVariable
		{
			get
			{
				return _intoVariable;
			}
			set
			{
				_intoVariable = value;
			}
		}
		
		public WidthClause Width
		{
			get
			{
				return _width;
			}
			set
			{
				_width = value;
			}
		}
		
		public bool Spherical
		{
			get
			{
				return _spherical;
			}
			set
			{
				_spherical = value;
			}
		}

		public bool Cartesian
		{
			get
			{
				return _cartesian;
			}
			set
			{
				_cartesian = value;
			}
		}
		
		public Expression Resolution
		{
			get
			{
				return _resolution;
			}
			set
			{
				_resolution = value;
			}
		}

		public Expression GroupBy
		{
			get
			{
				return _groupBy;
			}
			set
			{
				_groupBy = value;
			}
		}

		public ArrayList DataColumns
		{
			get
			{
				return _dataColumns;
			}
		}

		public CreateObjectCommand(ObjectOperations operationType, Expression tableName)
		{
			_operationType = operationType;
			_tableName = tableName;
		}

		public override void Gen(TeltaTro.MapBasic.Targets.Target target)
		{
			target.Gen( this );
		}

		/// <summary>
		/// Appends in call order with no duplicate check, so DataColumns reflects exactly the
		/// sequence of calls.
		/// </summary>
		public void AddDataColumn(NameValuePair columnExpression)
		{
			_dataColumns.Add(columnExpression);
		}
		#endregion
	}
}
