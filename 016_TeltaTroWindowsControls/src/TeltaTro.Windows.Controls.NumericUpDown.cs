/*
 * Makes the protected ValidateEditText callable so typed text can be committed on demand.
 */
using System.Windows.Forms;

namespace TeltaTro.Windows.Controls
{
    public class NumericUpDown : System.Windows.Forms.NumericUpDown
    {
        public void ValidateEnteredText()
        {
            this.ValidateEditText();
        }
    }
}
