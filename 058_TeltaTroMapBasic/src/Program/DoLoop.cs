/*
 * Holds a Do loop's body as a Block, plus its condition, where the condition is tested and whether
 * the test is While or Until. ConditionFirst/ConditionLast and While/Until are each two views of a
 * single flag, so by default the loop tests last and as Until. AddExit only increments ExitCount.
 */
namespace TeltaTro.MapBasic.Program
{
	public class DoLoop : Block
	{
		protected int  _exitCount = 0;

		private Expression _condition;
		protected bool _conditionFirst = false;
		protected bool _whileCondition = false;

		public Expression Condition {get {return _condition;} set{_condition=value;}}
		public int  ExitCount {get {return _exitCount;}}
		public bool ConditionFirst {get {return _conditionFirst;} set{_conditionFirst=value;}}
		public bool ConditionLast {get {return !_conditionFirst;} set{_conditionFirst =!value;}}
		public bool While {get {return _whileCondition;} set{_whileCondition=value;}}
		public bool Until {get {return !_whileCondition;} set{_whileCondition=!value;}}
		private int _startLineNumber = 0;
		/// <summary>
		/// Both line numbers stay 0 unless a caller sets them.
		/// </summary>
		public int EndLineNumber {get{return _endLineNumber;} set{_endLineNumber=value;}}
		public int StartLineNumber {get{return _startLineNumber;} set{_startLineNumber=value;}}

		private int _endLineNumber = 0;

		public DoLoop()
		{}
		public DoLoop(Block block):base(block)
		{}
		public DoLoop(Expression condition)
		{
			this._condition = condition;
		}
		public void AddExit(ExitDo exitDo)
		{
			this._exitCount++;
		}
		public override void Gen(Targets.Target target)
		{
			target.Gen(this);
		}
	}
}
