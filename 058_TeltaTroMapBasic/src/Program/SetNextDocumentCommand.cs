/*
 * Carries the optional parent and style expressions of a set-next-document statement and passes
 * itself to the Target overload for this type.
 */
namespace TeltaTro.MapBasic.Program
{

	/* $SetNextDocumentCommand$
	 * $Démarré Le Prochain Document$
	 */
	/// <summary>
	/// Summary description for SetNextDocumentCommand.
	/// </summary>
	public class SetNextDocumentCommand: Statement
	{
		private Expression _parent;
		private Expression _style;
		public Expression Parent
		{
			get
			{
				return this._parent;
			}
			set
			{
				this._parent = value;
			}
		}
		public Expression Style
		{
			get
			{
				return this._style;
			}
			set
			{
				this._style = value;
			}
		}
		public SetNextDocumentCommand()
		{
			// These explicit nulls match the fields' defaults, and either one may stay null.
			_parent = null;
			_style = null;
		}

		public override void Gen(TeltaTro.MapBasic.Targets.Target target)
		{
			target.Gen(this);
		}
	}
}
