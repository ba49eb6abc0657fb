/*
 * Tracks a raster field's type name and whether a table editor should be shown for it. Setting
 * FieldType to "Classified" or "ImagePalette", in any letter case, turns ShowTableUI on, and any
 * other type turns it off, before the FieldType notification goes out. The command runs
 * ClassifiedTable, which also turns ShowTableUI on and then raises a "ShowClassifiedTable"
 * notification.
 */
using System;
using TeltaTro.RasterEngine.UI.ViewModels;
using TeltaTro.RasterEngine.UI.Resources;
using TeltaTro.RasterEngine.UI.ViewModels.Gridding;
using TeltaTro.RasterEngine.UI.Common.Commands;
using System.Windows.Input;

namespace TeltaTro.RasterEngine.UI.ViewModels
{
    public class RasterUIFieldType : ValidatableViewModel
    {
        #region Public Properties

        string _fieldType;
        public string FieldType
        {
            get { return _fieldType; }
            set
            {
                if (_fieldType != value)
                {
                    _fieldType = value;
                    // For example, "classified" shows the table, while "Continuous" hides it.
                    if (_fieldType.Equals("Classified", StringComparison.InvariantCultureIgnoreCase) ||
                          _fieldType.Equals("ImagePalette", StringComparison.InvariantCultureIgnoreCase))
                    {
                        ShowTableUI = true;
                    }
                    else
                    {
                        ShowTableUI = false;
                    }
                    NotifyPropertyChanged("FieldType");
                }
            }
        }

        private ICommand _showClassifiedTableCommand;
        public ICommand ShowClassifiedTableCommand
        {
            get
            {
                // The command is created on the first read and reused afterward.
                return _showClassifiedTableCommand ?? (_showClassifiedTableCommand = new RelayCommand(param =>
                {
                    ClassifiedTable();
                }, null));
            }
        }

        bool showTableUI = false;
        public bool ShowTableUI
        {
            get { return showTableUI; }
            set
            {
                // Only a real change notifies, so setting FieldType from one table type to another
                // does not resend ShowTableUI.
                if (showTableUI != value)
                {
                    showTableUI = value;
                    NotifyPropertyChanged("ShowTableUI");
                }
            }
        }

        void ClassifiedTable()
        {
            // Goes through ShowTableUI so bound views show the table, and raises
            // "ShowClassifiedTable", which the owning view models forward.
            ShowTableUI = true;
            NotifyPropertyChanged("ShowClassifiedTable");
        }

        /// <summary>
        /// FieldIndex is a plain auto-property and raises no change notification, unlike the other
        /// properties here.
        /// </summary>
        public int FieldIndex { get; set; }

        #endregion
    }
}
