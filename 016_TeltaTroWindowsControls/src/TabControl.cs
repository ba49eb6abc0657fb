/*
 * Subclasses the WinForms tab control and adds GetPageColor, which returns the color of the system
 * ControlLightLight brush. The constructor adds nothing.
 */
using System.Windows.Forms;
using System.Drawing;

namespace TeltaTro.Windows.Controls
{
	/// <summary>
	/// TeltaTro TabControl.
	/// </summary>
	public class TabControl : System.Windows.Forms.TabControl
	{

	    #region Methods

	    public Color GetPageColor()
        {
            return ((SolidBrush)SystemBrushes.ControlLightLight).Color;
        }
		#endregion

		///<summary>Default Constructor</summary>
		public TabControl()
		{
		}
	}
}
