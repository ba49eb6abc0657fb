/*
 * Joins two color-scheme lists, each with its own caption and item source, and re-reports a pick
 * from either one as a bubbling SelectedColorGroupChanged routed event of its own. The constructor
 * subscribes to the events of the inner FirstColorScheme and SecondColorScheme. Each handler takes
 * the ColorGroup from OriginalSource, records which list it came from in SelectedFromCollection,
 * and raises the outer event with the group as source. A listener can read SelectedItem and
 * SelectedFromCollection together after the event to learn both the group and its side.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using TeltaTro.Types.ColorPaletteUtilities;

namespace TeltaTro.Types.Controls
{
    /// <summary>
    /// Interaction logic for DualColorScheme.xaml
    /// </summary>
    public partial class DualColorScheme : UserControl, INotifyPropertyChanged
    {
        public enum WhichCollection{First,Second}
        /// <summary>
        /// Captions default to an empty string rather than null.
        /// </summary>
        public static readonly DependencyProperty FirstColorSchemeCaptionProperty =
            DependencyProperty.Register("FirstColorSchemeCaption", typeof(string), typeof(DualColorScheme),
                                        new PropertyMetadata(""));

        public static readonly DependencyProperty SecondColorSchemeCaptionProperty =
            DependencyProperty.Register("SecondColorSchemeCaption", typeof(string), typeof(DualColorScheme),
                                        new PropertyMetadata(""));

        /// <summary>
        /// The item source properties have no change callback, and this class only stores the
        /// collections.
        /// </summary>
        public static readonly DependencyProperty FirstColorSchemeItemSourceProperty =
            DependencyProperty.Register("FirstColorSchemeItemSource", typeof(ObservableCollection<ColorGroup>),
                                        typeof(DualColorScheme), new PropertyMetadata(null));

        public static readonly DependencyProperty SecondColorSchemeItemSourceProperty =
            DependencyProperty.Register("SecondColorSchemeItemSource", typeof(ObservableCollection<ColorGroup>),
                                        typeof(DualColorScheme), new PropertyMetadata(null));

        public static readonly RoutedEvent SelectedColorGroupChangedEvent =
            EventManager.RegisterRoutedEvent("SelectedColorGroupChanged", RoutingStrategy.Bubble,
                typeof(RoutedEventHandler), typeof(DualColorScheme));
        
        public DualColorScheme()
        {
            InitializeComponent();
            // The inner controls are created by InitializeComponent, so they are subscribed to
            // only after it runs.
            if (FirstColorScheme != null)
            {
                FirstColorScheme.SelectedColorGroupChanged += FirstColorScheme_SelectedColorGroupChanged;
            }

            if (SecondColorScheme != null)
            {
                SecondColorScheme.SelectedColorGroupChanged += SecondColorScheme_SelectedColorGroupChanged;
            }
        }

        /// <summary>
        /// First, the enum's zero value, until the first pick, and left unchanged when a pick
        /// carries no ColorGroup.
        /// </summary>
        public WhichCollection SelectedFromCollection { get; private set; }

        public string FirstColorSchemeCaption
        {
            get => (string) GetValue(FirstColorSchemeCaptionProperty);
            set => SetValue(FirstColorSchemeCaptionProperty, value);
        }

        public string SecondColorSchemeCaption
        {
            get => (string) GetValue(SecondColorSchemeCaptionProperty);
            set => SetValue(SecondColorSchemeCaptionProperty, value);
        }

        public ObservableCollection<ColorGroup> FirstColorSchemeItemSource
        {
            get => (ObservableCollection<ColorGroup>) GetValue(FirstColorSchemeItemSourceProperty);
            set => SetValue(FirstColorSchemeItemSourceProperty, value);
        }

        public ObservableCollection<ColorGroup> SecondColorSchemeItemSource
        {
            get => (ObservableCollection<ColorGroup>) GetValue(SecondColorSchemeItemSourceProperty);
            set => SetValue(SecondColorSchemeItemSourceProperty, value);
        }

        public ColorGroup SelectedItem { get; private set; }

        public event RoutedEventHandler SelectedColorGroupChanged
        {
            add { AddHandler(SelectedColorGroupChangedEvent, value); }
            remove { RemoveHandler(SelectedColorGroupChangedEvent, value); }
        }

        private void FirstColorScheme_SelectedColorGroupChanged(object sender, RoutedEventArgs e)
        {
            // SelectedItem is overwritten before the check, so a source that is not a ColorGroup
            // clears it to null and raises nothing, while SelectedFromCollection keeps its last
            // side.
            SelectedItem = e.OriginalSource as ColorGroup;
            if (SelectedItem != null)
            {
                // The side is recorded before raising so that handlers already see it.
                SelectedFromCollection = WhichCollection.First;
                RaiseSelectedColorGroupChangedEvent();
            }
        }

        private void SecondColorScheme_SelectedColorGroupChanged(object sender, RoutedEventArgs e)
        {
            // Same as the first handler, except that it records Second.
            SelectedItem = e.OriginalSource as ColorGroup;
            if (SelectedItem != null)
            {
                SelectedFromCollection = WhichCollection.Second;
                RaiseSelectedColorGroupChangedEvent();
            }
        }

        private void RaiseSelectedColorGroupChangedEvent()
        {
            // The group is the source, and handlers read it from OriginalSource.
            var handle = new RoutedEventArgs(SelectedColorGroupChangedEvent, SelectedItem);
            RaiseEvent(handle);
        }
        
        public event PropertyChangedEventHandler PropertyChanged;

        public void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, e);
            }
        }
    }
}
