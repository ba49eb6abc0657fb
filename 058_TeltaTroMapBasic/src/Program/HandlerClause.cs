using TeltaTro.MapBasic.Targets;

namespace TeltaTro.MapBasic.Program
{
	/// <summary>
	/// HandlerClause.
	/// </summary>
	public class HandlerClause
	{
		/// <summary>
		/// Null means no handler was given; IdSeen records only whether the Id keyword was present.
		/// </summary>
		private Expression _handler = null;
		private bool _idSeen = false;

		/// <summary>
		/// ctor.
		/// </summary>
		public HandlerClause()
		{									
		}

		/// <summary>
		/// Handler routine.
		/// </summary>
		public Expression Handler{get{return _handler;}set{_handler=value;}}

		/// <summary>
		/// Set, if the Id Keyword was present.
		/// </summary>
		public bool IdSeen{get{return _idSeen;}set{_idSeen=value;}}

		/// <summary>
		/// Generate this clause.
		/// </summary>
		/// <param name="target"></param>
		public void Gen(Target target) 
		{ 
			// Called directly by the owning node, not through a base-class override.
			target.Gen(this);
		}

	}
}
