/*
 * Holds a find statement's address expression, an optional region and an interactive flag, all
 * fixed at construction; passing a null region leaves Region null.
 */
namespace TeltaTro.MapBasic.Program
{
	public class FindCommand : Statement
	{
		private Expression _address;
		private Expression _region;
		private bool _interactive = false;
		public Expression Address { get { return _address; } }
		public Expression Region { get { return _region;  } }
		public bool Interactive { get { return _interactive; } }
		public FindCommand(Expression address, Expression region, bool interactive)
		{ 
			_address = address;
			if (region != null)
			{
				_region = region;
			}
			_interactive = interactive;
		}
		public override void Gen(Targets.Target target) { target.Gen(this); }
	}
}
