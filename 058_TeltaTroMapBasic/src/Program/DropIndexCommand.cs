/*
 * Drop statement for an index: adds a column expression, fixed at construction, to the inherited
 * table.
 */
namespace TeltaTro.MapBasic.Program
{
	public class DropIndexCommand : DropCommand
	{
		private Expression _column;

		public Expression Column
		{
			get {return _column;}
		}
		public DropIndexCommand(Expression table, Expression column):base(table)
		{
			_column = column;
		}
		public override void Gen(Targets.Target target)
		{
			target.Gen(this);
		}
	}
}
