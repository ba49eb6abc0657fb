/*
 * Records whether the on keyword, the off keyword, or neither was seen; both flags start false and
 * are set independently through their setters.
 */
using TeltaTro.MapBasic.Targets;

namespace TeltaTro.MapBasic.Program
{
	/// <summary>
	/// Summary description for OnOffClause.
	/// </summary>
	public class OnOffClause
	{
		private bool _onSet;
		public bool OnSet { get { return _onSet; } set { _onSet = value; } }
		
		private bool _offSet;
		public bool OffSet { get { return _offSet; } set { _offSet = value; } }

		public OnOffClause()
		{
			_onSet = false;
			_offSet = false;
		}

		public void Gen(Target target) { target.Gen(this); }
	}
}
