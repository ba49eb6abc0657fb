namespace TeltaTro.Windows.Controls
{
	/// <summary>
	/// Accepts any input unchanged. The null newValue means the control keeps the text as typed.
	/// </summary>
	public class StringValidator : ITextValidator
	{
		public bool ValidateCharOnInsert(char insertChar, int insertPosition, string currentValue, 
            out string newValue, out int newSelectionStart, out int newSelectionLength)
		{
			// Initialize return vars
			newValue = null;
			newSelectionStart = 0;
			newSelectionLength = 0;

			// always accept a character and don't change the text in the control
			return true;
		}

		public bool ValidateText(string currentValue, int selectionStart, int selectionLength, 
            out string newValue, out int newSelectionStart, out int newSelectionLength)
		{
			// Initialize return vars
			newValue = null;
			newSelectionStart = 0;
			newSelectionLength = 0;

			// always accept new text and don't change the text in the control
			return true;
		}
	}
}
