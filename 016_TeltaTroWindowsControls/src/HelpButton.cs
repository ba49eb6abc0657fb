/*
 * Subclasses the namespace's Button type without adding state or behavior.
 */
namespace TeltaTro.Windows.Controls{
  public class HelpButton : Button {

    public HelpButton(){
    }
  }
}
