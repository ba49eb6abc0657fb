/*
 * Statement node holding a file number expression and an expression list. The constructor stores
 * the caller's ArrayList itself, so later changes to that list show in ExprList.
 */
using System.Collections;
using TeltaTro.MapBasic.Targets;

namespace TeltaTro.MapBasic.Program
{
	public class WriteCommand : Statement
	{
		private Expression _file_num;
		public Expression File_num
		{
			get
			{
				return _file_num;
			}
		}

		private ArrayList _exprList;
		public ArrayList ExprList
		{
			get
			{
				return _exprList;
			}
		}

		public WriteCommand(Expression file_num, ArrayList exprList) 
		{
			_file_num = file_num;
			_exprList = exprList;
		}

		public override void Gen(Target target)
		{
			target.Gen(this);
		}
	}
}
