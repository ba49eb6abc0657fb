/*
 * Displays ten raised to the integer part of Value, read-only and not typable. The buttons step
 * that exponent by one, staying inside Minimum and Maximum.
 */
using System;
using System.Windows.Forms;

namespace TeltaTro.Windows.Controls
{
	public class PowersOfTenNumericUpDown : NumericUpDown
	{
		public PowersOfTenNumericUpDown()
		{
			this.ReadOnly = true;
			this.UserEdit = false;
		}

		protected override void UpdateEditText()
		{			
			int val = (int)this.Value;
			double tenPower = Math.Pow(10, val);
			// Value -2 uses N2 and shows 0.01; Value 3 uses N0 and shows 1000 with group
			// separators.
			string sf = "N" + (val < 0 ? Math.Abs(val).ToString() : "0");
			this.Text = tenPower.ToString(sf);
		}

		public override void UpButton()
		{
			if (this.Value + 1 > this.Maximum)
				this.Value = this.Maximum;
			else
				this.Value += 1;

			UpdateEditText();
		}

		public override void DownButton()
		{
			if (this.Value - 1 < this.Minimum)
				this.Value = this.Minimum;
			else
				this.Value -= 1;

			UpdateEditText();
		}

		protected override void ValidateEditText()
		{
			// Do nothing
		}
	}
}
