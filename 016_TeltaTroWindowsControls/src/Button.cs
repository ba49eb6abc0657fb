/*
 * A Windows Forms button that draws itself with the system flat style.
 */
using System.Windows.Forms;
using TeltaTro.Engine;
namespace TeltaTro.Windows.Controls
{
	public class Button : System.Windows.Forms.Button
	{
        public Button() : base()
        {
            FlatStyle = System.Windows.Forms.FlatStyle.System;
        }
	}
}
