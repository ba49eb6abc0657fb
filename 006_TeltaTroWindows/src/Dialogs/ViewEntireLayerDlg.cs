using System;
using System.Drawing;
using System.Windows.Forms;
using TeltaTro.Mapping;

namespace TeltaTro.Windows.Dialogs
{
	/// <summary>
	/// Picks one of a map's feature layers and sets the map's view to the whole of it.
	/// </summary>
	public class ViewEntireLayerDlg : StandardDialog
	{
		private readonly Map _map;
		private readonly System.Windows.Forms.ListBox _layers = new System.Windows.Forms.ListBox();

		public ViewEntireLayerDlg(Map map)
		{
			_map = map;
			Resources res = Resources.GetResources();
			Text = res.GetString("ViewEntireLayerDlg.Title");
			ClientSize = new Size(300, 260);
			_layers.Bounds = new System.Drawing.Rectangle(12, 12, 276, 200);
			MapLayerEnumerator layers = map.Layers.GetMapLayerEnumerator(MapLayerEnumeratorOptions.Recurse);
			while (layers.MoveNext())
				if (layers.Current is FeatureLayer)
					_layers.Items.Add(layers.Current);
			_layers.DisplayMember = "Alias";
			if (_layers.Items.Count > 0)
				_layers.SelectedIndex = 0;
			System.Windows.Forms.Button buttonOK = new System.Windows.Forms.Button();
			buttonOK.Text = res.GetString("Dialog.OK");
			buttonOK.Bounds = new System.Drawing.Rectangle(120, 224, 80, 24);
			buttonOK.Click += delegate { if (ViewSelectedLayer()) DialogResult = DialogResult.OK; };
			System.Windows.Forms.Button buttonCancel = new System.Windows.Forms.Button();
			buttonCancel.Text = res.GetString("Dialog.Cancel");
			buttonCancel.Bounds = new System.Drawing.Rectangle(208, 224, 80, 24);
			buttonCancel.DialogResult = DialogResult.Cancel;
			_layers.DoubleClick += delegate { buttonOK.PerformClick(); };
			Controls.AddRange(new Control[] { _layers, buttonOK, buttonCancel });
			AcceptButton = buttonOK;
			CancelButton = buttonCancel;
		}

		/// <summary>Sets the map's view to the chosen layer; a layer with nothing to view is reported.</summary>
		private bool ViewSelectedLayer()
		{
			FeatureLayer layer = _layers.SelectedItem as FeatureLayer;
			if (layer == null)
				return false;
			try
			{
				_map.SetView(layer);
				return true;
			}
			catch (InvalidOperationException)
			{
				MessageBox.Show(this, Resources.GetResources().GetString("ViewEntireLayerDlg.MessageBox1"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return false;
			}
		}
	}
}
