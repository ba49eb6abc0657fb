using System.Windows;

namespace TeltaTro.Types
{
  /// <summary>
  /// Represents a control that may be added to the TeltaTro Pro ribbon.
  /// </summary>
  public interface IRibbonItem : IControl
	{
		/// <summary>
		/// Gets or sets the ribbon item display text.
		/// </summary>
		/// <value>The text to display on the ribbon item.</value>
		string Caption { get; set; }

		/// <summary>
		/// Used to set the key tip.
		/// </summary>
		/// <value> 
    /// The keytip. Made public at 19.1.1 enhancement
    /// </value> 
    string KeyTip { get; set; }
	}
}
