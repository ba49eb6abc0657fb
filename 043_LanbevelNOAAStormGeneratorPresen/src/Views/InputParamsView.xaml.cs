using System.Windows.Controls;

namespace Lanbevel.NOAAStormGenerator.Presentation.Views
{
    public partial class InputParamsView : UserControl
    {
        /// <summary>
        /// Location and rainfall options of the storm, and the temporal distribution method.
        /// </summary>
        public InputParamsView()
        {
            InitializeComponent();
        }
    }
}
