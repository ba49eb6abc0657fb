/*
 * Records the target of an INTO clause as either a window ID expression or a variable reference.
 * Each constructor fills one and leaves the other null, though both setters can change that later.
 */
namespace TeltaTro.MapBasic.Program
{
	public class IntoWinOrVarClause
	{
		public IntoWinOrVarClause(Expression windowID)
		{
			_windowId = windowID;
		}

		public IntoWinOrVarClause(VariableRef varRef)
		{
			_variable = varRef;
		}

		private Expression _windowId;
		private VariableRef _variable;
		public Expression WindowId
		{
			get {return _windowId;}
			set { _windowId = value;}
		}

		public VariableRef Variable
		{
			get {return _variable;}
			set{_variable = value;}
		}

		public void Gen(TeltaTro.MapBasic.Targets.Target target)
		{target.Gen(this);}
	}
}
