/*
 * Shows a message in a modal window and reports an OutputMode; the Overwrite button's command sets
 * Result, sets DialogResult to true and closes, while any other way of closing leaves Result at
 * its default of Overwrite.
 */
using System.Windows;
using DriveTime.Model;
using TeltaTro.AddIns.Common;

namespace DriveTime.Dialog
{
    /// <summary>
    /// Interaction logic for OverwritePromptDialog.xaml
    /// </summary>
    public partial class OverwritePromptDialog
    {
        public OverwritePromptDialog(string message)
        {
            Result = OutputMode.Overwrite;
            InitializeComponent();
            MessageTextBlock.Text = message;

            var cmd = new DelegateCommand(CommandExecuted);
            OverwriteButton.Command = cmd;
            OverwriteButton.CommandParameter = OutputMode.Overwrite;
        }

        private void CommandExecuted(object param)
        {
            // Any enum parameter is cast to OutputMode, so the button must pass an OutputMode
            // value; null or non-enum parameters leave the dialog open.
            if (param != null && param.GetType().IsEnum)
            {
                Result = (OutputMode)param;
                DialogResult = true;
                Close();
            }
        }

        public OutputMode Result { get; private set; }
    }
}
