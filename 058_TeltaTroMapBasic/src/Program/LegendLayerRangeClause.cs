/*
 * Holds one legend range entry: an on/off display setting, an auto flag and a title expression.
 * Each stays unset until assigned, and Gen hands the entry to the target.
 */
namespace TeltaTro.MapBasic.Program
{
	public class LegendLayerRangeClause
	{
		public LegendLayerRangeClause()
		{
		}
		private OnOffClause _display;
		private bool _auto;
		private Expression _title;

		public OnOffClause Display
		{
			get {return this._display;}
			set {_display = value;}
		}

		public bool Auto
		{
			get{return _auto;}
			set{_auto = value;}
		}
		public Expression Title
		{
			get{return _title;}
			set{_title = value;}
		}

		public void Gen(TeltaTro.MapBasic.Targets.Target target)
		{
			target.Gen(this);
		}
	}
}
