/*
 * Handles the preferences dialog's events. Accept validates the dialog and copies control values
 * into prefsWriter. The date-windowing radio button, text box and two labels keep each other in
 * sync through chained Enabled and Text change events. Numeric checks report failure by throwing:
 * textBox_Validating shows the message and rethrows, and each caller catches the exception to
 * restore the text or to switch back to the first tab.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using TeltaTro.Engine;
using TeltaTro.L10N;
using TeltaTro.Mapping;
using TeltaTro.Styles;
using TeltaTro.Windows;
using TeltaTro.Windows.Controls;
using TeltaTro.Windows.Dialogs;

namespace TeltaTro.Windows.Dialogs
{
	/// <summary>
	/// PreferencesDlg is a dialog for setting TeltaTro Professional Preferences.
	/// </summary>
	public partial class PreferencesDlg : StandardDialog
	{
		#region Event Delegates

		#region Buttons
		
		/// <summary>
		/// Nothing is stored and DialogResult is left as it was unless ValidateDialog returns true.
		/// Int32.Parse throws if the undo-count text is not a whole number.
		/// </summary>
		private void buttonAccept_Click(System.Object sender, System.EventArgs e) 
		{
			if (ValidateDialog()) 
			{
				DialogResult = DialogResult.OK;

				prefsWriter.CopyTextToClipboard = checkBoxCopyTextToClipboard.Checked;
				prefsWriter.CopyBitmapToClipboard = checkBoxCopyBitmapToClipboard.Checked;
				prefsWriter.CopyMetafileToClipboard = checkBoxCopyMetafileToClipboard.Checked;

				prefsWriter.HouseNumsBeforeStreet = 
					radioButtonHouseNumbersBeforeStreetName.Checked;

				prefsWriter.PaperAndLayoutUnits = comboBoxPaperAndLayoutUnits.Text;
				prefsWriter.NumUndoObjects = Int32.Parse(numericTextBoxNumberOfUndoObjects.Text);

				prefsWriter.DisplayPreVer4TrueType = checkBoxDisplayUsingTrueTypeFont.Checked;


				prefsWriter.DateWindowingOff = radioButtonTurnDateWindowingOff.Checked; 
				// An empty date-window box leaves the stored value untouched. The box is cleared
				// whenever windowing is switched off.
				if(numericTextBoxSetDateWindowTo.Text.Length > 0)
					prefsWriter.DateWindowingValue = Int32.Parse(numericTextBoxSetDateWindowTo.Text);
			}
		}		
		
		private void buttonCancel_Click(System.Object sender, System.EventArgs e) 
		{
			DialogResult = DialogResult.Cancel;
		}
		
		private void PreferencesDlg_Load(System.Object sender, System.EventArgs e)
		{
		}

		#endregion Buttons
		#endregion Event Delegates


		#region Region Controls

		
		/// <summary>
		/// Toggling Enabled raises the text box's EnabledChanged handler, which reloads the stored
		/// value or clears the text.
		/// </summary>
		private void radioButtonSetDateWindowTo_CheckedChanged(object sender, System.EventArgs e)
		{
			if(radioButtonSetDateWindowTo.Checked)
				numericTextBoxSetDateWindowTo.Enabled = true;
			else
				numericTextBoxSetDateWindowTo.Enabled = false;
		}

		/// <summary>
		/// The "XX99" label always shows the entered value, and the "00XX" label is hidden when
		/// that value is 0. For example, typing 25 runs validation, shows the labels and sets their
		/// texts from 25 through updateYearsEnteredAsLabels.
		/// </summary>
		private void numericTextBoxSetDateWindowTo_TextChanged(object sender, System.EventArgs e)
		{
			if(radioButtonSetDateWindowTo.Checked == true && numericTextBoxSetDateWindowTo.Text.Length > 0)
			{
				try
				{
					textBox_Validating(
						sender,
						new System.ComponentModel.CancelEventArgs());

					int newVal = System.Convert.ToInt32(numericTextBoxSetDateWindowTo.Text);

					labelYearsEnteredAsXX99.Enabled = true;

					if(newVal == 0)
						this.labelYearsEnteredAs00XX.Visible = false;
					else
					{
						this.labelYearsEnteredAs00XX.Visible = true;
						this.labelYearsEnteredAs00XX.Enabled = true;
					}

					updateYearsEnteredAsLabels(prefsReader.DateWindowingValue, newVal);
				}
				catch(Exception exc)
				{
					// ValidateNumericFields throws FormatException for text that is not numeric,
					// so the box is reset to the stored value. A range error is a plain Exception
					// and keeps the first two characters, so "150" becomes "15". Setting Text
					// raises this handler again, and the shortened value is validated again.
					if(exc is FormatException)
						numericTextBoxSetDateWindowTo.Text = prefsReader.DateWindowingValue.ToString();
					else
						numericTextBoxSetDateWindowTo.Text = numericTextBoxSetDateWindowTo.Text.Substring(0,2);

					numericTextBoxSetDateWindowTo.SelectAll();
				}

			}
			else if(radioButtonSetDateWindowTo.Checked == false)
			{
				this.labelYearsEnteredAs00XX.Visible = true;
				this.labelYearsEnteredAs00XX.Enabled = false;
				this.labelYearsEnteredAsXX99.Enabled = false;
			}
		}

		/// <summary>
		/// Clearing the box raises TextChanged. With the radio button unchecked, that handler greys
		/// out both year labels.
		/// </summary>
		private void numericTextBoxSetDateWindowTo_EnabledChanged(object sender, System.EventArgs e)
		{
			if(radioButtonSetDateWindowTo.Checked == true)
				numericTextBoxSetDateWindowTo.Text = prefsReader.DateWindowingValue.ToString();
			else
				numericTextBoxSetDateWindowTo.Clear();
		}

		/// <summary>
		/// The start of the window is the stored value minus one, padded with a leading zero when
		/// the stored value is below 10. A stored 5 gives "04" and a stored 50 gives "49".
		/// </summary>
		private void labelYearsEnteredAs00XX_EnabledChanged(object sender, System.EventArgs e)
		{
			System.Resources.ResourceManager res_man;
			res_man = new System.Resources.ResourceManager(typeof(PreferencesDlg));
			
			if(radioButtonSetDateWindowTo.Checked == true)
			{
				string textStart = (prefsReader.DateWindowingValue - 1).ToString();

				if(prefsReader.DateWindowingValue < 10)
					textStart = "0" + textStart;

				labelYearsEnteredAs00XX.Text = 
					String.Format(res_man.GetString("labelYearsEnteredAs00XX.Text"), textStart);
			}
			else
				labelYearsEnteredAs00XX.Text = 
					String.Format(res_man.GetString("labelYearsEnteredAs00XX.Text"), "XX");
		}

		/// <summary>
		/// Shows the stored value itself, zero-padded below 10, so 5 gives "05".
		/// </summary>
		private void labelYearsEnteredAsXX99_EnabledChanged(object sender, System.EventArgs e)
		{
			System.Resources.ResourceManager res_man;
			res_man = new System.Resources.ResourceManager(typeof(PreferencesDlg));
			
			if(radioButtonSetDateWindowTo.Checked == true)
			{
				string textEnd = prefsReader.DateWindowingValue.ToString();

				if(prefsReader.DateWindowingValue < 10)
					textEnd = "0" + textEnd;

				labelYearsEnteredAsXX99.Text = 
					String.Format(res_man.GetString("labelYearsEnteredAsXX99.Text"), textEnd);
			}
			else
				labelYearsEnteredAsXX99.Text = 
					String.Format(res_man.GetString("labelYearsEnteredAsXX99.Text"), "XX");
		}

		/// <summary>
		/// Only newDate reaches the label texts. For example, 25 gives an end of "25" and a start
		/// of "24", and 7 gives "07" and "06".
		/// </summary>
		private void updateYearsEnteredAsLabels(int oldDate, int newDate)
		{
			System.Resources.ResourceManager res_man;
			res_man = new System.Resources.ResourceManager(typeof(PreferencesDlg));

			string oldEndDate = oldDate.ToString();
			string newEndDate = newDate.ToString();

			if(oldDate < 10)
				oldEndDate = "0" + oldEndDate;
			if(newDate < 10)
				newEndDate = "0" + newEndDate;

			labelYearsEnteredAsXX99.Text = 
				String.Format(res_man.GetString("labelYearsEnteredAsXX99.Text"), newEndDate);
		

			string oldStartDate = oldEndDate;
			string newStartDate = newEndDate;

			// The start is one less than the end. For zero, the padded end string is reused as the
			// start.
			if(oldDate > 0)
				oldStartDate = (oldDate - 1).ToString();
			if(newDate > 0)
				newStartDate = (newDate - 1).ToString();

			if(oldDate < 10)
				oldStartDate = "0" + oldStartDate;
			if(newDate < 10)
				newStartDate = "0" + newStartDate;

			labelYearsEnteredAs00XX.Text = 
				String.Format(res_man.GetString("labelYearsEnteredAs00XX.Text"), newStartDate);
		}

		#endregion Window Controls


		#region Validation Functions



		/// <summary>
		/// Empty text throws "field required" with the control's Tag. A negative value when
		/// negatives are not allowed, or a value outside MinValue..MaxValue, throws a plain
		/// Exception with the range message. Non-numeric text is rethrown as FormatException with
		/// that same message. An OverflowException from Int32.Parse is not caught here.
		/// </summary>
		private void ValidateNumericFields(object sender)
		{
			TeltaTro.Windows.Controls.NumericTextBox source = (TeltaTro.Windows.Controls.NumericTextBox)sender;

			String t = source.Text;

			if(t.Length == 0)
			{
				// XX cannot be empty.
				throw new Exception(string.Format(Resources.GetString("Dialog.FieldRequired"), source.Tag));
			}

			// Check bounds
			try
			{
				int n = Int32.Parse(t);
				
				if(!source.AllowNegative && n < 0)
				{
					// Allowing only postive integers
					throw new Exception(
						string.Format(Resources.GetString("PreferencesDlg.MessageBox1"),
						source.MinValue,
						source.MaxValue)
						);
				}
				else if(n < source.MinValue || n > source.MaxValue)
				{
					// Number is not within proper bounds
					throw new Exception(
						string.Format(Resources.GetString("PreferencesDlg.MessageBox1"),
						source.MinValue,
						source.MaxValue
						));
				}			
			}
			catch(FormatException fe)
			{
				fe.ToString(); // this line only here to prevent unused variable fe error;
				// Number is not numeric
				throw new FormatException(
					string.Format(Resources.GetString("PreferencesDlg.MessageBox1"),
					source.MinValue,
					source.MaxValue));
			}
		}

		/// <summary>
		/// On failure the box is focused, its text selected, it is marked invalid and the message
		/// is shown. The exception is then rethrown, so every caller must catch it.
		/// </summary>
		private void textBox_Validating(object sender, 
			System.ComponentModel.CancelEventArgs e)
		{
			try
			{
				ValidateNumericFields(sender);
			}
			catch (Exception exc)
			{
				TeltaTro.Windows.Controls.NumericTextBox source = 
					(TeltaTro.Windows.Controls.NumericTextBox)sender;
				source.Focus();
				source.SelectAll();
				source.IsValid = false;
				// all exceptions will have a message
				source.ErrorMsg = exc.Message;

				// Show error message
				TeltaTro.Windows.MessageBox.Show(
					source.ErrorMsg,
					MessageBoxButtons.OK,
					MessageBoxIcon.Warning);

				
				throw exc;
			}	
		}

		/// <summary>
		/// Supplies the error tooltip as the allowed range of the undo-count box.
		/// </summary>
		private void numericTextBoxNumberOfUndoObjects_ControlError(object sender, 
			TeltaTro.Windows.Controls.ControlErrorEventArgs e)
		{
			// Show the valid range for the ToolTip
			TeltaTro.Windows.Controls.NumericTextBox source = 
				(TeltaTro.Windows.Controls.NumericTextBox)sender;
			e.ErrorText = string.Format(Resources.GetString("PreferencesDlg.MessageBox1"),
				source.MinValue,
				source.MaxValue);
		}


				
		#region TabPage Validation Helpers

		/// <summary>
		/// Leaving the first tab validates the undo count. On failure the dialog returns to tab 0
		/// with the box focused. Setting index 0 raises this handler again, but the check is
		/// skipped for index 0.
		/// </summary>
		private void tabControlPreferences_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(tabControlPreferences.SelectedIndex != 0)
			{
				try
				{
					textBox_Validating(numericTextBoxNumberOfUndoObjects,
						new System.ComponentModel.CancelEventArgs());
				}		
				catch
				{
					tabControlPreferences.SelectedIndex = 0;
					numericTextBoxNumberOfUndoObjects.Focus();
					numericTextBoxNumberOfUndoObjects.SelectAll();
				}
			}
		}


		#endregion TabPage Validation Helpers

		#endregion Validation Functions
	}
}
