using System.Windows;
using System.Windows.Controls;

namespace TeltaTro.Types
{
    /// <summary>
    /// Represents a generic user control resource for holding custom WPF controls
    /// </summary>
    internal partial class CustomControlContainer : UserControl
    {
        /// <summary>
        /// Constructs a new instance of this custom container
        /// </summary>
        public CustomControlContainer()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The wpf control being contained
        /// </summary>
        public object Control
        {
            get { return this.Content; }
            // Content is set directly, so any object can be hosted. A non-visual object is
            // rendered through a content template or its ToString text.
            set { this.Content = value; }
        }
    }
}
