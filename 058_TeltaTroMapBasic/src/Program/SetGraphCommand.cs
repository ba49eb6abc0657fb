using TeltaTro.MapBasic.Targets;

namespace TeltaTro.MapBasic.Program
{

	/* $SetGraphCommand$
	 * Ensemble De Graphiques Expression Expression Sous Titre Expression Expression Expression Série Expression Groupe Expression Axe1 Expression Et Axe2 Expression Expression Avec Expression Pour Stocker Expression De Style Expression Sous Type Expression Nom De Combo Expression X Expression Colonne Y expression De Couleur Expression Rgb Expression Étiquette Expression Et Expression Avec Expression
	 */
	/// <summary>
	/// Summary description for SetGraphCommand.
	/// </summary>
	public class SetGraphCommand: Statement
	{
		/// <summary>
		/// Each title clause is optional and stays null when absent.
		/// </summary>
		private Expression _windowID;
		private Expression _title;
		private Expression _subTitle;
		private Expression _footnote;
		private Expression _titleSeries;
		private Expression _titleGroup;
		private Expression _titleAxisY1;
		private Expression _titleAxisY2;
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
		public Expression Title
		{
			get
			{
				return this._title;
			}
			set
			{
				this._title = value;
			}
		}
		public Expression SubTitle
		{
			get
			{
				return this._subTitle;
			}
			set
			{
				this._subTitle = value;
			}
		}
		public Expression Footnote
		{
			get
			{
				return this._footnote;
			}
			set
			{
				this._footnote = value;
			}
		}
		public Expression TitleSeries
		{
			get
			{
				return this._titleSeries;
			}
			set
			{
				this._titleSeries = value;
			}
		}
		public Expression TitleGroup
		{
			get
			{
				return this._titleGroup;
			}
			set
			{
				this._titleGroup = value;
			}
		}
		public Expression TitleAxisY1
		{
			get
			{
				return this._titleAxisY1;
			}
			set
			{
				this._titleAxisY1 = value;
			}
		}
		public Expression TitleAxisY2
		{
			get
			{
				return this._titleAxisY2;
			}
			set
			{
				this._titleAxisY2 = value;
			}
		}

		/// <summary>
		/// Nothing is preset; every title starts null.
		/// </summary>
		public SetGraphCommand()
		{
		}

		public override void Gen(Target target)
		{
			target.Gen(this);
		}

	}
}
