namespace TeltaTro.MapBasic.Program
{
  using TeltaTro.MapBasic.Targets;

	/// <summary>
	/// TerminateApplicationCommand models the 
  /// MapBasic statement TerminateApplication
  /// </summary>
  /// <remarks>
  /// <para>TerminateApplicationCommand has one <see cref="Expression"/>
  /// such that the value of the Expression evaluates to a string. 
  /// This string is the name of the application to terminate.
  /// </para>
  /// <para>Each <see cref="Targets.Target"/> has a dedicated handler 
  /// for each type of 
  /// statement and will generate the code required to support the 
  /// TerminateApplication Functionality for the given target.</para>
  /// </remarks>
	public class TerminateApplicationCommand : Statement
	{
		/// <summary>
    /// Constructs a TerminateApplicationCommand statement.
		/// </summary>
    /// <param name="app_name">Expression that evaluates to a 
    /// string. This string is the name of program to be terminated</param>
    public TerminateApplicationCommand(Expression app_name)
    {
      // The expression is stored as given, with no null check or type check. Whether it yields a
      // string is left to later stages and to the target.
      _app_name = app_name;
		}

    /// <summary>
    /// This field is only assigned in the constructor, so App_Name always returns the expression
    /// the node was built with.
    /// </summary>
    private Expression _app_name;

    /// <summary>
    /// Name of the application to terminate.
    /// </summary>
    /// <remarks>
    /// <para>App_Name must evaluate to a string.</para>
    /// <para>App_Name must evaluate to the name of the 
    /// program/application that was specified in the "title" argument 
    /// of the TerminateApplication statement.</para>
    /// <seealso cref="TeltaTro.MapBasic.Program.Expression"/>
    /// <seealso cref="TeltaTro.MapBasic.Targets.Target"/>
    /// </remarks>
    public Expression App_Name { get { return _app_name; } }

    /// <summary>
    /// Generates the code for a TerminateApplication statement.  
    /// </summary>
    /// <remarks>
    /// <para>
    /// The target has a handler for each statement type that generates 
    /// the code that supports the statement functionality.</para>
    /// <seealso cref="TeltaTro.MapBasic.Targets.Target"/>
    /// </remarks>
    /// <param name="target">Used to call back dependent upon what type of statement it is.
    /// In this case it is calling back with the Gen( " x ") method that matches the 
    /// statement.</param>
    /// <seealso cref="TeltaTro.MapBasic.Targets.Target"/>
		public override void Gen(Target target)
		{
			// `this` has the static type TerminateApplicationCommand here, so the compiler binds
			// to the Gen(TerminateApplicationCommand) overload. Moving this body into a base class
			// would change the static type and select a different handler.
			target.Gen(this);
		}
	}
}
