using System.Windows.Forms;

namespace TeltaTro.Windows.Controls
{
	/// <summary>
	/// TrackBar
	/// </summary>
	public class TrackBar : System.Windows.Forms.TrackBar
	{
        ///<summary>Default Constructor</summary>
        public TrackBar()
		{
		}
	}
}
