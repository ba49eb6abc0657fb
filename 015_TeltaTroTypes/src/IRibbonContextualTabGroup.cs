/*
 * Contextual tab group whose color is settable as a Color or as an ARGB integer.
 */
namespace TeltaTro.Types
{
  public interface IRibbonContextualTabGroup : IRibbonItem
  {
    System.Drawing.Color BackColor { get; set; }

    int BackColorArgb { get; set; }

    IRibbonTabCollection Tabs { get; }
  }
}
