using TeltaTro.MapBasic.Symbols;
using TeltaTro.MapBasic.Targets;
using TeltaTro.MapBasic.Program;

namespace TeltaTro.MapBasic.Program
{
	/// <summary>
	/// GoTo or unconditional jump.
	/// </summary>
	public class GoToStatement: Statement
	{
		/// <summary>
		/// Target label.
		/// </summary>
		public Label Label {get{return label;}}
		/// <summary>
		/// Stays null when the statement is built without a label name.
		/// </summary>
		private Label label = null;

		/// <summary>
		/// Create a new GoTo Statement.
		/// </summary>
		public GoToStatement(Callable current, string name)
		{
			// The callable resolves the label by name and records this jump against it; a null
			// name skips this, leaving Label null.
			if (name != null) label = current.GoTo(name, this);
		}

		/// <summary>
		/// Generate this GoTo.
		/// </summary>
		/// <param name="target"></param>
		public override void Gen(TeltaTro.MapBasic.Targets.Target target) 
		{ 
			target.Gen(this);
		}
	}

	/// <summary>
	/// GoToIfZero
	/// </summary>
	public class GoToIfZero: GoToStatement
	{
		/// <summary>
		/// The jump is taken or skipped according to this condition; only the target gives the
		/// exact test.
		/// </summary>
		private Expression _condition;

		/// <summary>
		/// Conditional expression.
		/// </summary>
		public Expression Condition{get{return _condition;}}

		/// <summary>
		/// Create a new jump on zero statement.
		/// </summary>
		public GoToIfZero(Callable myCallable, string labelName, Expression condition) :
			base(myCallable, labelName)
		{
			// The base constructor registers the label before the condition is stored.
			_condition = condition;
		}

		/// <summary>
		/// Generate this statement
		/// </summary>
		/// <param name="target"></param>
		public override void Gen(TeltaTro.MapBasic.Targets.Target target) 
		{
			target.Gen(this);
		}
	}

	/// <summary>
	/// GotoIfNotZero
	/// Almost identical with units GotoIfZero, but we need two classes, because 
	/// this is handled diferently for each platform and hard coded in the actual
	/// parser class.
	/// </summary>
	public class GoToIfNotZero: GoToIfZero
	{
		/// <summary>
		/// Adds a new conditional jump statement.
		/// </summary>
		public GoToIfNotZero(Callable myCallable, string labelName, Expression condition) :
			base(myCallable, labelName, condition) {}

		/// <summary>
		/// Generate this statement
		/// </summary>
		/// <param name="target"></param>
		public override void Gen(TeltaTro.MapBasic.Targets.Target target) 
		{
			// Gen must be overridden again here so that the target receives the GoToIfNotZero
			// overload instead of the GoToIfZero one.
			target.Gen(this);
		}
	}
} 
