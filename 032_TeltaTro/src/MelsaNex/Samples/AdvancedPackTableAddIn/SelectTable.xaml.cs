/*
 * Code-behind for a dialog that serves as its own DataContext, holding the writable tables passed
 * in and the two pack modes. OK copies the list box selection into SelectedTables and stores the
 * chosen mode in the static AdvancedPackTable.PackMode, so the next dialog opens with that mode;
 * Cancel closes with a false result. Callers read SelectedTables and SelectedMode only after
 * ShowDialog returns true.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using TeltaTro.Types;

namespace TeltaTro.MelsaNex.Samples.AdvancedPackTableAddIn
{
    public partial class SelectTable : Window, INotifyPropertyChanged
    {
        private ObservableCollection<string> _tables;
        private readonly ModeCollection _modeList = new ModeCollection();
        private ITeltaTroPro _application;
        private const int ContextHelpIdentifier = 101001;

        public ModeCollection ModeList { get { return _modeList; } }

        private ModeOption _selectedModeOption;

        public ModeOption SelectedMode
        {
            get { return _selectedModeOption; }

            set
            {
                // ModeOption does not override Equals, so this is a reference check that skips the
                // notification when the same object is set again.
                if (Equals(_selectedModeOption, value)) return;

                _selectedModeOption = value;
                OnPropertyChanged("SelectedMode");
            }
        }

        public ObservableCollection<string> Tables
        {
            get { return _tables; }
            set
            {
                _tables = value;
                OnPropertyChanged();
            }
        }

        public List<string> SelectedTables { get; private set; }

        public event PropertyChangedEventHandler PropertyChanged;

        public SelectTable(List<string> tables, ITeltaTroPro application)
        {
            DataContext = this;
            Tables = new ObservableCollection<string>(tables);
            _application = application;
            InitializeComponent();
            //If only one table is selected, lets automatically try and select it
            if (TableListBox.Items.Count == 1)
            {
                TableListBox.SelectedItems.Add(TableListBox.Items[0]);
            }
            //Set user saved ModeOption
            if (AdvancedPackTable.PackMode != null)
            {
                // A fresh ModeCollection is built for each dialog, so the saved Id is mapped to
                // this dialog's own ModeOption object; an unknown Id falls back to the first
                // option, Simple.
                SelectedMode = ModeList.GetModeOptionOrDefault(AdvancedPackTable.PackMode.Id);
            }
        }

        private void OnPropertyChanged(string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private void OkButton_OnClick(object sender, RoutedEventArgs e)
        {
            // The selection is copied only here; SelectedTables stays null when the dialog is
            // cancelled or closed without OK.
            SelectedTables = new List<string>(TableListBox.SelectedItems.Cast<string>());
            //Verify a table was selected
            if (SelectedTables.Count == 0)
            {
                //show a message box
                System.Windows.Forms.MessageBox.Show(Properties.Resource.NoTableSelected, Properties.Resource.TeltaTro, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                return;
            }
            // The mode is remembered only after a non-empty selection, so a rejected click leaves
            // the earlier saved mode in place.
            AdvancedPackTable.PackMode = SelectedMode;
            DialogResult = true;
            Close();
        }

        private void CancelButton_OnClick(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }

        private void HelpButton_OnClick(object sender, RoutedEventArgs e)
        {
            _application.OpenHelp(ContextHelpIdentifier);
        }
    }
}
