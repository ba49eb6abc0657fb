/*
 * Ribbon tab holding its control groups, with selected and tracked flags.
 */
namespace TeltaTro.Types
{
  public interface IRibbonTab : IRibbonItem
  {
    bool IsSelected { get; set; }

    bool IsTracked { get; set; }

    IRibbonControlGroupCollection Groups { get; }
  }
}
