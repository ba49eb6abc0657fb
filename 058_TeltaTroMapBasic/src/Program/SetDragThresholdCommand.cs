using TeltaTro.MapBasic.Targets;

namespace TeltaTro.MapBasic.Program
{

	/*
	 * Seuil De Déplacement D'ensemble Expression
	 */
	/// <summary>
	/// Summary description for SetDragThresholdCommand.
	/// </summary>
	public class SetDragThresholdCommand: Statement
	{
		private Expression _pause;

		public Expression Pause
		{
			get
			{
				return this._pause;
			}
		}

		/// <summary>
		/// Fixed at construction; stored unevaluated for the back end.
		/// </summary>
		public SetDragThresholdCommand(Expression pause)
		{
			_pause = pause;
		}

		public override void Gen(Target target)
		{
			target.Gen(this);
		}
	}
}
