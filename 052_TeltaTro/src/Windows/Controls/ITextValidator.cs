namespace TeltaTro.Windows.Controls
{
  /// <summary>
  /// Interface for validators that validate specific characters or strings.
  /// </summary>
  public interface ITextValidator
  {
    /// <summary>
    /// Validates specific characters or strings
    /// </summary>
    bool ValidateCharOnInsert(char insertChar, int insertPosition, 
      string currentValue, out string newValue, out int newSelectionStart,
      out int newSelectionLength);

    /// <summary>
    /// Checks a whole text value against the current selection range and returns the adjusted text
    /// and selection through the out parameters; the result reports whether the text is accepted.
    /// </summary>
    bool ValidateText(string currentValue, int selectionStart, 
      int selectionLength, out string newValue, out int newSelectionStart,
      out int newSelectionLength);
  }
}
