using System.Windows.Forms;

namespace TeltaTro.Windows.Controls
{
	/// <summary>
	/// Provides a UI widget for the user to pick from a list with check buttons
	/// </summary>
	public class CheckedListBox : System.Windows.Forms.CheckedListBox
    {
        /// <summary>
        /// This adds no behaviour beyond the base class and only gives the control a type in this
        /// namespace.
        /// </summary>
        public CheckedListBox() : base()
        {
        }
	                
    }
}
