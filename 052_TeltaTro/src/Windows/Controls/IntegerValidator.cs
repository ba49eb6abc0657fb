/*
 * Accepts only whole-number text with a negative sign placed where the current UI culture's
 * negative pattern puts it. Per keystroke, digits pass as they are and any other char is accepted
 * only as a sign at its pattern position, which may rewrite the text and caret. Whole-text cleanup
 * keeps digit runs, drops everything else, then restores the sign found in the original text. The
 * protected sign helpers are shared with the derived double and decimal validators.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Globalization;

namespace TeltaTro.Windows.Controls
{
    /// <summary>
    /// Base of the numeric validators; both interface methods are virtual so derived rules can run
    /// after these.
    /// </summary>
    public class IntegerValidator : ITextValidator
    {
        #region Private / Protected Methods

        /// <summary>
        /// For parentheses, '(' at position 0 or ')' at the end wraps the text, adding the other
        /// bracket if absent: "12" becomes "(12)" with the caret at 1 or 4. Prefix patterns insert
        /// the sign at 0 and suffix patterns append it, each only when no sign exists yet. Anything
        /// else returns false with null and 0.
        /// </summary>
        protected bool ValidateNegativeSign(char insertChar, int insertPosition,
            string currentValue, out string newValue, out int newSelectionStart)
        {
            // NegativeNumberFormat
            // - (n)
            // - -n
            // - - n
            // - n-
            // - n -
            string _negativeSign = CultureInfo.CurrentUICulture.NumberFormat.NegativeSign;
            // Starts as the bare sign and gains a space in the space forms, while the duplicate
            // check still looks for the bare sign.
            string _negativeSignWithWhiteSpace = _negativeSign;
            switch (CultureInfo.CurrentUICulture.NumberFormat.NumberNegativePattern)
            {
                case (int)MathNegPattern.Parantheses:
                    if (insertChar == '(' && 
                        insertPosition == 0 && 
                        !currentValue.StartsWith("("))
                    {
                        newValue = String.Format("({0}{1}", 
                            currentValue, currentValue.EndsWith(")") ? "" : ")");
                        newSelectionStart = 1;
                        return true;
                    }
                    if (insertChar == ')' && 
                        insertPosition == currentValue.Length && 
                        !currentValue.EndsWith(")"))
                    {
                        newValue = String.Format("{1}{0})", 
                            currentValue, currentValue.StartsWith("(") ? "" : "(");
                        // Put cursor after newly inserted ')'
                        newSelectionStart = newValue.Length;
                        return true;
                    }
                    break;

                case (int)MathNegPattern.WhiteSpaceAfter: // No break
                    _negativeSignWithWhiteSpace += " ";
                    goto case (int)MathNegPattern.PreceedSignAppended;

                case (int)MathNegPattern.PreceedSignAppended:
                    // Only the sign's first char needs to be typed, and only when the text holds
                    // no sign yet.
                    if (insertPosition == 0 && 
                        _negativeSign.StartsWith(insertChar.ToString()) && 
                        currentValue.IndexOf(_negativeSign) == -1)
                    {
                        newValue = String.Format("{0}{1}", _negativeSignWithWhiteSpace, currentValue);
                        newSelectionStart = _negativeSignWithWhiteSpace.Length;
                        return true;
                    }
                    break;

                case (int)MathNegPattern.WhiteSpaceBefore:
                    _negativeSignWithWhiteSpace = " " + _negativeSign;
                    goto case (int)MathNegPattern.SignAppended; // No break

                case (int)MathNegPattern.SignAppended:
                    if (insertPosition == currentValue.Length && 
                        _negativeSign.StartsWith(insertChar.ToString()) && 
                        currentValue.IndexOf(_negativeSign) == -1)
                    {
                        newValue = String.Format("{0}{1}", currentValue, _negativeSignWithWhiteSpace);
                        // Put cursor after newly inserted '-'
                        newSelectionStart = newValue.Length;
                        return true;
                    }
                    break;
            }

            newValue = null;
            newSelectionStart = 0;
            return false;
        }


        /// <summary>
        /// Puts back onto cleaned digits the sign that value carries in its pattern position:
        /// parentheses only when value has both, a prefix sign at the front, a suffix sign at the
        /// end. The space forms match sign plus space, so with '-' as the sign in the space-after
        /// form "- 5" keeps "- " but "-5" loses its sign.
        /// </summary>
        protected void CopyNegativeSign(string value, StringBuilder validValue)
        {
            string _negativeSign = CultureInfo.CurrentUICulture.NumberFormat.NegativeSign;

            switch (CultureInfo.CurrentUICulture.NumberFormat.NumberNegativePattern) {

                case (int)MathNegPattern.Parantheses:
                    if (value.StartsWith("(") && value.EndsWith(")"))
                    {
                        validValue.Insert(0, "(");
                        validValue.Append(")");
                    }
                    break;

                case (int)MathNegPattern.PreceedSignAppended:
                    _negativeSign = String.Format("{0}", _negativeSign);
                    if (value.StartsWith(_negativeSign))
                    {
                        validValue.Insert(0, _negativeSign);
                    }
                    break;

                case (int)MathNegPattern.WhiteSpaceAfter:
                    _negativeSign = String.Format("{0} ", _negativeSign);
                    if (value.StartsWith(_negativeSign))
                    {
                        validValue.Insert(0, _negativeSign);
                    }
                    break;

                case (int)MathNegPattern.SignAppended:
                    _negativeSign = String.Format("{0}", _negativeSign);
                    if (value.EndsWith(_negativeSign))
                    {
                        validValue.Append(_negativeSign);
                    }
                    break;

                case (int)MathNegPattern.WhiteSpaceBefore:
                    _negativeSign = String.Format(" {0}", _negativeSign);
                    if (value.EndsWith(_negativeSign))
                    {
                        validValue.Append(_negativeSign);
                    }
                    break;
            }
        }

        #endregion Private / Protected Methods

        #region ITextValidator Members

        /// <summary>
        /// A digit is accepted with null and zero outs, leaving the text as it is; other chars go
        /// to ValidateNegativeSign, which never selects text, so newSelectionLength stays 0.
        /// </summary>
        public virtual bool ValidateCharOnInsert(char insertChar, int insertPosition, string currentValue,
                                         out string newValue, out int newSelectionStart, out int newSelectionLength)
        {
            newValue = null;
            newSelectionStart = 0;
            newSelectionLength = 0;
            return (Char.IsDigit(insertChar) || 
                ValidateNegativeSign(insertChar, insertPosition, currentValue, out newValue, out newSelectionStart));
        }


        /// <summary>
        /// Keeps only digit runs, moving the selection back for dropped chars that lay before it,
        /// then re-adds the sign via CopyNegativeSign; "1a2" becomes "12". Returns false with the
        /// cleaned text when it differs from currentValue, and true with null and zero outs when it
        /// was already valid.
        /// </summary>
        public virtual bool ValidateText(string currentValue, int selectionStart, int selectionLength,
                                 out string newValue, out int newSelectionStart, out int newSelectionLength)
        {
            newSelectionStart = selectionStart;
            newSelectionLength = selectionLength;

            StringBuilder validValue = new StringBuilder(currentValue.Length);

            string value = currentValue;

            while (value.Length > 0)
            {
                int valuesLength = value.Length;
                int i = 0;
                // i stops at the first non-digit; the loop has an empty body.
                for (; i < valuesLength && 
                    Char.IsDigit(value, i); i++) ;
                if (i > 0)
                {
                    // Digits found; copy them
                    validValue.Append(value, 0, i);
                    value = value.Remove(0, i);
                }
                else
                {
                    // Remove invalid char
                    value = value.Remove(0, 1);
                    // and adjust selection if needed
                    if (newSelectionStart > validValue.Length) newSelectionStart--;
                    if (newSelectionLength > 0 && newSelectionStart + newSelectionLength > validValue.Length) newSelectionLength--;
                }
            }

            // Copy valid negative sign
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
}
