/*
 * Limits a text box to the localized True and False strings from the application's resources. A
 * typed '0' or first letter of False gives False, and a '1' or first letter of True gives True,
 * with the whole word selected so the next key replaces it; any other character is rejected.
 * Whole-text checks map other text onto one of the two words, defaulting to True, with the caret
 * at the end.
 */
using System;
using TeltaTro.Browser;
using TeltaTro.Data;
using System.Data;

namespace TeltaTro.Windows.Controls
{
	public class LogicalValidator : ITextValidator

	{
		/// <summary>
		/// Letters are compared case-insensitively. False is tested first, so a letter that begins
		/// both words gives False here.
		/// </summary>
		public bool ValidateCharOnInsert(char insertChar, int insertPosition, string currentValue, 
            out string newValue, out int newSelectionStart, out int newSelectionLength)
		{
			// Accept '0' or the first letter of 'False' for 'False',
			//        '1' or the first letter of 'True' for 'True'.

			if( insertChar == '0' || TeltaTro.Browser.Windows.Application.ResourceManager.Resources.GetString("False").ToUpper().IndexOf(insertChar.ToString().ToUpper()) == 0 )
			{
				newValue = TeltaTro.Browser.Windows.Application.ResourceManager.Resources.GetString("False");
				newSelectionStart = 0;
				newSelectionLength = newValue.Length;
				return true;
			}

			if( insertChar == '1' || TeltaTro.Browser.Windows.Application.ResourceManager.Resources.GetString("True").ToUpper().IndexOf(insertChar.ToString().ToUpper()) == 0 )
			{
				newValue = TeltaTro.Browser.Windows.Application.ResourceManager.Resources.GetString("True");
				newSelectionStart = 0;
				newSelectionLength = newValue.Length;
				return true;
			}

			// reject other characters
			newValue = null;
			newSelectionStart = 0;
			newSelectionLength = 0;
			return false;
		}

		/// <summary>
		/// Returns true to keep the text as it is, or false with a replacement value.
		/// </summary>
		public bool ValidateText(string currentValue, int selectionStart, int selectionLength, 
            out string newValue, out int newSelectionStart, out int newSelectionLength)
		{
			// Accept 'True' or 'False'

			if( currentValue != TeltaTro.Browser.Windows.Application.ResourceManager.Resources.GetString("True") && currentValue != TeltaTro.Browser.Windows.Application.ResourceManager.Resources.GetString("False") )
			{
				// Empty text is tested first, so Substring(0, 1) below always has a character to
				// read. Here True is tested before False, and text matching neither becomes True.
				if( currentValue == "" )
					newValue = TeltaTro.Browser.Windows.Application.ResourceManager.Resources.GetString("True");

				else if( currentValue == "0" )
					newValue = TeltaTro.Browser.Windows.Application.ResourceManager.Resources.GetString("False");

				else if( currentValue == "1" )
					newValue = TeltaTro.Browser.Windows.Application.ResourceManager.Resources.GetString("True");

				else if( TeltaTro.Browser.Windows.Application.ResourceManager.Resources.GetString("True").ToUpper().StartsWith(currentValue.Substring(0,1).ToUpper()) )
					newValue = TeltaTro.Browser.Windows.Application.ResourceManager.Resources.GetString("True");

				else if( TeltaTro.Browser.Windows.Application.ResourceManager.Resources.GetString("False").ToUpper().StartsWith(currentValue.Substring(0,1).ToUpper()) )
					newValue = TeltaTro.Browser.Windows.Application.ResourceManager.Resources.GetString("False");

				else
					newValue = TeltaTro.Browser.Windows.Application.ResourceManager.Resources.GetString("True");
				
				// Puts the caret after the replacement with nothing selected; for "0", the caret
				// ends up after the False string.
				newSelectionStart = newValue.Length;
				newSelectionLength = 0;
				return false;
			}

			// initialize return vars
			newValue = null;
			newSelectionStart = 0;
			newSelectionLength = 0;
			return true;
		}
	}
}
