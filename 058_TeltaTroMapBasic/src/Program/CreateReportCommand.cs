/*
 * Statement node for a report on a table expression, with an optional report-file expression and
 * an interactive flag that default to null and false; Gen hands it to the Target.
 */
namespace TeltaTro.MapBasic.Program
{
	public class CreateReportCommand : Statement
	{
		Expression _table;
		Expression _reportFile = null;
		bool _interactive = false;

		public Expression Table
		{
			get
			{
				return _table;
			}
		}

		public Expression ReportFile
		{
			get
			{
				return _reportFile;
			}
			set
			{
				_reportFile = value;
			}
		}
		public bool Interactive
		{
			get
			{
				return _interactive;
			}
			set
			{
				_interactive = value;
			}
		}
		public CreateReportCommand(Expression table)
		{
			_table = table;
		}
		public override void Gen(TeltaTro.MapBasic.Targets.Target target)
		{
			target.Gen(this);
		}
	}
}
