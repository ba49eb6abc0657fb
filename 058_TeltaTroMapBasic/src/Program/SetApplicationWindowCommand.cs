using TeltaTro.MapBasic.Targets;

namespace TeltaTro.MapBasic.Program
{

	/*
	 * Définir La Fenêtre D'application Expression
	 */
	/// <summary>
	/// Summary description for SetApplicationWindowCommand.
	/// </summary>
	public class SetApplicationWindowCommand: Statement
	{
		private Expression _hwnd;

		public Expression Hwnd
		{
			get
			{
				return this._hwnd;
			}
		}

		/// <summary>
		/// Fixed at construction; there is no setter, so the window handle expression cannot be
		/// replaced later.
		/// </summary>
		public SetApplicationWindowCommand(Expression hwnd)
		{
			_hwnd = hwnd;
		}

		public override void Gen(Target target)
		{
			target.Gen(this);
		}
	}
}
