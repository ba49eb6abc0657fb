/*
 * Keeps a combo box's text numeric by checking each text change in OnTextChanged. Each change is
 * either passed on or overwritten with a clamped bound, the last accepted text, or a negated copy
 * of that text. OldText carries the last non-blank text between calls so that a rejected edit can
 * be rolled back. The Value setter and AllowFractions both write through Text, so their results go
 * through the same checks.
 */
using System;
using System.Globalization;
using System.Windows.Forms;

namespace TeltaTro.Windows.Controls
{
	public class NumericComboBox : ComboBox
	{
		#region Constructor
		public NumericComboBox() : base()
		{

		}
		#endregion

		#region Properties
		
		public double MinimumValue
		{
			get {return _min; }
			set {_min = value; }
		}

		public double MaximumValue
		{
			get {return _max; }
			set {_max = value; }
		}

		public bool AllowBlank
		{
			get { return _allowBlank; }
			set { _allowBlank = value; }
		}

		public bool AllowFractions
		{
			get { return _allowFractions; }
			set 
			{
				_allowFractions = value;
				// if we've set allowfractions to false, and there's a value in the box, round it off
				if (!value && this.Text.Trim().Length > 0)
				{
					// N0 rounds to a whole number with the culture's group separators; for
					// example, text 12.6 gives 13, which replaces the text, while text already in
					// N0 form is left alone.
					string newValue = Value.ToString("N0");
					if (!newValue.Trim().Equals(this.Text.Trim()))
						this.Text = newValue;
				}

			}
		}
		#endregion

		#region Public Methodss

		public void PopulateWithRotationAngles()
		{
			this.Items.Clear();
			double[] arAngles = new double[15] {0.0, 45.0, 90.0, 135.0, 180.0, 225.0, 270.0, 315.0, -45.0, -90.0, -135.0, -180.0, -225.0, -270.0, -315.0};
			foreach (double dbAngle in arAngles)
				this.Items.Add(Convert.ToString(dbAngle));
		}
		#endregion

		#region Public Property
		public double Value
		{
			get 
			{
				// Non-numeric, empty or overflowing text reads as 0.0 instead of throwing.
				double retVal = 0.0;
				try
				{
					retVal = Convert.ToDouble(this.Text);
				}
				catch (System.FormatException)
				{}
				catch (System.OverflowException)
				{}
				
				return retVal;  
			}
			set
			{
				this.Text = Convert.ToString(value);
			}
		}

		#endregion

		#region Private Methods

		private string GetNegativeSign()
		{
			// Looks up the culture's negative sign once and caches it for later calls.
			if (_negSign.Length == 0)
			{
				CultureInfo culture = new CultureInfo(CultureInfo.CurrentCulture.Name, true);
				_negSign = culture.NumberFormat.NegativeSign.Trim();
			}
			return _negSign;
		}
		#endregion

		protected override void OnTextChanged(EventArgs e)
		{
			// This code implements the feature of user entering '-' first - I substitute a valid number.
			// Some contiguity concept validations between min and max notwithstanding

			bool bChanged = false;
			string sStartText = String.Empty;
			int iSelectStart = 0;
			int iSelectLength = 0;
			// process '-' only if the minimum is negative
			if ((this._min < 0) && (this.Text.Trim() == GetNegativeSign()) && OldText.Length != 0)
			{
				double dblValue = _min;
				double dblValue2 = _min;
				double dblMin = _min;
				try
				{
					dblValue = Convert.ToDouble(OldText);
				}
				catch (System.FormatException)
				{}

				double dblAbsMin = Math.Abs(dblValue);
				string sAbsMin = Convert.ToString(dblAbsMin).Trim();
				dblMin = dblAbsMin * -1.0;						
			
				// A zero old value is built as the minus sign from formatting -3 with its digit
				// swapped for 0, giving for example "-0" with the 0 selected.
				if (dblAbsMin == 0)
				{
					sStartText = Convert.ToString(-3);
					int iZeroIndex = sStartText.IndexOf("3");
					sStartText = sStartText.Remove(iZeroIndex,1);
					sStartText = sStartText.Insert(iZeroIndex,"0");
				}
				else 
					sStartText = Convert.ToString(dblMin);

				bChanged = true;

				// Selects the digits after the sign so the next keystroke replaces them. Example:
				// OldText "12", user types "-": sStartText "-12", start 1, length (1 + 2) - 1 = 2,
				// selecting "12".
				iSelectStart = sStartText.IndexOf(sAbsMin);
				iSelectLength = (iSelectStart + OldText.Length) -1;
			}
			else if ( !( _allowBlank && this.Text.Trim().Length == 0))
			{
				try
				{
					double dblNum = Convert.ToDouble(this.Text);
					// Out-of-range numbers snap to the crossed bound; with the default -999..999,
					// typing 1000 becomes 999.
					if (dblNum < _min)
					{
						sStartText = Convert.ToString(_min);
						bChanged = true;
					} 
					else if (dblNum > _max)
					{
						sStartText = Convert.ToString(_max);
						bChanged = true;
					}
					else if (!_allowFractions && !dblNum.ToString("N0").Trim().Equals(this.Text.Trim()))
					{
						sStartText = OldText;
						bChanged = true;
					}
				}
				catch(System.FormatException)
				{
					// Unparsable text, including blank text when blanks aren't allowed, reverts to
					// the last non-blank text.
					sStartText = OldText;
					bChanged = true;
				}
				catch(System.OverflowException)
				{
					sStartText = OldText;
					bChanged = true;
				}
			} 
			else if (this.Text.Trim().Length == 0)
			{
				sStartText = "";
				bChanged = false;
			}

			// Assigning Text normally re-runs OnTextChanged on the replacement, so
			// base.OnTextChanged and TextChanged handlers see only text that passes.
			if (bChanged)
			{
				this.Text = sStartText;
				if (sStartText.Length > 0)
					Select(iSelectStart, (iSelectLength > 0 ? iSelectLength : sStartText.Length));
			}
			else
				base.OnTextChanged (e);
			
			// save the old text for next time
			string tmpText = this.Text.Trim();
			// Blank text never overwrites OldText, so after clearing the box a typed minus sign
			// still negates the earlier number.
			if (tmpText.Length > 0 )
				OldText = this.Text;
		}

		#region Member Variables
		private bool _allowBlank;
		private string OldText = String.Empty;
		private string _negSign = String.Empty;
		private double	_min = -999;
		private double _max = 999;
		private bool _allowFractions = true;
		#endregion
	}
}
