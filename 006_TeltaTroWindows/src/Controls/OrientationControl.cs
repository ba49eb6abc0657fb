using System;
using System.Drawing;
using System.Windows.Forms;
using Orientation = TeltaTro.Mapping.Thematics.Orientation;

namespace TeltaTro.Windows.Controls
{
	/// <summary>
	/// Nine push buttons in three rows that pick an orientation (top-left to bottom-right).
	/// </summary>
	public class OrientationControl : UserControl
	{
		// The buttons in row order, from top-left to bottom-right; Images follow the same order.
		private static readonly Orientation[] Order =
		{
			Orientation.TopLeft, Orientation.TopCenter, Orientation.TopRight,
			Orientation.CenterLeft, Orientation.CenterCenter, Orientation.CenterRight,
			Orientation.BottomLeft, Orientation.BottomCenter, Orientation.BottomRight
		};

		private readonly System.Windows.Forms.RadioButton[] _buttons = new System.Windows.Forms.RadioButton[9];
		private ImageList _images;
		private bool _settingUp;

		/// <summary>Raised when the user picks another orientation.</summary>
		public event EventHandler OrientationChanged;

		public OrientationControl()
		{
			for (int i = 0; i < _buttons.Length; i++)
			{
				System.Windows.Forms.RadioButton button = new System.Windows.Forms.RadioButton();
				button.Appearance = Appearance.Button;
				button.Tag = Order[i];
				button.CheckedChanged += Button_CheckedChanged;
				_buttons[i] = button;
			}
			Controls.AddRange(_buttons);
			Size = new Size(84, 84);
		}

		protected override void OnLayout(LayoutEventArgs e)
		{
			int w = ClientSize.Width / 3, h = ClientSize.Height / 3;
			for (int i = 0; i < _buttons.Length; i++)
				_buttons[i].Bounds = new Rectangle((i % 3) * w, (i / 3) * h, w, h);
			base.OnLayout(e);
		}

		/// <summary>The images of the nine buttons, in row order.</summary>
		public ImageList Images
		{
			get { return _images; }
			set
			{
				_images = value;
				for (int i = 0; i < _buttons.Length; i++)
					_buttons[i].Image = value != null && i < value.Images.Count ? value.Images[i] : null;
			}
		}

		/// <summary>The orientation picked.</summary>
		public Orientation Orientation
		{
			get
			{
				foreach (System.Windows.Forms.RadioButton button in _buttons)
					if (button.Checked)
						return (Orientation)button.Tag;
				return Orientation.CenterCenter;
			}
		}

		/// <summary>Shows an orientation as picked, without raising OrientationChanged.</summary>
		public void Setup(Orientation orientation)
		{
			_settingUp = true;
			_buttons[Array.IndexOf(Order, orientation)].Checked = true;
			_settingUp = false;
		}

		private void Button_CheckedChanged(object sender, EventArgs e)
		{
			if (((System.Windows.Forms.RadioButton)sender).Checked && !_settingUp && OrientationChanged != null)
				OrientationChanged(this, EventArgs.Empty);
		}
	}
}
