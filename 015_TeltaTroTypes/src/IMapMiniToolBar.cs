namespace TeltaTro.Types
{
  /// <summary>
  /// Combines a control with a control group, so the mini toolbar has its own state and holds child
  /// controls.
  /// </summary>
  public interface IMapMiniToolBar : IControl, IControlGroup
  {
    /// <summary>
    /// Gets a value indicating whether this <see cref="IMapMiniToolBar" /> is open.
    /// </summary>
    /// <value><c>true</c> if is open; otherwise, <c>false</c>.</value>
    bool IsOpen { get; set; }
  }
}
