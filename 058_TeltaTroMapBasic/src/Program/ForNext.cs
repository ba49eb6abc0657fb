using TeltaTro.MapBasic.Symbols;
using TeltaTro.MapBasic.Targets;
using TeltaTro.MapBasic.Program;

namespace TeltaTro.MapBasic.Program
{
	/// <summary>
	/// For statement.
	/// </summary>
	public class ForNext: Block
	{
		/// <summary>
		/// The loop stores its own bounds as expressions plus two hidden locals, so the limit and
		/// step can be evaluated once before the loop and read from the locals on every pass.
		/// </summary>
		private VariableRef _vref;
		private Expression _start;
		private Expression _limit;
		private Expression _step;
		private VariableRef _stepRef;
		private VariableRef _limitRef;
		private int _exitCount = 0;

		/// <summary>
		/// Reference to the iterator variable.
		/// </summary>
		public VariableRef Variable{get{return _vref;}}
		/// <summary>
		/// Start of the loop.
		/// </summary>
		public Expression Start{get{return _start;}}
		/// <summary>
		/// Loop end.
		/// </summary>
		public Expression Limit{get{return _limit;}}
		/// <summary>
		/// Loop step (by).
		/// </summary>
		public Expression Step{get{return _step;}}
		/// <summary>
		/// Reference to the local variable for loop end.
		/// </summary>
		public VariableRef LimitRef{get{return _limitRef;}}
		/// <summary>
		/// Reference to local variable for loop step.
		/// </summary>
		public VariableRef StepRef{get{return _stepRef;}}
		/// <summary>
		/// Number of loop exits.
		/// </summary>
		public int ExitCount{get{return _exitCount;}}

		/// <summary>
		/// The constructor allocates two internal Decimal variables in the enclosing callable, so
		/// each ForNext adds two locals to that callable even if the step is absent.
		/// </summary>
		public ForNext(Callable callable, VariableRef vref, Expression start, 
			Expression limit, Expression step)
		{
			_vref = vref;
			_start = start;
			_limit = limit;
			_step = step;
			_limitRef = callable.NewInternalVariable(DecimalType.Ref);
			_stepRef = callable.NewInternalVariable(DecimalType.Ref);
		}

		/// <summary>
		/// Adds an exit for this loop.
		/// </summary>
		/// <param name="exitFor"></param>
		public void AddExit(ExitFor exitFor)
		{
			// Only the count is kept; the ExitFor instance itself is not stored, so a target can
			// learn how many exits exist but not which statements they are.
			_exitCount++;
		}

		/// <summary>
		/// Generate this loop.
		/// </summary>
		/// <param name="target"></param>
		public override void Gen(TeltaTro.MapBasic.Targets.Target target) 
		{ 
			// Double dispatch: the target picks the overload for ForNext, so each node type needs
			// a matching Gen overload on Target.
			target.Gen(this);
		}
	}
}
