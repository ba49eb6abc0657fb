/*
 * Lets the user enter single values and value ranges as text, and keeps them as one list of
 * display strings in MergedInValidValueLines, where a range is written as the lower limit,
 * RangeSeparator, then the upper limit. The constructor seeds that list from given range and value
 * lines. AddItemsCommand parses typed text and merges in new entries, and DeleteInvalidValues
 * removes selected strings. The strings are not converted back automatically: GetDiscreteValues
 * and GetRangeValues parse them on demand into value lines and range lines, telling the two apart
 * by the separator.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Windows.Input;
using TeltaTro.RasterEngine.UI.Common.Commands;
using TeltaTro.RasterEngine.UI.Models;
using TeltaTro.RasterEngine.UI.Resources;

namespace TeltaTro.RasterEngine.UI.ViewModels
{
    public class RangeControlVM : ValidatableViewModel
    {
        private readonly string _defaulteditableText = Strings.DistinctAndRangeInput_DefaultText;
        private string _editableText = string.Empty;

        private string _inputFormatInfo = string.Empty;
        public string DefaultText { get { return _defaulteditableText; } }
        public string InputFormatInfo
        {
            get
            {
                // The text is built once, on first read, from the current culture's list separator
                // and the range separator, and then cached.
                if (string.IsNullOrWhiteSpace(this._inputFormatInfo))
                {
                    this._inputFormatInfo = string.Format(Strings.DistinctAndRangeInput_Info,
                        System.Globalization.CultureInfo.CurrentCulture.TextInfo.ListSeparator,
                        Strings.RangeSeparator);
                }
                return _inputFormatInfo;
            }
        }
        public string EditableText
        {
            get { return _editableText; }
            // The setter raises no change notice; AddItemRows sets the field and raises the notice
            // itself.
            set { _editableText = value; }
        }

        private ObservableCollection<string> _mergedInValidValueLines = new ObservableCollection<string>();

        private List<InValidValueLine> _inValidValueLines;

        private List<InValidRangeLine> _inValidRangeLines;

        public ObservableCollection<string> MergedInValidValueLines
        {
            get { return _mergedInValidValueLines; }
            set
            {
                _mergedInValidValueLines = value;
                NotifyPropertyChanged("MergedInValidValueLines");
            }
        }

        public string RangeGridHeader { get; set; }

        public RangeControlVM(string rangeGridHeader, IEnumerable<InValidRangeLine> coll = null, IEnumerable<InValidValueLine> collVal = null)
        {
            // The inputs are copied, so the Clear calls in GetDiscreteValues and GetRangeValues
            // leave the caller's collections alone.
            _inValidRangeLines = coll == null ? new List<InValidRangeLine>() : new List<InValidRangeLine>(coll);
            _inValidValueLines = collVal == null ? new List<InValidValueLine>() : new List<InValidValueLine>(collVal);
            Populate(coll, collVal);
            RangeGridHeader = rangeGridHeader;
        }

        ICommand _addItemsCommand;
        /// <summary>
        /// The command is created on first read and then cached, so bindings share one instance.
        /// </summary>
        public ICommand AddItemsCommand
        {
            get
            {
                if (_addItemsCommand == null)
                    _addItemsCommand = new RelayCommand(AddItemRows, CanExecute);

                return _addItemsCommand;
            }
        }

        /// <summary>
        /// Matches on exact text. The same range taken from two input lines is kept once, but two
        /// texts that differ only in spacing are both kept.
        /// </summary>
        private void DistinctAddToMerge(ICollection<string> mergedColl, string newVal)
        {
            if (mergedColl.Contains(newVal) == false)
            {
                mergedColl.Add(newVal);
            }
        }


        /// <summary>
        /// Reads the longest leading prefix that parses as a number, cuts the text up to and
        /// including the range separator, and parses the rest as the second number; it succeeds
        /// only when exactly two numbers are found. Example: for '10 ', the separator, then ' 20',
        /// the prefix grows while it still parses, because trailing spaces parse too, and stops
        /// when it fails, keeping 10. Cutting through the separator leaves ' 20', which parses as
        /// 20, so left is 10 and rigt is 20.
        /// </summary>
        private bool TryUnderstandNumbers(string value, string rangeseparator, out double left, out double rigt)
        {
            left = 0;
            rigt = 0;
            string tempValue = value;
            int idx = 0;
            List<double> digits = new List<double>();
            var stb = new StringBuilder();

            // If no prefix ever parses, the loop runs to the end and tempValue stays whole for the
            // single-number attempt below. At most one number is then found, so the method returns
            // false.
            while (idx < tempValue.Length)
            {
                stb.Append(tempValue[idx++]);
                double vld;
                if (double.TryParse(stb.ToString(), out vld) == true)
                {
                    double second;
                    while ((double.TryParse(stb.ToString(), out second) == true && idx < tempValue.Length))
                    {
                        vld = second;
                        stb.Append(tempValue[idx++]);
                    }
                    digits.Add(vld);

                    // The search for the separator starts at the character whose append ended the
                    // number, so the separator must start there or later.
                    tempValue = tempValue.Remove(0, tempValue.IndexOf(rangeseparator, idx - 1));
                    tempValue = tempValue.Remove(0, rangeseparator.Length);
                    break;
                }
            }

            //still have number in tempvalue
            if (!string.IsNullOrWhiteSpace(tempValue))
            {
                double vl;
                if (double.TryParse(tempValue.Trim(), out vl) == true)
                {
                    digits.Add(vl);
                }
            }

            // Two numbers are required; otherwise left and rigt stay 0.
            if (digits.Count == 2)
            {
                left = digits[0];
                rigt = digits[1];
            }

            return (digits.Count == 2);
        }

        private void AddItemRows(object obj)
        {
            var temp = obj as string;
            string[] listsep = new string[] { System.Globalization.CultureInfo.CurrentCulture.TextInfo.ListSeparator };
            string[] rangesep = new string[] { Strings.RangeSeparator };
            StringBuilder sb = new StringBuilder();
            var col = _mergedInValidValueLines.ToList();

            if (string.IsNullOrWhiteSpace(temp))
                return;
            var items = temp.Trim().Split(listsep, StringSplitOptions.RemoveEmptyEntries).ToList();
            var residual = new StringBuilder();
            items.ForEach(x =>
            {
                x = x.Trim();
                double leftvalue = 0, rightvalue = 0;
                // An item is a range only if it contains the separator, does not parse as a plain
                // number, yields two numbers, and has a strictly smaller left value. Equal or
                // reversed limits, such as 9 and 2, fall through to the single-number attempt,
                // which fails, so the item ends up in residual.
                if ((x.Contains(rangesep[0])) && (double.TryParse(x, out leftvalue) == false && TryUnderstandNumbers(x, Strings.RangeSeparator, out leftvalue, out rightvalue) == true && leftvalue < rightvalue))
                {
                    // A range is written with two spaces on each side of the separator and ends
                    // with ' ;&n '. The space after the marker becomes the start of the next entry
                    // when the text is split below.
                    sb.Append(string.Format(@"{0}  {1}  {2} ;&n ", leftvalue, Strings.RangeSeparator, rightvalue));
                }
                else
                {
                    double parsedValue;
                    if (double.TryParse(x.Trim(), out parsedValue) == true)
                    {
                        sb.Append(string.Format(@"{0} ;&n", parsedValue));
                    }
                    else
                    {
                        // Items that are neither a range nor a number are collected, each followed
                        // by the list separator, and written back to EditableText so the user can
                        // correct them.
                        residual.Append(x + listsep[0]);
                    }
                }
            });

            sb.ToString().Split(new string[] { ";&n" }, StringSplitOptions.RemoveEmptyEntries).ToList().ForEach(x =>
            {
                // Duplicates are dropped by exact text match against existing entries and against
                // earlier entries from the same input.
                if (!string.IsNullOrWhiteSpace(x) && col.Contains(x) == false)
                {
                    col.Add(x);
                }
            });

            this.MergedInValidValueLines = new ObservableCollection<string>(col);

            this._editableText = residual.ToString();
            NotifyPropertyChanged(nameof(EditableText));
        }

        private void DeleteItems(object obj)
        {
            if (obj == null)
                return;
            // Copies the selected strings first, then removes them from last to first. Each Remove
            // drops the first equal string, and a string that is not present is ignored.
            var selectedItems = ((System.Collections.IList)obj).Cast<string>().ToArray();
            int idx = selectedItems.Count();
            while (idx != 0)
            {
                _mergedInValidValueLines.Remove(selectedItems[--idx]);
            }
            NotifyPropertyChanged(nameof(MergedInValidValueLines));
        }
        ICommand _deleteInvalidValues;
        public ICommand DeleteInvalidValues
        {
            get
            {
                if (_deleteInvalidValues == null)
                    _deleteInvalidValues = new RelayCommand(DeleteItems, CanExecute);

                return _deleteInvalidValues;
            }
        }

        private void Populate(IEnumerable<InValidRangeLine> coll = null, IEnumerable<InValidValueLine> collVal = null)
        {
            var col = _mergedInValidValueLines.ToList();

            if (coll != null && coll.Any())
            {
                foreach (var varRange in coll)
                {
                    // Seeded ranges use single spaces around the separator, unlike the double
                    // spaces from AddItemRows, so the same range entered both ways appears twice.
                    string mergedVal = string.Format(@"{0} {1} {2}", varRange.LowerLimit, Strings.RangeSeparator, varRange.UpperLimit);
                    DistinctAddToMerge(col, mergedVal);
                }
            }

            if (collVal != null && collVal.Any())
            {
                foreach (var valcoll in collVal)
                {
                    string mergedVal = string.Format(@"{0}", valcoll.InvalidValue);
                    DistinctAddToMerge(col, mergedVal);
                }
            }

            // The sort is by text, not by number, so '10' comes before '9'.
            col = col.OrderBy(x => x).ToList();
            MergedInValidValueLines = new ObservableCollection<string>(col);
        }

        public List<InValidValueLine> GetDiscreteValues()
        {
            string separator = " " + Strings.RangeSeparator + " ";
            // The list held since construction is cleared and refilled, so each call returns the
            // same instance with fresh contents.
            _inValidValueLines.Clear();

            _mergedInValidValueLines.ToList().ForEach(x =>
            {
                double val;
                // A string counts as a value only if it lacks the separator with a space on each
                // side and parses as a number; padded text such as ' 3 ' still parses.
                if (string.IsNullOrWhiteSpace(x) == false && x.Contains(separator) == false && double.TryParse(x, out val) == true)
                {
                    _inValidValueLines.Add(new InValidValueLine { InvalidValue = val });
                }
            });

            return _inValidValueLines;
        }

        public List<InValidRangeLine> GetRangeValues()
        {
            string separator = " " + Strings.RangeSeparator + " ";
            _inValidRangeLines.Clear();
            string[] rangesep = new string[] { separator };

            _mergedInValidValueLines.ToList().ForEach(x =>
            {
                if (string.IsNullOrWhiteSpace(x) == false && x.Contains(Strings.RangeSeparator) == true)
                {
                    // Splitting on the separator with one space on each side works for both stored
                    // forms, because extra spaces are trimmed. A double-spaced '1' and '5' range
                    // splits into '1 ' and ' 5 ', which give 1 and 5.
                    var rangeLimits = x.Split(rangesep, StringSplitOptions.RemoveEmptyEntries);
                    double left, right;
                    // Equal limits are accepted here. AddItemRows never creates them, but they can
                    // come from the range lines given to the constructor.
                    if (rangeLimits.Count() == 2 && double.TryParse(rangeLimits[0].Trim(), out left) == true && double.TryParse(rangeLimits[1].Trim(), out right) && left <= right)
                    {
                        _inValidRangeLines.Add(new InValidRangeLine { LowerLimit = left, UpperLimit = right });
                    }
                }
            }
            );

            return _inValidRangeLines;
        }

        /// <summary>
        /// Always returns true, so both commands are always enabled.
        /// </summary>
        private bool CanExecute(object parameter)
        {
            return true;
        }
    }
}
