/*
 * Groups export options: a Default flag and five optional sub-clauses for border, true color,
 * dither, transparency and margins. Each sub-clause stays null until set, so an unset option can
 * be told apart from a set one. Gen passes the whole group to the target, which can read each
 * part.
 */
namespace TeltaTro.MapBasic.Program
{
	public class ExportClause
	{
		private bool            _default;
        private OnOffClause     _border;
        private OnOffClause     _trueColor;
        private DitherClause    _dither;
        private TransparencyClause  _transparency;
        private MarginsClause   _margins;
		public bool Default
		{
			get {return _default;}
			set {_default = value;}
		}
		public OnOffClause Border
		{
			get {return _border;}
			set {_border = value;}
		} 
		public OnOffClause TrueColor 
		{   get {return _trueColor;}
			set {_trueColor =value;}
		} 
		public DitherClause Dither
		{
			get {return _dither;}
			set {_dither = value;}
		}
		public TransparencyClause Transparency
		{
			get {return _transparency;}
			set {_transparency = value;}
		}
		public MarginsClause Margins
		{
			get {return _margins;}
			set {_margins = value;}
		}

		public ExportClause()
		{
			_default = false;
			_border = null;
			_trueColor = null;
			_dither = null;
			_transparency = null;
			_margins = null;
		}
		public void Gen(Targets.Target target)
		{
			target.Gen(this);
		}
	}
}
