using TeltaTro.MapBasic.Symbols;
using TeltaTro.MapBasic.Targets;
using TeltaTro.MapBasic.Program;

namespace TeltaTro.MapBasic.Program
{
	/// <summary>
	///FileIOClause
	/// </summary>
	public class GetCommand: Statement
	{
		/// <summary>
		/// The get statement keeps no fields of its own; everything parsed is held in the shared
		/// FileIOClause.
		/// </summary>
		private FileIOClause _io;

		/// <summary>
		/// file io clause.
		/// </summary>
		public FileIOClause IO{get{return _io;}}

		/// <summary>
		/// Create a new GetFile Statement.
		/// </summary>
		public GetCommand(bool sharpSeen, Expression fileNumber, Expression position,
			VariableRef variable)
		{
			// The clause is built here from the constructor arguments, so IO is never null once
			// the statement exists.
			_io = new FileIOClause(sharpSeen, fileNumber, position, variable);
		}

		/// <summary>
		/// Generate this statement.
		/// </summary>
		/// <param name="target"></param>
		public override void Gen(TeltaTro.MapBasic.Targets.Target target) 
		{ 
			target.Gen(this);
		}
	}
}
