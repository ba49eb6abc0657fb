using TeltaTro.MapBasic.Targets;

namespace TeltaTro.MapBasic.Program
{
	/// <summary>
	/// IconClause
	/// </summary>
	public class IconClause
	{
		/// <summary>
		/// Pairs an icon id with an optional external file; both are set only by the constructor.
		/// </summary>
		private Expression _iconId;
		private Expression _fileSpec;

		/// <summary>
		/// Icon style id expression.
		/// </summary>
		public Expression IconId{get{return _iconId;}}

		/// <summary>
		/// File specification for an external icon file.
		/// </summary>
		public Expression FileSpec{get{return _fileSpec;}}

		/// <summary>
		/// Create a new IconClause.
		/// </summary>
		/// <param name="iconId"></param>
		/// <param name="fileSpec"></param>
		public IconClause(Expression iconId, Expression fileSpec)
		{
			_iconId = iconId;
			_fileSpec = fileSpec;
		}

		/// <summary>
		/// Generate this clause.
		/// </summary>
		/// <param name="target"></param>
		public void Gen(Target target) 
		{ 
			// Double dispatch to the IconClause overload on the target.
			target.Gen(this);
		}
	}
}
