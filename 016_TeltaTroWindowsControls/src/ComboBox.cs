/*
 * Subclass of the WinForms ComboBox that adds no behaviour.
 */
namespace TeltaTro.Windows.Controls
{
  public class ComboBox:System.Windows.Forms.ComboBox
  {
    public ComboBox()
    {
    }
  }
}
