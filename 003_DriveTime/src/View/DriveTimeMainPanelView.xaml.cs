/*
 * WPF user control code-behind whose constructor only loads the layout defined in its XAML.
 */
using TeltaTro.Types;

namespace DriveTime.View
{
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Controls.Primitives;
	using System.Windows.Media.Animation;


	/// <summary>
	/// Interaction logic for DriveTimeMainPanelView.xaml
	/// </summary>
	public partial class DriveTimeMainPanelView : UserControl
	{
		public DriveTimeMainPanelView()
		{
			// InitializeComponent must run before any code touches elements named in the XAML, or
			// those fields stay null.
			InitializeComponent();
		}
	}
}
