using TeltaTro.MapBasic.Targets;

namespace TeltaTro.MapBasic.Program
{

	/* $SetDistanceUnitsCommand$
	 * Ensemble De Distance Unités Expression
	 */
	/// <summary>
	/// Summary description for SetDistanceUnitsCommand.
	/// </summary>
	public class SetDistanceUnitsCommand: Statement
	{
		private Expression _unit;

		public Expression Unit
		{
			get
			{
				return this._unit;
			}
		}

		/// <summary>
		/// The unit expression is fixed at construction.
		/// </summary>
		public SetDistanceUnitsCommand(Expression unit)
		{
			_unit = unit;
		}

		public override void Gen(Target target)
		{
			target.Gen(this);
		}
	}
}
