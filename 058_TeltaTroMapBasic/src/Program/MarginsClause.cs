/*
 * Holds four margin expressions and a units expression, each null until set. The constructor's
 * explicit nulls match the defaults, and no value is checked here.
 */
namespace TeltaTro.MapBasic.Program
{
	public class MarginsClause
	{
		public MarginsClause()
		{
			_left = null;
			_right = null;
			_top = null;
			_bottom = null;
			_units = null;
		}
		private Expression _left;
		public Expression Left
		{
			get {return _left;}
			set {_left = value;}
		}

		private Expression _right;
		public Expression Right
		{
			get {return _right;}
			set {_right = value;}
		}

		private Expression _top;
		public Expression Top
		{
			get {return _top;}
			set {_top = value;}
		}

		private Expression _bottom;
		public Expression Bottom
		{
			get {return _bottom;}
			set {_bottom = value;}
		}

		private Expression _units;
		public Expression Units
		{
			get {return _units;}
			set {_units = value;}
		}
		/// <summary>
		/// Passes the clause to the target's MarginsClause overload.
		/// </summary>
		public void Gen(TeltaTro.MapBasic.Targets.Target target)
		{
			target.Gen(this);
		}
	}
}
