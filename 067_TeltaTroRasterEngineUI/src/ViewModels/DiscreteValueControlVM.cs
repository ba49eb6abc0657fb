/*
 * Keeps a list of single numbers for a discrete-value grid in two forms: display strings in
 * MergedInValidValueLines and parsed InValidValueLine objects in InValidValueLines. Typed text
 * arrives through AddItemsCommand, is split on the current culture's list separator, and only
 * numbers that parse are merged in. Selected strings are removed through DeleteInvalidValues.
 * After either change the object list is rebuilt from the strings, so the strings are the source
 * that the objects follow.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows.Input;
using System.Windows.Threading;
using TeltaTro.RasterEngine.UI.Common.Commands;
using TeltaTro.RasterEngine.UI.Models;
using TeltaTro.RasterEngine.UI.Resources;

namespace TeltaTro.RasterEngine.UI.ViewModels
{
    public class DiscreteValueControlVM : ValidatableViewModel
    {
        /// <summary>
        /// Puts the current culture's list separator into the hint text, so the hint matches how
        /// AddValueRow splits input; for English cultures this is a comma.
        /// </summary>
        private readonly string _defaulteditableText = string.Format(Strings.DistinctInput_DefaultText, System.Globalization.CultureInfo.CurrentCulture.TextInfo.ListSeparator);

        private string _editableText = string.Empty;

        private List<InValidValueLine> _inValidValueLines;

        public string DefaultText
        {
            get { return _defaulteditableText; }
        }
        public string EditableText
        {
            get { return _editableText; }
            // The setter raises no change notice; AddValueRow clears the field and raises the
            // notice itself.
            set { _editableText = value; }
        }

        private void Validate(string value)
        {
            double dVal = double.Parse(value.Trim());
            _inValidValueLines.Add(new InValidValueLine { InvalidValue = dVal });
            NotifyPropertyChanged("InValidValueLines");
        }

        public string ValueGridHeader { get; set; }

        public DiscreteValueControlVM(string valueGridHeader, IEnumerable<InValidValueLine> coll = null)
        {
            // The constructor copies the passed collection and fills the merged display list
            // from it.
            _inValidValueLines = coll == null ? new List<InValidValueLine>() : new List<InValidValueLine>(coll);
            // Each value is written as the number followed by one space, which is the same form
            // AddValueRow produces, so a later add of the same number is seen as a duplicate.
            _inValidValueLines.ForEach(x => _mergedInValidValueLines.Add(string.Format(@"{0} ", x.InvalidValue)));
            ValueGridHeader = valueGridHeader;

        }

        /// <summary>
        /// Indicates List of distinct values to be ignored.
        /// </summary>
        public List<InValidValueLine> InValidValueLines
        {
            get { return _inValidValueLines; }
            set
            {
                // Replacing the list does not touch MergedInValidValueLines; the next add or
                // delete rebuilds this list from the strings.
                _inValidValueLines = value;
                NotifyPropertyChanged("InValidValueLines");
            }
        }

        ICommand _addItemsCommand;
        public ICommand AddItemsCommand
        {
            get
            {
                // The command is created on first read and then cached, so every binding gets the
                // same instance.
                if (_addItemsCommand == null)
                    _addItemsCommand = new RelayCommand(AddValueRow, CanExecute);

                return _addItemsCommand;
            }
        }

        ICommand _deleteInvalidValues;
        public ICommand DeleteInvalidValues
        {
            get
            {
                if (_deleteInvalidValues == null)
                    _deleteInvalidValues = new RelayCommand(DeleteValueRow, CanExecute);

                return _deleteInvalidValues;
            }
        }

        private ObservableCollection<string> _mergedInValidValueLines = new ObservableCollection<string>();
        public ObservableCollection<string> MergedInValidValueLines
        {
            get { return _mergedInValidValueLines; }
            set
            {
                _mergedInValidValueLines = value;
                NotifyPropertyChanged("MergedInValidValueLines");
            }
        }

        private void AddValueRow(object param)
        {
            if (param == null)
                return;

            var temp = param as string;
            string[] listsep = new string[] { System.Globalization.CultureInfo.CurrentCulture.TextInfo.ListSeparator };
            StringBuilder sb = new StringBuilder();
            // Works on a copy of the current strings and swaps in a new collection at the end,
            // which raises a single property change.
            var col = _mergedInValidValueLines.ToList();

            if (string.IsNullOrWhiteSpace(temp))
                return;

            // With a comma separator, the input ' 3, x, 4.5,3 ' gives the items '3', ' x', ' 4.5'
            // and '3'; 'x' does not parse and is dropped.
            var items = temp.Trim().Split(listsep, StringSplitOptions.RemoveEmptyEntries).ToList();
            items.ForEach(x =>
            {
                double parsedValue;
                if (double.TryParse(x.Trim().Trim(), out parsedValue) == true)
                {
                    // Re-formatting from the parsed value makes '3.0' and '3' both become '3 ';
                    // the ';&n' marker is what the next step splits on.
                    sb.Append(string.Format(@"{0} ;&n", parsedValue));
                }

            });

            sb.ToString().Split(new string[] { ";&n" }, StringSplitOptions.RemoveEmptyEntries).ToList().ForEach(x =>
            {
                // Duplicates are found by exact string match against existing entries and against
                // earlier entries from the same input, so the second '3 ' in the example above is
                // skipped.
                if (!string.IsNullOrWhiteSpace(x) && col.Contains(x) == false)
                {
                    col.Add(x);
                }
            });

            this.MergedInValidValueLines = new ObservableCollection<string>(col);
            _inValidValueLines = GetDiscreteValues();
            // The input is cleared once it has been merged; parts that did not parse are not kept.
            _editableText = string.Empty;
            NotifyPropertyChanged(nameof(EditableText));
        }

        private List<InValidValueLine> GetDiscreteValues()
        {
            // The list is cleared in place and refilled, so the returned list is the same instance
            // as the field.
            _inValidValueLines.Clear();

            _mergedInValidValueLines.ToList().ForEach(x =>
            {
                double val;
                if (string.IsNullOrWhiteSpace(x) == false && double.TryParse(x, out val) == true)
                {
                    _inValidValueLines.Add(new InValidValueLine { InvalidValue = val });
                }
            });

            return _inValidValueLines;
        }

        /// <summary>
        /// Removes a number of rows from the Value (distinct) Grid
        /// </summary>
        private void DeleteValueRow(object parameter)
        {
            if (parameter == null)
                return;
            // The parameter must be an IList of strings. A snapshot array is taken, so the loop
            // walks a fixed set of items while rows leave the collection.
            var selectedItems = ((System.Collections.IList)parameter).Cast<string>();
            var selectedItemRows = selectedItems as string[] ?? selectedItems.ToArray();
            var count = selectedItemRows.Count();
            // Items are removed from last to first. Each Remove drops the first equal string, and
            // a string that is not in the collection is ignored.
            while (count != 0)
            {
                var row = selectedItemRows[--count];
                _mergedInValidValueLines.Remove(row);
            }
            _inValidValueLines = GetDiscreteValues();
            NotifyPropertyChanged("MergedInValidValueLines");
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
