using TeltaTro.MapBasic.Targets;

namespace TeltaTro.MapBasic.Program
{

	/* $SetFileTimeoutCommand$
	 * Ensemble De Fichier Expiration Expression
	 */
	/// <summary>
	/// Summary description for SetFileTimeoutCommand.
	/// </summary>
	public class SetFileTimeoutCommand: Statement
	{
		private Expression _time;

		public Expression Time
		{
			get
			{
				return this._time;
			}
		}

		/// <summary>
		/// The timeout expression is fixed at construction and stored unevaluated.
		/// </summary>
		public SetFileTimeoutCommand(Expression time)
		{
			_time = time;
		}

		public override void Gen(Target target)
		{
			target.Gen(this);
		}

	}
}
