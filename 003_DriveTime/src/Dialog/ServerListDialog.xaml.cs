/*
 * Lets the user pick a routing server from a list and hands the view model a callback that opens
 * the details dialog. OK saves every server after the first to the XML file at
 * ServerConfigDialogViewModel.Filepath on a worker thread, waits for it, replaces the shared
 * in-memory list and closes the dialog; a double click does the same. After closing,
 * SelectedServer reads the choice from the view model.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Xml;
using DriveTime.Model;
using DriveTime.ViewModel;
using TeltaTro.AddIns.Common;

namespace DriveTime.Dialog
{
    /// <summary>
    /// Interaction logic for ServerListDialog.xaml
    /// </summary>
    public partial class ServerListDialog
    {
        private readonly ServerConfigDialogViewModel _config;

        public ServerListDialog(ServerInfo selectServer)
        {
            _config = new ServerConfigDialogViewModel(selectServer)
            {
                OkCommand = new DelegateCommand(OnOkCommandExecuted),
                OpenServerDetailsDialogAction = OpenServerDetailsDialog
            };

            DataContext = _config;
            InitializeComponent();
        }

        /// <summary>
        /// Task.Run(...).Wait() blocks the UI thread until the save ends. A failure arrives wrapped
        /// in an AggregateException, and GetBaseException reaches the inner exception to show its
        /// message. The dialog closes with DialogResult true even after an error.
        /// </summary>
        private void OnOkCommandExecuted(object param)
        {
            try
            {
                // The save runs in the background and the dialog waits for it before closing.
                Task.Run((() =>
                {
                    try
                    {
                        // With no file path nothing is written, but the shared list is still
                        // replaced.
                        if (ServerConfigDialogViewModel.Filepath != null)
                        {
                            //save to file
                            using (var writer = new XmlTextWriter(ServerConfigDialogViewModel.Filepath,
                                System.Text.Encoding.UTF8))
                            {
                                writer.Formatting = Formatting.Indented;
                                var xmlSerializer = new System.Xml.Serialization.XmlSerializer(typeof(RoutingServers));

                                var repository = new RoutingServers(); //what my repository saves to file
                                for (var i = 1; // we don't save default server to file.
                                    i < _config.Servers.Count; i++)
                                {
                                    repository.Servers.Add(_config.Servers[i]);
                                }

                                xmlSerializer.Serialize(writer, repository);
                                writer.Flush();
                            }
                        }
                    }
                    finally
                    {
                        // Placed in finally so the shared list, including the first server, is
                        // replaced even when writing fails.
                        ServerConfigDialogViewModel.RoutingServers.Servers = new List<ServerInfo>(_config.Servers);
                    }
                })).Wait();
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.GetBaseException().Message);
            }
            finally
            {
                DialogResult = true;
                Close();
            }
        }

        /// <summary>
        /// Returns the edited copy when the details dialog closes with OK, and null on cancel or
        /// close.
        /// </summary>
        private ServerInfo OpenServerDetailsDialog(ServerInfo info)
        {
            var dlg = new ServerDetailsDialog(info)
            {
                Owner = this
            };
            
            dlg.ShowDialog();
            if (dlg.DialogResult == null || !dlg.DialogResult.Value)
            {
                return null;
            }
            
            return dlg.Info;
        }


        // Selected result on the dialog, returned to the caller.
        public ServerInfo SelectedServer => _config.SelectedServer;

        private void ServersListView_OnMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // A double click acts as OK: it saves and closes.
            OnOkCommandExecuted(null);
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Focuses the selected item only when that item is itself a FrameworkElement.
            if (ServersListView.SelectedItem is FrameworkElement element)
            {
                element.Focus();
            }
        }
    }
}
