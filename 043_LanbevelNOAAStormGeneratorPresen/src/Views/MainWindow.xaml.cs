using Lanbevel.NOAAStormGenerator.Presentation.ViewModels;
using System.Windows;

namespace Lanbevel.NOAAStormGenerator.Presentation.Views
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Shows the view on top of MainViewModel's stack under a File/Help menu. The caller reads
        /// the result (ResultCodes) and the project from the view model in DataContext once the
        /// window has closed.
        /// </summary>
        public MainWindow()
        {
            InitializeComponent();
            DataContext = new MainViewModel { MainWindow = this };
        }
    }
}
