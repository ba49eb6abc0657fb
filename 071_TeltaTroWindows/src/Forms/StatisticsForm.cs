using TeltaTro.Windows.Framework;

namespace TeltaTro.Windows.Forms
{
	/// <summary>
	/// A floating window titled "Statistics".
	/// </summary>
	public class StatisticsForm : FloatingForm
	{
		public StatisticsForm ()
		{
			this.Text = "Statistics";
		}		
	}
}
