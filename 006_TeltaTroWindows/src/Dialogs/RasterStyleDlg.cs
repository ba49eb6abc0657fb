using TeltaTro.Styles;
using TeltaTro.Windows.Controls;

namespace TeltaTro.Windows.Dialogs
{
	/// <summary>
	/// Displays a raster image style and allows it to be configured.
	/// </summary>
	public class RasterStyleDlg : StandardDialog
	{
		private readonly RasterStyleControl rasterStyleControl = new RasterStyleControl();

		public RasterStyleDlg()
		{
			StyleDialogButtons.Add(this, rasterStyleControl);
		}

		public RasterStyle RasterStyle
		{
			get { return rasterStyleControl.RasterStyle; }
			set { rasterStyleControl.RasterStyle = value; }
		}
	}
}
