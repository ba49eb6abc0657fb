/*
 * Base for the solid, checked, line and tick scale bars. It holds the bar's size and its three
 * brushes, and raises PropertyChanged for each of them so that XAML bindings redraw.
 * LayoutScaleBarControl sets the size right after creating a bar and sets the brushes in
 * UpdateStyle.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Controls;
using System.Windows.Media;

namespace TeltaTro.MelsaNex.Samples.LayoutScaleBarAddIn.Views.Scalebars
{
    public class ScaleBarControlBase : UserControl, INotifyPropertyChanged
    {
        private double _scaleBarWidth;
        private double _scaleBarHeight;
        private SolidColorBrush _brush1;
        private SolidColorBrush _brush2;
        private SolidColorBrush _backgroundColor;

        /// <summary>
        /// The brush setters raise a change on every assignment, even when the same brush is
        /// assigned again.
        /// </summary>
        public SolidColorBrush Color1
        {
            get { return _brush1; }
            set
            {
                _brush1 = value;
                OnPropertyChanged("Color1");
            }
        }

        public SolidColorBrush Color2
        {
            get { return _brush2; }
            set
            {
                _brush2 = value;
                OnPropertyChanged("Color2");
            }
        }

        public SolidColorBrush BackgroundColor
        {
            get { return _backgroundColor; }
            set
            {
                _backgroundColor = value;
                OnPropertyChanged("BackgroundColor");
            }
        }

        public double ScaleBarWidth
        {
            get { return _scaleBarWidth; }
            set
            {
                // Only differences above 0.0001 count, so setting the same pixel size again raises
                // no change.
                if (Math.Abs(_scaleBarWidth - value) > .0001)
                {
                    _scaleBarWidth = value;
                    OnPropertyChanged("ScaleBarWidth");
                }
            }
        }

        public double ScaleBarHeight
        {
            get { return _scaleBarHeight; }
            set
            {
                if (Math.Abs(_scaleBarHeight - value) > .0001)
                {
                    _scaleBarHeight = value;
                    OnPropertyChanged("ScaleBarHeight");
                }

            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The setters pass their names explicitly; CallerMemberName fills in the name only when a
        /// caller leaves it out.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName]string propertyName=null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
