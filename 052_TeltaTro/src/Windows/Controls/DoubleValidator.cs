/*
 * Filters numeric text typed into a control, in two layers on top of the integer rules: one adds a
 * single culture decimal separator, the other caps how many digits may follow it. Each layer works
 * per keystroke, deciding whether a char may go in and possibly rewriting the text and caret, and
 * also by whole-text cleanup that rebuilds the text from its valid parts. Every method first calls
 * its base and then adjusts that result. Separator and sign rules are read from CurrentUICulture
 * on each call.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Globalization;

namespace TeltaTro.Windows.Controls
{
    /// <summary>
    /// Adds one decimal separator to integer input; digit and sign handling come unchanged from
    /// IntegerValidator.
    /// </summary>
    public class DoubleValidator : IntegerValidator
    {

        #region Private / Protected Methods

        /// <summary>
        /// Accepts the separator only while the text has none and splices the full separator in at
        /// insertPosition. Example with '.': "12" and an insert at 1 gives "1.2" with the caret at
        /// 2; an insert at 2 gives "12." with the caret at the end, so a "0" is appended and
        /// selected, giving "12.0". On refusal the outs are null and zero and the result is false.
        /// </summary>
        protected bool ValidateDecimalSeparator(char insertChar, int insertPosition,
            string currentValue, out string newValue, out int newSelectionStart, out int newSelectionLength)
        {
            string _decimalSeparator = CultureInfo.CurrentUICulture.NumberFormat.NumberDecimalSeparator;
            // StartsWith lets a multi-char separator be triggered by typing its first char; the
            // IndexOf check keeps the text to one separator.
            if (_decimalSeparator.StartsWith(insertChar.ToString()) &&
                    currentValue.IndexOf(_decimalSeparator) == -1)
            {
                newValue = String.Format("{0}{1}{2}", 
                    currentValue.Substring(0, insertPosition), _decimalSeparator, currentValue.Substring(insertPosition));

                // Put cursor after newly inserted decimal separator
                newSelectionStart = (insertPosition + _decimalSeparator.Length);
                if (newSelectionStart == newValue.Length)
                {
                    newValue += "0";
                    newSelectionLength = 1;
                }
                else
                {
                    newSelectionLength = 0;
                }
                return true;
            }

            newValue = null;
            newSelectionStart = 0;
            newSelectionLength = 0;
            return false;
        }

        #endregion Private / Protected Methods

        #region ITextValidator Members

        /// <summary>
        /// A char is tried as a separator only after the integer rules reject it, so an accepted
        /// digit comes back true with a null newValue.
        /// </summary>
        public override bool ValidateCharOnInsert(char insertChar, int insertPosition, string currentValue, 
            out string newValue, out int newSelectionStart, out int newSelectionLength)
        {
            if (base.ValidateCharOnInsert(insertChar, insertPosition, currentValue, 
                out newValue, out newSelectionStart, out newSelectionLength))
            {
                return true;
            }
            return ValidateDecimalSeparator(insertChar, insertPosition, currentValue, 
                out newValue, out newSelectionStart, out newSelectionLength);
        }


        /// <summary>
        /// Keeps digit runs plus the first separator and drops every other char, including a second
        /// separator and any sign or parenthesis, so "1.2.3" becomes "1.23". Returns false with the
        /// cleaned text and shifted selection when anything changed, and true with null and zero
        /// outs when the text was already valid.
        /// </summary>
        public override bool ValidateText(string currentValue, int selectionStart, int selectionLength,
                                 out string newValue, out int newSelectionStart, out int newSelectionLength)
        {
            string _decimalSeparator = CultureInfo.CurrentUICulture.NumberFormat.NumberDecimalSeparator;

            newSelectionStart = selectionStart;
            newSelectionLength = selectionLength;

            StringBuilder validValue = new StringBuilder(currentValue.Length);
            bool decimalsFound = false;

            string value = currentValue;

            while (value.Length > 0)
            {
                int valuesLength = value.Length;
                int i = 0;
                for (; i < valuesLength && Char.IsDigit(value, i); i++) ;
                if (i > 0)
                {
                    // Digits found: copy them
                    validValue.Append(value, 0, i);
                    value = value.Remove(0, i);
                }
                else
                if (value.StartsWith(_decimalSeparator) && !decimalsFound)
                {
                    // Decimal separator found: copy it
                    validValue.Append(_decimalSeparator);
                    value = value.Remove(0, _decimalSeparator.Length);
                    decimalsFound = true;
                }
                else
                {
                    // Remove invalid char
                    value = value.Remove(0, 1);
                    // and adjust selection if needed
                    if (newSelectionStart > validValue.Length) newSelectionStart--;
                    // The caret on the line above moves back one when it lies past the text kept
                    // so far, and a selection reaching past that point loses one char; example:
                    // "a12" with the caret at 3 drops 'a' while nothing is kept, so the caret
                    // becomes 2, still after "12".
                    if (newSelectionLength > 0 && newSelectionStart + newSelectionLength > validValue.Length) newSelectionLength--;
                }
            }

            // Must run after the scan, which dropped sign chars; the sign is looked for in
            // currentValue, not in the cleaned text.
            CopyNegativeSign(currentValue, validValue);

            newValue = validValue.ToString();

            if (currentValue != newValue)
            {
                return false;
            }
            else
            {
                newValue = null;
                newSelectionStart = 0;
                newSelectionLength = 0;
                return true; // currentValue unchanged
            }
        }

        #endregion
    }


    /// <summary>
    /// Limits digits after the separator to a fixed count; a count of 0 forbids the separator.
    /// </summary>
    public class DecimalValidator : DoubleValidator
    {
        private int _decimals;

        public DecimalValidator(int decimals)
        {
            _decimals = decimals;
        }


        /// <summary>
        /// Applies precision only to chars the double rules accept, checking currentValue when the
        /// base made no change. A digit typed inside an already full decimal part overwrites the
        /// digit at the caret: with 2 decimals, '5' into "1.23" at 2 gives "1.53" with the caret at
        /// 3, while '5' at 4, the end, is refused.
        /// </summary>
        public override bool ValidateCharOnInsert(char insertChar, int insertPosition, string currentValue, 
            out string newValue, out int newSelectionStart, out int newSelectionLength)
        {
            if (base.ValidateCharOnInsert(insertChar, insertPosition, currentValue, 
                out newValue, out newSelectionStart, out newSelectionLength))
            {
                string _decimalSeparator = CultureInfo.CurrentUICulture.NumberFormat.NumberDecimalSeparator;

                // With no decimals allowed, any char of the separator is refused even though the
                // base accepted it.
                if (_decimals == 0 && _decimalSeparator.IndexOf(insertChar) > -1)
                {
                    return false;
                }

                string value = newValue == null ? currentValue : newValue;
                int decimalsStart, decimalsEnd;
                if (GetDecimalRange(value, out decimalsStart, out decimalsEnd))
                {

                    // A new separator can turn existing digits into too long a decimal part, so
                    // the excess is cut: with 2 decimals, "12345" plus '.' at 1 gives "1.2345",
                    // range 2 to 6, and removing 2 chars at 4 leaves "1.23".
                    if (_decimalSeparator.IndexOf(insertChar) > -1)
                    {
                        // Decimal separator: remove any oveflowing decimals
                        if (decimalsEnd - decimalsStart > _decimals)
                        {
                            newValue =
                                value.Remove(decimalsStart + _decimals, decimalsEnd - decimalsStart - _decimals);
                        }
                    }
                    else if (Char.IsDigit(insertChar) &&
                              insertPosition >= decimalsStart && insertPosition <= decimalsEnd &&
                              decimalsEnd - decimalsStart >= _decimals)
                    {
                        if (insertPosition == decimalsEnd)
                        {
                            return false;
                        }
                        else
                        {
                            newValue = value.Remove(insertPosition, 1);
                            newValue = newValue.Insert(insertPosition, insertChar.ToString());
                            newSelectionStart = insertPosition + 1;
                        }
                    }
                }

                return true;
            }
            return false;
        }

        #region Private / Protected Methods


        /// <summary>
        /// Start is just past the first separator; end is the text length minus a trailing ")" or a
        /// trailing sign for patterns that put the sign after the number. Returns false with both
        /// at 0 when there is no separator; a pattern matching no case leaves end at 0.
        /// </summary>
        private bool GetDecimalRange(string value, out int start, out int end)
        {
            start = 0;
            end = 0;

            string _decimalSeparator = CultureInfo.CurrentUICulture.NumberFormat.NumberDecimalSeparator;

            int decimalSeparatorPos = value.IndexOf(_decimalSeparator);
            if (decimalSeparatorPos > -1)
            {
                start = decimalSeparatorPos + _decimalSeparator.Length;

                string _negativeSign = CultureInfo.CurrentUICulture.NumberFormat.NegativeSign;

                // NegativeNumberFormat
                // - (n)
                // - -n
                // - - n
                // - n-
                // - n -

                switch (CultureInfo.CurrentUICulture.NumberFormat.NumberNegativePattern)
                {
                    case (int)MathNegPattern.Parantheses: // (n)
                        end = value.Length;
                        if (value.EndsWith(")")) end--;
                        break;

                    // The space-before form includes the space so the whole suffix is excluded,
                    // then falls through to the plain suffix case.
                    case (int)MathNegPattern.WhiteSpaceBefore: // n -
                        _negativeSign = String.Format(" {0}", _negativeSign);
                        goto case (int)MathNegPattern.SignAppended;

                    case (int)MathNegPattern.SignAppended: // n-
                        end = value.Length;
                        if (value.EndsWith(_negativeSign)) end -= _negativeSign.Length;
                        break;

                    case (int)MathNegPattern.PreceedSignAppended: // -n
                    case (int)MathNegPattern.WhiteSpaceAfter: // - n
                        end = value.Length;
                        break;
                }
                return true;
            }

            return false;
        }

        #endregion Private / Protected Methods

        #region ITextValidator Members


        /// <summary>
        /// Cleans with the double rules, then truncates the decimal part; with 2 decimals,
        /// "3.14159" keeps min(7, 1+1+2) = 4 chars, giving "3.14". Returns false when the final
        /// text differs from currentValue, whichever step changed it.
        /// </summary>
        public override bool ValidateText(string currentValue, int selectionStart, int selectionLength,
                                 out string newValue, out int newSelectionStart, out int newSelectionLength)
        {
            newSelectionStart = selectionStart;
            newSelectionLength = selectionLength;

            // Remove any invalid characters
            if (base.ValidateText(currentValue, selectionStart, selectionLength, 
                out newValue, out newSelectionStart, out newSelectionLength))
            {
                // A true base result means nothing was cleaned and newValue came back null, so the
                // original text goes on to the precision step.
                newValue = currentValue;
            }
            
            string _decimalSeparator = CultureInfo.CurrentUICulture.NumberFormat.NumberDecimalSeparator;

            StringBuilder validValue = new StringBuilder(newValue.Length);

            // Decimal precision control
            int decimalSeparatorPos = newValue.IndexOf(_decimalSeparator);
            if (decimalSeparatorPos > -1)
            {
                if (_decimals == 0)
                {
                    // Decimals are not to be used; remove decimal separator
                    validValue.Append(newValue, 0, decimalSeparatorPos);
                    // With 0 decimals the separator and the digits after it are dropped, and any
                    // trailing sign is kept, so "12.5" becomes "12".
                    int decimalsStart, decimalsEnd;
                    GetDecimalRange(newValue, out decimalsStart, out decimalsEnd);
                    if (decimalsEnd < newValue.Length)
                        validValue.Append(newValue, decimalsEnd, newValue.Length - decimalsEnd);
                }
                else
                {
                    // Allow only the specified number of digits after the separator
                    validValue.Append(newValue, 0, Math.Min(newValue.Length, decimalSeparatorPos + _decimalSeparator.Length + _decimals));
                }
            }
            else
            {
                // No decimal separator
                validValue.Append(newValue);
            }

            newValue = validValue.ToString();

            if (currentValue != newValue)
            {
                return false;
            }
            else
            {
                newValue = null;
                newSelectionStart = 0;
                newSelectionLength = 0;
                return true; // currentValue unchanged
            }
        }

        #endregion
    }
}
