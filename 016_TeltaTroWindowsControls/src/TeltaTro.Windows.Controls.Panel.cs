using System.Windows.Forms;

namespace TeltaTro.Windows.Controls
{
	/// <summary>
	/// This is just blank - typically used to set anchor points etc. in the UI 
	/// </summary>
	public class Panel : System.Windows.Forms.Panel
	{
        /// <summary>
        /// Adds no behaviour beyond the base panel.
        /// </summary>
        public Panel() : base()
		{		
		}
	}
}
