/*
 * Derives from the standard WinForms tree view without adding any members.
 */
using System.Windows.Forms;


namespace TeltaTro.Windows.Controls
{
	public class TreeView:System.Windows.Forms.TreeView
	{
		public TreeView()
		{
		}
	}
}
