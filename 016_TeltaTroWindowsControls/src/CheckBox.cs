/*
 * A Windows Forms check box whose constructor switches it to the system-drawn flat style.
 */
using TeltaTro.Engine;
using System.Windows;
using System.Windows.Forms;

namespace TeltaTro.Windows.Controls
{
    public class CheckBox : System.Windows.Forms.CheckBox
    {
        public CheckBox() : base()
        {
            FlatStyle = System.Windows.Forms.FlatStyle.System;
        }
    }
}
