// Replacement of the AutoCompleteTextBox library's editor (the library is not served), on a plain
// WPF TextBox: as the text changes it asks its Provider for suggestions and lists them under the
// box; Enter (or a click on a suggestion) commits the chosen one through CommitCommand, F1 opens
// the tool's help through OpenToolHelpCommand.
using System.Collections;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace AutoCompleteTextBox.Editors
{
    /// <summary>
    /// Gives the suggestions for the text typed so far (null for none).
    /// </summary>
    public interface ISuggestionProvider
    {
        IEnumerable GetSuggestions(string filter);
    }

    public class AutoCompleteTextBox : TextBox
    {
        private readonly ListBox _suggestions = new ListBox();
        private readonly Popup _popup;

        public AutoCompleteTextBox()
        {
            _popup = new Popup { Child = _suggestions, PlacementTarget = this, Placement = PlacementMode.Bottom, StaysOpen = false };
            _suggestions.MouseUp += (s, e) => Commit();
        }

        public ISuggestionProvider Provider { get; set; }

        /// <summary>
        /// Run with the chosen suggestion.
        /// </summary>
        public DelegateCommand CommitCommand { get; set; }

        /// <summary>
        /// Opens the help of the tool the box belongs to.
        /// </summary>
        public DelegateCommand OpenToolHelpCommand { get; set; }

        /// <summary>
        /// Searches the host's help for a text.
        /// </summary>
        public DelegateCommand GetHelpCommand { get; set; }

        protected override void OnTextChanged(TextChangedEventArgs e)
        {
            base.OnTextChanged(e);
            var found = Provider?.GetSuggestions(Text)?.Cast<object>().ToList();
            _suggestions.ItemsSource = found;
            _popup.IsOpen = found != null && found.Count > 0;
        }

        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            if (e.Key == Key.Down && _popup.IsOpen)
            {
                _suggestions.SelectedIndex = System.Math.Min(_suggestions.SelectedIndex + 1, _suggestions.Items.Count - 1);
                e.Handled = true;
            }
            else if (e.Key == Key.Up && _popup.IsOpen)
            {
                _suggestions.SelectedIndex = System.Math.Max(_suggestions.SelectedIndex - 1, 0);
                e.Handled = true;
            }
            else if (e.Key == Key.Return)
            {
                Commit();
                e.Handled = true;
            }
            else if (e.Key == Key.F1)
            {
                OpenToolHelpCommand?.Execute(null);
                e.Handled = true;
            }
            base.OnPreviewKeyDown(e);
        }

        private void Commit()
        {
            var chosen = _suggestions.SelectedItem ?? (_suggestions.Items.Count > 0 ? _suggestions.Items[0] : null);
            if (chosen != null && CommitCommand != null && CommitCommand.CanExecute(chosen))
            {
                _popup.IsOpen = false;
                CommitCommand.Execute(chosen);
            }
        }
    }
}
