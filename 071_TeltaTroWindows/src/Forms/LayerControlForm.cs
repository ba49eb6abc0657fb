/*
 * A floating form filled entirely by a LayerControl it creates; the control is exposed through the
 * LayerControl property so callers can attach a map or enhancers to it.
 */
namespace TeltaTro.Windows.Forms
{
	/// <summary>
	/// Summary description for LayerControlForm.
	/// </summary>
	public class LayerControlForm : TeltaTro.Windows.Framework.FloatingForm
	{
		private TeltaTro.Windows.Controls.LayerControl _layerControl;

		public LayerControlForm () 
		{
			_layerControl = new TeltaTro.Windows.Controls.LayerControl();
			_layerControl.Dock = System.Windows.Forms.DockStyle.Fill;

			this.Controls.Add(_layerControl);
		}

		public TeltaTro.Windows.Controls.LayerControl LayerControl
		{
			get
			{
				return _layerControl;
			}
		}
	}
}
