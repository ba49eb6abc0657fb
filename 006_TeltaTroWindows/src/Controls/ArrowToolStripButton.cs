using System.Drawing;

namespace TeltaTro.Windows.Controls
{
	/// <summary>
	/// Brings up the arrow selection tool.
	/// </summary>
	[ToolboxBitmap (typeof(Resources), "MI_ICON_ARROW_16")]
	public class ArrowToolStripButton : MapToolStripButtonBase
    {
		///<summary>
		/// Constructor
		///</summary>
		public ArrowToolStripButton() : 
			base("Arrow", "Arrow", "MI_ICON_ARROW_16")
		{
		}
	}
}
