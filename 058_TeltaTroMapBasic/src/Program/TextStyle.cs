namespace TeltaTro.MapBasic.Program
{
	using System;
  using TeltaTro.MapBasic.Targets;

	/// <summary>
	/// Base type for all text styles.
	/// </summary>
	public abstract class TextStyle
	{
    /// <summary>
    /// Constructor, sets styleId and StyleName.
    /// </summary>
    /// <param name="styleId">Integer to be bound to StyleId.</param>
    /// <param name="styleName">String to be bound to StyleName</param>
    protected TextStyle(Expression styleId, Expression styleName)
    {
      // The constructor assigns both values without checking them, so either may be null if a
      // derived class passes null.
      _styleId    = styleId;
      _styleName  = styleName;

    }

    /// <summary>
    /// Generates this TextStyleStatement based a target.
    /// </summary>
    /// <param name="target">Any class derving from Targets.Target.</param>
    public abstract void Gen(Target target);

    /// <summary>
    /// The null initializer runs before the constructor body, which always overwrites it with the
    /// styleId argument.
    /// </summary>
    private Expression _styleId   = null;
    ///<summary>
    ///Numeric expression that can be evaluated to one of
    ///the style constants defined in Description.
    ///</summary>
    public Expression StyleId { get { return _styleId; } }

    /// <summary>
    /// The null initializer is likewise replaced by the constructor's styleName argument.
    /// </summary>
    private Expression _styleName = null;
    ///<summary>
    ///String expression that evaluates to the name of the
    ///copied style as it appears in the Style Editor dialog
    ///box.
    ///</summary>
    public Expression StyleName { get { return _styleName; } }

    ///<summary>
    ///Used to indicate this text style is in a collection.
    ///</summary>
  	public bool InCollection { get { return _inCollection; } set{ _inCollection = value; } }
    /// <summary>
    /// InCollection starts false on every instance and only changes through its setter after
    /// construction. The constructor takes no value for it.
    /// </summary>
    private bool _inCollection=false;
	}

}
