/*
 * Holds the parts of a browse-window statement: a window id, a grid on/off clause, and row and
 * column expressions. All are optional and stay null until set, and Gen hands the node to the
 * Target overload for SetBrowseCommand.
 */
namespace TeltaTro.MapBasic.Program
{

	/* $SetBrowseCommand$
	 * Définir Le Parcours De Fenêtres Expression Grille Expression Expression Et Expression
	 */
	/// <summary>
	/// Summary description for SetBrowseCommand.
	/// </summary>
	public class SetBrowseCommand: Statement
	{
		private Expression _windowID;
		private OnOffClause _grid;
		private Expression _row;
		private Expression _column;
		public Expression WindowID
		{
			get
			{
				return this._windowID;
			}
			set
			{
				this._windowID = value;
			}
		}
		public OnOffClause Grid
		{
			get
			{
				return this._grid;
			}
			set
			{
				this._grid = value;
			}
		}
		public Expression Row
		{
			get
			{
				return this._row;
			}
			set
			{
				this._row = value;
			}
		}
		public Expression Column
		{
			get
			{
				return this._column;
			}
			set
			{
				this._column = value;
			}
		}

		public SetBrowseCommand()
		{
		}

		public override void Gen(TeltaTro.MapBasic.Targets.Target target)
		{
			// The overload is chosen from this class's static type, so each command reaches its
			// own Target method.
			target.Gen(this);
		}

	}
}
