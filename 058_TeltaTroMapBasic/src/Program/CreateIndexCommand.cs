/*
 * Immutable statement node for creating an index: the constructor fixes the table and column
 * expressions, and Gen passes the node to the Target overload for its type.
 */
namespace TeltaTro.MapBasic.Program
{
	public class CreateIndexCommand : Statement
	{
		#region Private Members
		Expression _tableName;
		Expression _columnName;
		#endregion

		public Expression TableName
		{
			get
			{
				return _tableName;
			}
		}
		public Expression ColumnName
		{
			get
			{
				return _columnName;
			}
		}

		public CreateIndexCommand( Expression tableName, Expression columnName )
		{
			_tableName = tableName;
			_columnName = columnName;
		}

		public override void Gen( TeltaTro.MapBasic.Targets.Target target )
		{
			target.Gen( this );
		}
	}
}
