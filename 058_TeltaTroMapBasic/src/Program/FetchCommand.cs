/*
 * Holds a fetch statement: the fetch kind and table are fixed at construction, plus an optional
 * record number expression that stays null until set.
 */
namespace TeltaTro.MapBasic.Program
{
	public class FetchCommand : Statement
	{
		private Expression _table;
		private FetchType _fetch = FetchType.Undefined;
		private Expression _rec = null;
		public Expression Table 
		{
			get {return _table;}
		}
		public FetchType Fetch
		{
			get {return _fetch;}
		}

		public Expression RecordNumber
		{
			get {return  _rec;}
			set { _rec = value;}
		}

		public FetchCommand(FetchType fetch, Expression table)
		{
			_fetch  = fetch;
			_table = table;
		}
		public override void Gen(Targets.Target target)
		{
			target.Gen(this);
		}
	}
}
