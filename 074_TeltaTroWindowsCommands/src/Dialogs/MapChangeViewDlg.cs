using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using TeltaTro.Geometry;
using TeltaTro.Mapping;
using Rectangle = System.Drawing.Rectangle;

namespace TeltaTro.Windows.Dialogs
{
	/// <summary>
	/// The dialog of Map > Change View: shows the map's center and zoom, and on OK sets the ones entered.
	/// </summary>
	public class MapChangeViewDlg : StandardDialog
	{
		private readonly Map _map;
		private readonly System.Windows.Forms.TextBox _centerX = new System.Windows.Forms.TextBox();
		private readonly System.Windows.Forms.TextBox _centerY = new System.Windows.Forms.TextBox();
		private readonly System.Windows.Forms.TextBox _zoom = new System.Windows.Forms.TextBox();
		private readonly System.Windows.Forms.ComboBox _zoomUnit = new System.Windows.Forms.ComboBox();

		public MapChangeViewDlg(Map map)
		{
			if (map == null)
				throw new ArgumentNullException("map");
			_map = map;
			Text = "Change View";
			ClientSize = new Size(300, 150);
			AddRow("Center X:", _centerX, 12);
			AddRow("Center Y:", _centerY, 42);
			AddRow("Zoom:", _zoom, 72);
			_zoom.Width = 100;
			_zoomUnit.DropDownStyle = ComboBoxStyle.DropDownList;
			_zoomUnit.Bounds = new Rectangle(208, 72, 80, 21);
			_zoomUnit.Items.AddRange(Enum.GetNames(typeof(DistanceUnit)));
			System.Windows.Forms.Button ok = new System.Windows.Forms.Button();
			ok.Text = "OK";
			ok.Bounds = new Rectangle(120, 114, 80, 24);
			ok.Click += new EventHandler(OK_Click);
			System.Windows.Forms.Button cancel = new System.Windows.Forms.Button();
			cancel.Text = "Cancel";
			cancel.Bounds = new Rectangle(208, 114, 80, 24);
			cancel.DialogResult = DialogResult.Cancel;
			Controls.AddRange(new Control[] { _zoomUnit, ok, cancel });
			AcceptButton = ok;
			CancelButton = cancel;

			DPoint center = map.Center;
			Distance zoom = map.Zoom;
			_centerX.Text = center.x.ToString(CultureInfo.CurrentCulture);
			_centerY.Text = center.y.ToString(CultureInfo.CurrentCulture);
			_zoom.Text = zoom.Value.ToString(CultureInfo.CurrentCulture);
			_zoomUnit.SelectedItem = zoom.Unit.ToString();
		}

		private void AddRow(string label, Control box, int top)
		{
			System.Windows.Forms.Label l = new System.Windows.Forms.Label();
			l.Text = label;
			l.Bounds = new Rectangle(12, top + 3, 90, 18);
			box.Bounds = new Rectangle(104, top, 184, 21);
			Controls.Add(l);
			Controls.Add(box);
		}

		private void OK_Click(object sender, EventArgs e)
		{
			double x, y, zoom;
			// A field that is not a number (or a zoom that is not positive) keeps the dialog open on that field.
			if (!Parse(_centerX, out x) || !Parse(_centerY, out y) || !Parse(_zoom, out zoom) || zoom <= 0)
				return;
			_map.Center = new DPoint(x, y);
			_map.Zoom = new Distance(zoom, (DistanceUnit)Enum.Parse(typeof(DistanceUnit), (string)_zoomUnit.SelectedItem));
			DialogResult = DialogResult.OK;
		}

		private static bool Parse(System.Windows.Forms.TextBox box, out double value)
		{
			if (double.TryParse(box.Text, NumberStyles.Float, CultureInfo.CurrentCulture, out value))
				return true;
			box.Focus();
			box.SelectAll();
			return false;
		}
	}
}
