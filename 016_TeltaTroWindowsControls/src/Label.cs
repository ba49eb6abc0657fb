namespace TeltaTro.Windows.Controls{
  /// <summary>
  /// Summary description for Label.
  /// </summary>
  public class Label : System.Windows.Forms.Label{

    /// <summary>
    /// Adds nothing to System.Windows.Forms.Label.
    /// </summary>
    public Label(){}
  }
}
