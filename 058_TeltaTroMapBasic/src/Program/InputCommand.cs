using TeltaTro.MapBasic.Symbols;
using System.Collections;

namespace TeltaTro.MapBasic.Program
{
	/// <summary>
	/// Input Command.
	/// </summary>
	public class InputCommand: Statement
	{
		/// <summary>
		/// Keeps the variables in input order; the constructor always adds the first one, so the
		/// list is never empty.
		/// </summary>
		private Expression _fileNumber;
		private ArrayList _variables = new ArrayList();

		/// <summary>
		/// Returns the file number expression.
		/// </summary>
		public Expression FileNumber{get{return _fileNumber;}}

		/// <summary>
		/// Returns array of variables.
		/// </summary>
		public ArrayList Variables {get{return _variables;}}

		/// <summary>
		/// Create a new input stmt.
		/// </summary>
		public InputCommand(Expression fileNumber, VariableRef varref)
		{
			_fileNumber = fileNumber;
			_variables.Add(varref);
		}

		/// <summary>
		/// Generate this statement.
		/// </summary>
		/// <param name="target"></param>
		public override void Gen(TeltaTro.MapBasic.Targets.Target target) 
		{ 
			target.Gen(this);
		}

		/// <summary>
		/// Adds a variable to the input stmt.
		/// </summary>
		public void AddVariable(VariableRef varref)
		{
			// Appends in source order, the order the values are read into.
			_variables.Add(varref);
		}
	}
}
