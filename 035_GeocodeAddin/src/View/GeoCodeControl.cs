using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using GeocodeAddin.Model;
using GeocodeAddin.ViewModel;
using TeltaTro.Engine;
using TeltaTro.Types;
using TeltaTro.Types.Data;

namespace GeocodeAddin.View
{
    /// <summary>
    /// The geocoding panel docked in the host: the input table, the output table and the button
    /// that geocodes the one into the other through the view model.
    /// </summary>
    public partial class GeoCodeControl : UserControl
    {
        public GeoCodeControl()
        {
            Name = "GeocodeControlWindow";
            ViewModel = new GeoCodeControlViewModel(TeltaTroProAddInBase.Application);
            DataContext = ViewModel;
            InitializeComponent();
        }

        public GeoCodeControlViewModel ViewModel { get; }

        public IWindowInfo WindowInfo { get; set; }

        private void TableComboBox_DropDownOpened(object sender, EventArgs e)
        {
            // The table list is refilled as the host opens and closes tables.
            ((ComboBox)sender).Items.Refresh();
        }

        /// <summary>
        /// Geocodes every row of the input table into the output table, or into the rows
        /// themselves when both are the same table. The columns are mapped from the tables'
        /// metadata, else from the add-in's field preferences.
        /// </summary>
        private async void GeocodeButton_Click(object sender, RoutedEventArgs e)
        {
            var inputTable = InputTableComboBox.SelectedItem as ITable;
            var outputTable = OutputTableComboBox.SelectedItem as ITable;
            if (inputTable == null || outputTable == null || ViewModel.IsGeocodingInProgress)
            {
                return;
            }

            try
            {
                var utility = ViewModel.Utility;
                var inputMapping = utility.SelectColumnsUsingInputTableMetadata(inputTable) ?? utility.SelectColumnsUsingInputDefaults(Fields(inputTable));
                var outputMapping = utility.SelectColumnsUsingOutputTableMetadata(outputTable) ?? utility.SelectColumnsUsingOutputDefaults(Fields(outputTable));
                utility.SetInputTableColGeocodeRequestMapping(inputMapping);
                utility.SetOutputTableCoGeocodelResponseMapping(outputMapping ?? new GeocodeResponse());
                utility.CreateGeocodeConstraintsMapping(inputMapping, MatchModes.Standard, true);

                // Each row's country is read from its own country column, if one is mapped.
                var taskParams = new GeocodingTaskParams
                {
                    UpdateTable = string.Equals(inputTable.Alias, outputTable.Alias, StringComparison.OrdinalIgnoreCase),
                    IsMultiCountry = true,
                    CreatePoints = outputTable.IsMappable,
                    OutputTableCordSys = outputTable.IsMappable ? outputTable.CoordSys : null
                };
                var rows = utility.ReadTable(Session.Current.Catalog.GetTable(inputTable.Alias));
                await ViewModel.StartGeocoding(taskParams, Session.Current.Catalog.GetTable(outputTable.Alias), rows);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private static FieldsCollection Fields(ITable table)
        {
            return new FieldsCollection(table.Columns.Where(c => c.Type != ColumnType.Geometry).Select(c => c.Name));
        }
    }
}
