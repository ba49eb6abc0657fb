using TeltaTro.MapBasic.Targets;

namespace TeltaTro.MapBasic.Program
{

	/*
	 * Set Définir Coordonnée Système CoordSysClause
	 */
	/// <summary>
	/// Summary description for SetCoordSysCommand.
	/// </summary>
	public class SetCoordSysCommand: Statement
	{
		private CoordSysClause _csys;

		public CoordSysClause Csys
		{
			get
			{
				return this._csys;
			}
			set
			{
				this._csys = value;
			}
		}

		/// <summary>
		/// The coordinate system clause is given here but can still be replaced through the Csys
		/// setter.
		/// </summary>
		public SetCoordSysCommand(CoordSysClause csys)
		{
			_csys = csys;
		}

		public override void Gen(Target target)
		{
			target.Gen(this);
		}
	}
}
