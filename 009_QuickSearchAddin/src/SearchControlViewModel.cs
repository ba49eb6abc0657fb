/*
 * View model for the search control that holds the selected result and the caption. Each setter
 * raises PropertyChanged with the property's name, supplied by CallerMemberName, even when the
 * value is unchanged.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace QuickSearchAddin
{
	public class SearchControlViewModel : INotifyPropertyChanged
	{
		private ISearchData _selectedCommand;
		private string _caption;

		public ISearchData SelectedCommand { get => _selectedCommand; set { _selectedCommand = value; RaisePropertyChanged(); } }

		public string Caption { get => _caption; set { _caption = value; RaisePropertyChanged(); } }

		public event PropertyChangedEventHandler PropertyChanged;

		private void RaisePropertyChanged([CallerMemberName] string propertyName = null)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}
	}
}
