/*
 * Subclasses the WinForms text box without adding any behavior.
 */
namespace TeltaTro.Windows.Controls
{
	/// <summary>
	/// TextBox
	/// </summary>
    public class TextBox : System.Windows.Forms.TextBox
	{

		public TextBox()
		{
		}
	}
}
