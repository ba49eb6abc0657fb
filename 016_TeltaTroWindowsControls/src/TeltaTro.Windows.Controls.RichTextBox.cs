/*
 * Plain subclass of the Windows Forms rich text box that adds no behavior.
 */
using System.Windows.Forms;

namespace TeltaTro.Windows.Controls
{
	public class RichTextBox : System.Windows.Forms.RichTextBox
	{
		public RichTextBox()
			: base()
		{
		}
	}
}
