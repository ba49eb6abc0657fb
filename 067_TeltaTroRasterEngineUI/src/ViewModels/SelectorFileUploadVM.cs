/*
 * View model for a path selector whose files are picked through an injected browse command and
 * optionally checked before they are added. FileBrowserCommand calls OnRequestBrowseFile, which
 * runs the injected command with a shared FileUIEventArgs that the command fills with the picked
 * path or paths and a cancel flag. Picked paths then pass the validator and projection selector
 * before they are added to the lists. A failed validation raises RequestMessageDisplay instead.
 * EditableText and SelectedIndex keep each other in step, so typed text and the selected item
 * always refer to the same entry when it is in ItemSource.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using TeltaTro.RasterEngine.UI.Common.Commands;
using TeltaTro.RasterEngine.UI.Resources;

namespace TeltaTro.RasterEngine.UI.ViewModels
{
    /// <summary>
    /// SelectorFileUploadVM
    /// </summary>
    public class SelectorFileUploadVM : SelectorVM<string>
    {
        #region public Constructors
        /// <summary>
        /// SelectorFileUploadVM constructor
        /// </summary>
        public SelectorFileUploadVM()
            : base()
        {

        }

        /// <summary>
        /// SelectorFileUploadVM constructor
        /// </summary>
        /// <param name="command">FileBrowserCommand</param>
        /// <param name="args"></param>
        /// <param name="validator"></param>
        /// <param name="projectionSelector"></param>
        public SelectorFileUploadVM(ICommand command, FileUIEventArgs args = null, Func<string, Tuple<bool, string, string>> validator = null, Func<string, bool> projectionSelector = null) : base()
        {
            // Null optional arguments leave the defaults: fresh event args, no validator and no
            // projection check.
            _browseCommand = command;
            if (args != null) _fileUiEventArgs = args;
            if (validator != null) RequestedFilePathValidator = validator;
            if (projectionSelector != null) ProjectionSelector = projectionSelector;
        }

        #endregion

        #region Public Variables or Properties

        /// <summary>
        /// add RequestMessageDisplay_Handler at the corresponding control and implement this event handler
        /// </summary>
        public event EventHandler<object> RequestMessageDisplay;
        #endregion

        #region implementing ICommand
        /// <summary>
        /// gets the FileBrowserCommand
        /// </summary>
        public ICommand FileBrowserCommand
        {
            get
            {
                // Created on first access; later reads return the same command instance.
                if (_fileBrowserCommand == null)
                    _fileBrowserCommand = new RelayCommand((param) => this.OnRequestBrowseFile(param));
                return _fileBrowserCommand;
            }
        }

        /// <summary>
        /// throws the event to open file dialog
        /// </summary>
        /// <param name="param"></param>
        protected void OnRequestBrowseFile(object param)
        {
            var IsDefaultProjectionOnDisk = true;
            // Cleared before each browse so that a cancel left from an earlier browse does not
            // block this one.
            _fileUiEventArgs.IsCancelled = false;
            if (_browseCommand != null)
            {
                _browseCommand.Execute(_fileUiEventArgs);
            }

            if (!_fileUiEventArgs.IsCancelled)
            {
                // Single mode needs a non-empty RequestedPath; multi-selection mode uses
                // RequestedPaths instead.
                if (IsMultiSelectionMode == false && !string.IsNullOrEmpty(_fileUiEventArgs.RequestedPath))
                {
                    if (RequestedFilePathValidator != null)
                    {
                        // The validator returns Item1 as the pass flag, and for single paths Item3
                        // as an optional message.
                        Tuple<bool, string, string> test = RequestedFilePathValidator(_fileUiEventArgs.RequestedPath);
                        if (!test.Item1)
                        {
                            // An empty Item3 falls back to InvalidFileErrorMessage.
                            string message = test.Item3 == string.Empty ? InvalidFileErrorMessage : test.Item3;
                            if (RequestMessageDisplay != null)
                                RequestMessageDisplay(this, new MessageUIEventArgs() { Message = message, Buttons = MessageUIButton.OK, Image = MessageBoxUIImage.Warning });
                            return;
                        }
                    }
                    if (ProjectionSelector != null)
                    {
                        // The selector receives RequestedPaths joined with commas; a false result
                        // leaves the lists and text unchanged and shows no message.
                        IsDefaultProjectionOnDisk = ProjectionSelector(string.Join(",", _fileUiEventArgs.RequestedPaths));
                    }

                    if (IsDefaultProjectionOnDisk)
                    {
                        if (!FilesBrowsedList.Contains(_fileUiEventArgs.RequestedPath))
                            FilesBrowsedList.Add(_fileUiEventArgs.RequestedPath);
                        // Setting EditableText also selects the path in ItemSource, adding it
                        // first if the file exists.
                        if (!string.IsNullOrEmpty(_fileUiEventArgs.RequestedPath))
                            this.EditableText = _fileUiEventArgs.RequestedPath;
                    }
                }
                else if (IsMultiSelectionMode == true && _fileUiEventArgs.RequestedPaths != null)
                {
                    if (RequestedFilePathValidator != null)
                    {
                        // All picked paths go to the validator in one call, joined with commas.
                        Tuple<bool, string, string> test = RequestedFilePathValidator(string.Join(",", _fileUiEventArgs.RequestedPaths));
                        if (!test.Item1)
                        {
                            // Item2 is split on commas to list one rejected path per line, e.g.
                            // "a.tif,b.tif" shows the error followed by a.tif and b.tif on
                            // separate lines.
                            string message = _invalidFileErrorMessage + "\n" + string.Join("\n", test.Item2.Split(','));
                            if (RequestMessageDisplay != null)
                                RequestMessageDisplay(this, new MessageUIEventArgs() { Message = message, Buttons = MessageUIButton.OK, Image = MessageBoxUIImage.Warning });
                            return;
                        }
                    }
                    if (ProjectionSelector != null)
                    {
                        IsDefaultProjectionOnDisk = ProjectionSelector(string.Join(",", _fileUiEventArgs.RequestedPaths));
                    }

                    if (IsDefaultProjectionOnDisk)
                    {
                        // Paths already listed or selected are skipped, so repeated picks never add
                        // duplicates to ItemSource or SelectedItems.
                        _fileUiEventArgs.RequestedPaths.ToList().ForEach(x =>
                        {
                            if (!FilesBrowsedList.Contains(x))
                                FilesBrowsedList.Add(x);
                            if (!ItemSource.Contains(x))
                                ItemSource.Add(x);
                            if (!SelectedItems.Contains(x))
                                SelectedItems.Add(x);
                        });
                        // SelectedItems was changed in place, so its binding is refreshed
                        // explicitly.
                        this.NotifyPropertyChanged(() => SelectedItems);
                    }
                }
            }

        }
        #endregion

        #region Private variables

        /// <summary>
        /// Shared across every browse, so the multiselect flag and the last picked paths persist
        /// between calls.
        /// </summary>
        private FileUIEventArgs _fileUiEventArgs = new FileUIEventArgs();

        /// <summary>
        /// Collects every path accepted by any browse, without duplicates.
        /// </summary>
        private List<string> _filesBrowsedList = new List<string>();

        /// <summary>
        /// Default message, read from the string resources, used when the validator supplies none.
        /// </summary>
        private string _invalidFileErrorMessage = Strings.ResourceManager.GetString("ErrorMessage_Browse_InvalidFile");
       
        private ICommand _browseCommand;

        /// <summary>
        /// Returns (pass flag, comma-separated list of rejected paths, message).
        /// </summary>
        private Func<string, Tuple<bool, string, string>> RequestedFilePathValidator;

        private Func<string, bool> ProjectionSelector;

        #endregion

        #region Public properties

        /// <summary>
        /// The error message when requested file is invalid
        /// </summary>
        public string InvalidFileErrorMessage
        {
            get { return _invalidFileErrorMessage; }
            set
            {
                _invalidFileErrorMessage = value;
            }
        }

        /// <summary>
        /// Browse Command
        /// </summary>

        private TeltaTro.RasterEngine.UI.Common.Commands.RelayCommand _fileBrowserCommand;

        /// <summary>
        /// Plain backing field; changes do not raise property notification.
        /// </summary>
        private System.Windows.Visibility _fileBrowserVisibility;

        /// <summary>
        /// The visibility of the file browser
        /// </summary>
        public System.Windows.Visibility FileBrowserVisibility
        {
            get { return _fileBrowserVisibility; }
            set { _fileBrowserVisibility = value; }
        }

        /// <summary>
        /// the selected value in the control, either selected item, or the typed in text.
        /// </summary>
        public override string SelectedValue
        {
            get
            {
                // In editable mode the typed text is the value, even when it matches no item.
                if (this.IsEditable)
                    return this._editableText;
                else
                    return base.SelectedValue;
            }
        }
        /// <summary>
        /// the index of the current item in the itemsource
        /// </summary>
        public override int SelectedIndex
        {
            get { return _selectedIndex; }
            set
            {
                base.SelectedIndex = value;
                // Only an index inside ItemSource updates the text; -1 or an index out of range
                // leaves EditableText as it is.
                if (ItemSource != null && ItemSource.Count > 0 && value <= (ItemSource.Count - 1) && value != -1)
                {
                    // The inequality checks here and in EditableText stop the two setters from
                    // calling each other again once text and index agree.
                    if (this._editableText != ItemSource[value])
                        this.EditableText = ItemSource[value];
                }
            }
        }
        /// <summary>
        /// editable text in the control
        /// </summary>
        public override string EditableText
        {
            get { return _editableText; }
            set
            {
                base.EditableText = value;

                // Typed text is added as an item only when it is new and names a file that exists.
                if (!ItemSource.Contains(value) && System.IO.File.Exists(value))
                {
                    ItemSource.Add(value);
                }

                // Text that matches no item gives -1, which clears the selection without changing
                // the text.
                var index = ItemSource.IndexOf(value);
                if (index != _selectedIndex)
                {
                    this.SelectedIndex = index;
                }
            }
        }
        ///<summary>
        /// File selection storage 
        /// </summary>
        internal List<string> FilesBrowsedList
        {
            get
            {
                return _filesBrowsedList;
            }
            set
            {
                _filesBrowsedList = value;

            }
        }

        /// <summary>
        /// Boolean property to allow to multiple selection in the file browser.
        /// </summary>
        public bool IsMultipleSelectionModeInBrowse
        {
            get
            {
                // Stored in the shared event args so that the browse command sees it, separate
                // from the base IsMultiSelectionMode used after the browse.
                return _fileUiEventArgs.Multiselect;
            }
            set
            {
                _fileUiEventArgs.Multiselect = value;
            }



        }
        #endregion
    }
}
