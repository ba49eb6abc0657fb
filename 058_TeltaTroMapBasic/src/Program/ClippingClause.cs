/*
 * Carries a clipping clause as one clipper expression plus five independent boolean flags, all
 * null or false after construction. Gen passes the node to the Target's ClippingClause overload,
 * which decides how the values are used.
 */
using TeltaTro.MapBasic.Targets;
using TeltaTro.MapBasic.Symbols;
using TeltaTro.MapBasic.Program;

namespace TeltaTro.MapBasic.Program
{
	public class ClippingClause
	{
		private Expression _clipper;
		private bool _onSet;
		private bool _offSet;
		private bool _usingDisplayPolyobj;
		private bool _usingDisplayAll;
		private bool _usingOverlay;

		public Expression Clipper
		{
			get
			{
				return _clipper;
			}
			set
			{
				_clipper = value;
			}
		}

		public bool OnSet
		{
			get
			{ 
				return _onSet;
			}
			set
			{
				_onSet = value;
			}
		}

		public bool OffSet
		{
			get
			{ 
				return _offSet;
			}
			set
			{
				_offSet = value;
			}
		}

		public bool UsingDisplayPolyobj
		{
			get
			{
				return _usingDisplayPolyobj;
			}
			set
			{
				_usingDisplayPolyobj = value;
			}
		}


		public bool UsingDisplayAll
		{
			get
			{
				return _usingDisplayAll;
			}
			set
			{
				_usingDisplayAll = value;
			}
		}

		public bool UsingOverlay
		{
			get
			{
				return _usingOverlay;
			}
			set
			{
				_usingOverlay = value;
			}
		}

		/// <summary>
		/// The flags are set separately, so nothing here keeps OnSet and OffSet, or the three Using
		/// flags, from being true together.
		/// </summary>
		public ClippingClause()
		{
			_clipper = null;
			_onSet = false;
			_offSet = false;
            _usingDisplayPolyobj = false;
	        _usingDisplayAll = false;
	        _usingOverlay = false;
		}

		public void Gen(Target target)
		{
			target.Gen(this);
		}
	}

}
