/*
 * Edits two lists held by a gridding options model: single values to ignore and value ranges to
 * ignore. The model's lists are copied into observable collections for the grids. Every add or
 * delete command then changes the model list and the matching collection together, so the model
 * stays current without a separate save step. Adds append a new line with its validity flags set,
 * and deletes take the grid's selected lines. UpdateValuesandRangesFromModel reloads the
 * collections from the model; it must be called after OptionsModel is replaced, because the setter
 * does not do this.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using TeltaTro.RasterEngine.UI.Common.Commands;
using TeltaTro.RasterEngine.UI.Models;
using TeltaTro.RasterEngine.UI.Resources;

namespace TeltaTro.RasterEngine.UI.ViewModels
{
    public class GriddingInValidRange : ValidatableViewModel
    {
        /// <summary>
        /// A missing model is replaced by a new empty one at construction, so this field can only
        /// become null through the OptionsModel setter.
        /// </summary>
        private GriddingOptionsModel _optionsModel;

        private ObservableCollection<InValidValueLine> _inValidValueLines = new ObservableCollection<InValidValueLine>();

        public string ValueGridHeader { get; set; }
        public string RangeGridHeader { get; set; }

        private ObservableCollection<InValidRangeLine> _inValidRangeLines = new ObservableCollection<InValidRangeLine>();

        /// <summary>
        /// Passes a null model, so the instance works on a new empty GriddingOptionsModel.
        /// </summary>
        public GriddingInValidRange(string valueGridHeader, string rangeGridHeader, bool isRangeVisible = true)
                      :this(null, valueGridHeader, rangeGridHeader, isRangeVisible)
        { }

        public GriddingInValidRange(GriddingOptionsModel model, string valueGridHeader, string rangeGridHeader, bool isRangeVisible = true)
        {
            _isRangeVisible = isRangeVisible;
            _optionsModel = model ?? new GriddingOptionsModel();
            ValueGridHeader = valueGridHeader;
            RangeGridHeader = rangeGridHeader;
            // The collections are cleared and refilled from the model, so calling this again
            // after construction shows each line once.
            UpdateValuesandRangesFromModel();
        }

        public void UpdateValuesandRangesFromModel()
        {
            // Covers the case where OptionsModel was set to null; the collections are then left as
            // they are.
            if (_optionsModel == null)
                return;
            _inValidValueLines.Clear();
            _inValidRangeLines.Clear();
            foreach (var item in _optionsModel.InValidValueLines)
            {
                _inValidValueLines.Add(item);
            }

            foreach (var item in _optionsModel.InValidRangeLines)
            {
                _inValidRangeLines.Add(item);
            }
        }

        /// <summary>
        /// Reflects definition.
        /// </summary>
        public GriddingOptionsModel OptionsModel
        {
            get { return _optionsModel; }
            // Replacing the model neither reloads the grid collections nor raises a change notice.
            set { _optionsModel = value; }
        }

        /// <summary>
        /// Indicates List of distinct values to be ignored.
        /// </summary>
        public ObservableCollection<InValidValueLine> InValidValueLines
        {
            get { return _inValidValueLines; }
            set
            {
                // Replaces only the view collection and leaves the model's list unchanged; later
                // adds and deletes still go to both.
                _inValidValueLines = value;
                NotifyPropertyChanged("InValidValueLines");
            }
        }

        /// <summary>
        /// Indicates List of value ranges to be ignored.
        /// </summary>
        public ObservableCollection<InValidRangeLine> InValidRangeLines
        {
            get { return _inValidRangeLines; }
            set
            {
                _inValidRangeLines = value;
                NotifyPropertyChanged("InValidRangeLines");
            }
        }

        ICommand _addValueRowCommand;
        public ICommand AddValueRowCommand
        {
            get
            {
                // Each command is created on first read and then cached, so bindings share one
                // instance.
                if (_addValueRowCommand == null)
                    _addValueRowCommand = new RelayCommand(AddValueRow, CanExecute);

                return _addValueRowCommand;
            }
        }

        ICommand _addRangeRowCommand;
        public ICommand AddRangeRowCommand
        {
            get
            {
                if (_addRangeRowCommand == null)
                    _addRangeRowCommand = new RelayCommand(AddRangeRow, CanExecute);

                return _addRangeRowCommand;
            }
        }

        ICommand _deleteValueRowCommand;
        public ICommand DeleteValueRowCommand
        {
            get
            {
                if (_deleteValueRowCommand == null)
                    _deleteValueRowCommand = new RelayCommand(DeleteValueRow, CanExecute);

                return _deleteValueRowCommand;
            }
        }

        ICommand _deleteRangeRowCommand;
        /// <summary>
        /// Command to Remove 1 row in the Range Grid 
        /// </summary>
        public ICommand DeleteRangeRowCommand
        {
            get
            {
                if (_deleteRangeRowCommand == null)
                    _deleteRangeRowCommand = new RelayCommand(DeleteRangeRow, CanExecute);

                return _deleteRangeRowCommand;
            }
        }

        private bool _isRangeVisible;
        /// <summary>
        /// Lets the view hide the range grid; only the constructor argument and this setter change
        /// the value.
        /// </summary>
        public bool IsRangeVisible
        {
            get { return _isRangeVisible; }
            set
            {
                _isRangeVisible = value;
                NotifyPropertyChanged("IsRangeVisible");
            }
        }

        /// <summary>
        /// Adds a row to the Value Grid
        /// </summary>
        private void AddValueRow(object param)
        {
            // The parameter's value is not used; it only has to be non-null for a row to be added.
            if (param == null)
                return;

            // A new row starts at value 0 with all its validity flags true, so the grid shows a
            // valid row for the user to edit.
            InValidValueLine inValidValue = new InValidValueLine { InvalidValue = 0, IsIntervalLineValid = true, LowerLimitIsValid = true, UpperLimitIsValid = true };

            if (InValidValueLines.Count == 0)
            {
                _optionsModel.InValidValueLines.Add(inValidValue);
                InValidValueLines.Add(inValidValue);
                return;
            }

            // Inserting at Count appends, so this matches the empty-list branch above. The model
            // index comes from the model's own count, so the two lists may differ in length.
            _optionsModel.InValidValueLines.Insert(_optionsModel.InValidValueLines.Count, inValidValue);
            InValidValueLines.Insert(InValidValueLines.Count, inValidValue);
        }

        /// <summary>
        /// Adds a row to the Range Grid
        /// </summary>
        private void AddRangeRow(object param)
        {
            // As with values, only a non-null parameter is needed for a row to be added.
            if (param == null)
                return;

            var selectedItems = ((System.Collections.IList)param).Cast<InValidRangeLine>();
            // The limits are left at the type's defaults, and only the validity flags are set.
            InValidRangeLine inValidRange = new InValidRangeLine { IsIntervalLineValid = true, LowerLimitIsValid = true, UpperLimitIsValid = true };

            if (InValidRangeLines.Count == 0)
            {
                _optionsModel.InValidRangeLines.Add(inValidRange);
                InValidRangeLines.Add(inValidRange);
                return;
            }

            _optionsModel.InValidRangeLines.Insert(_optionsModel.InValidRangeLines.Count, inValidRange);
            InValidRangeLines.Insert(InValidRangeLines.Count, inValidRange);
        }

        /// <summary>
        /// Removes a specified number row to the Value grid
        /// </summary>
        private void DeleteValueRow(object parameter)
        {
            if (parameter == null)
                return;

            // The parameter must be an IList whose items are all InValidValueLine. A snapshot
            // array is taken, so the loop is not affected as rows leave the collections.
            var selectedItems = ((System.Collections.IList)parameter).Cast<InValidValueLine>();
            var selectedItemRows = selectedItems as InValidValueLine[] ?? selectedItems.ToArray();
            var count = selectedItemRows.Count();
            // Walks the selection from last to first and removes each line from both the model and
            // the grid collection, which keeps the two in step; a line missing from either list is
            // simply not removed there.
            while (count != 0)
            {
                var row = selectedItemRows[--count];
                _optionsModel.InValidValueLines.Remove(row);
                InValidValueLines.Remove(row);
            }
        }

        /// <summary>
        /// Remove an specified number of rows to the Range grid
        /// </summary>
        private void DeleteRangeRow(object parameter)
        {
            if (parameter == null)
                return;

            // Works like DeleteValueRow, but on range lines in the model and in the range grid
            // collection.
            var selectedItems = ((System.Collections.IList)parameter).Cast<InValidRangeLine>();
            var selectedItemRows = selectedItems as InValidRangeLine[] ?? selectedItems.ToArray();
            var rowsCount = selectedItemRows.Count();

            while (rowsCount != 0)
            {
                var row = selectedItemRows[--rowsCount];
                _optionsModel.InValidRangeLines.Remove(row);
                InValidRangeLines.Remove(row);
            }
        }

        /// <summary>
        /// Always returns true, so all four commands are always enabled.
        /// </summary>
        private bool CanExecute(object parameter)
        {
            return true;
        }


    }
}
