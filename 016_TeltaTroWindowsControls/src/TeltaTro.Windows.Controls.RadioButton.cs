using System.Windows.Forms;

namespace TeltaTro.Windows.Controls
{
    /// <summary>
    /// A standard radio button.
    /// Needed because it must have the FlatStyle set to System to operate correctly.
    /// This fixes a rendering bug where control text is rendered twice.
    /// </summary>
    public class RadioButton : System.Windows.Forms.RadioButton
    {
        public RadioButton()
            : base()
        {
            // Set in the constructor, before designer code runs, so a form can still assign
            // another style.
            FlatStyle = FlatStyle.System;
        }
    }
}
