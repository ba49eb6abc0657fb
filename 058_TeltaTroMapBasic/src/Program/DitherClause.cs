/*
 * Two dither flags, halftone and error diffusion, both false after construction and settable
 * independently; Gen passes the clause to the target.
 */
namespace TeltaTro.MapBasic.Program
{
	public class DitherClause
	{
		private bool _halfTone;
		private bool _errorDiffusion;

		public bool Halftone
		{
			get {return _halfTone;}
			set {_halfTone = value;}
		}

		public bool ErrorDiffusion
		{
			get {return _errorDiffusion;}
			set {_errorDiffusion = value;}
		}

		public DitherClause()
		{
			_halfTone = false;
			_errorDiffusion = false;
		}
		public void Gen(Targets.Target target)
		{
			target.Gen(this);
		}
	}
}
