/*
 * Holds the flags of one DXF preserve option as settable booleans, each false until set, and hands
 * itself to the target's matching Gen overload.
 */
namespace TeltaTro.MapBasic.Program
{
	public class DXFPreserveClause
	{
		private bool _preserveSeen = false;
		private bool _attributes = false;
		private bool _blocks = false;

		public bool PreserveSeen
		{
			get {return _preserveSeen;}
			set {_preserveSeen = value;}
		}

		public bool Attributes
		{
			get {return _attributes;}
			set {_attributes = value;}
		}

		public bool Blocks
		{
			get {return _blocks;}
			set {_blocks = value;}
		}

		public DXFPreserveClause()
		{
		}
		public virtual void Gen(Targets.Target target)
		{
			target.Gen(this);
		}

    }
}
