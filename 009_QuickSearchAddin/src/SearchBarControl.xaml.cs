/*
 * Title-bar search control and an image converter. The control creates its own view model as its
 * data context. It exposes the commit, tool-help and help commands of the CommandSearchBox element
 * from its XAML, so setting them on the control sets them on the box.
 */
using System;
using System.Windows.Controls;
using AutoCompleteTextBox;

namespace QuickSearchAddin
{
    /// <summary>
    /// Interaction logic for SearchBarControl.xaml
    /// </summary>
    public partial class SearchBarControl : UserControl
    {
        public SearchBarControl()
        {
            InitializeComponent();
            DataContext = new SearchControlViewModel();
        }

		public DelegateCommand CommitCommand
		{
			get => CommandSearchBox.CommitCommand;
			set => CommandSearchBox.CommitCommand = value;
		}

		public DelegateCommand OpenToolHelpCommand
		{
			get => CommandSearchBox.OpenToolHelpCommand;
			set => CommandSearchBox.OpenToolHelpCommand = value;
		}

		public DelegateCommand GetHelpCommand
		{
			get => CommandSearchBox.GetHelpCommand;
			set => CommandSearchBox.GetHelpCommand = value;
		}
	}


	/// <summary>
	/// Maps null to DependencyProperty.UnsetValue so the binding uses its fallback instead of a
	/// null image; converting back does nothing.
	/// </summary>
	public class NullImageConverter : System.Windows.Data.IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			if (value == null)
			{
				return System.Windows.DependencyProperty.UnsetValue;
			}

			return value;
		}

		public object ConvertBack(object value, Type targetType, object parameter,
			System.Globalization.CultureInfo culture)
		{
			return System.Windows.Data.Binding.DoNothing;
		}
	}
}
