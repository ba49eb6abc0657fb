using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using TeltaTro.Types;
using TeltaTro.Types.Data;
using TeltaTro.Types.Properties;

namespace TeltaTro.Controls
{
    /// <summary>
    /// The time slider of a map window: steps through the map's time periods, plays them at the
    /// map's playback speed, and pins, docks or closes itself.
    /// </summary>
    internal class TimeSeriesSliderControl : UserControl
    {
        private readonly Map _map;
        private readonly ITeltaTroApplication _application;
        private readonly Slider _slider = new Slider { IsSnapToTickEnabled = true, TickFrequency = 1, MinWidth = 100 };
        private readonly Button _playButton = new Button { Content = "\u25B6" };
        private readonly DispatcherTimer _timer = new DispatcherTimer();

        public TimeSeriesSliderControl(double width, Map map, ITeltaTroApplication application)
        {
            _map = map;
            _application = application;
            Width = width;

            var previous = new Button { Content = "\u25C0\u25C0", ToolTip = TeltaTro.Types.Properties.Resources.TimeSeriesSliderControl_PlayPrevButton_ToolTip };
            var next = new Button { Content = "\u25B6\u25B6", ToolTip = TeltaTro.Types.Properties.Resources.TimeSeriesSliderControl_PlayNextButton_ToolTip };
            var pin = new Button { Content = "\u25CF", ToolTip = TeltaTro.Types.Properties.Resources.TimeSeriesSliderControl_PinButton_ToolTip_Pin };
            var dock = new Button { Content = "\u21C5", ToolTip = TeltaTro.Types.Properties.Resources.TimeSeriesSliderControl_DockUpDown_ToolTip_Bottom };
            var close = new Button { Content = "\u2715", ToolTip = TeltaTro.Types.Properties.Resources.TimeSeriesSliderControl_CloseButton_ToolTip_Close };
            previous.Click += (s, e) => Step(-1);
            next.Click += (s, e) => Step(1);
            _playButton.Click += (s, e) => { _map.PlaybackPlaying = !_map.PlaybackPlaying; RefreshPlayPause(); };
            pin.Click += (s, e) => _map.PlaybackSliderPinned = !_map.PlaybackSliderPinned;
            dock.Click += (s, e) => _map.PlaybackSliderPlacedBottom = !_map.PlaybackSliderPlacedBottom;
            close.Click += (s, e) => _map.TimeEnabled = false;
            _slider.ValueChanged += (s, e) =>
            {
                if ((int)e.NewValue != _map.TimePeriodCurrent)
                {
                    _map.TimePeriodCurrent = (int)e.NewValue;
                }
            };
            _timer.Tick += (s, e) => Step(_map.PlaybackReverse ? -1 : 1);

            var panel = new DockPanel();
            foreach (var button in new[] { previous, _playButton, next })
            {
                DockPanel.SetDock(button, Dock.Left);
                panel.Children.Add(button);
            }
            foreach (var button in new[] { close, dock, pin })
            {
                DockPanel.SetDock(button, Dock.Right);
                panel.Children.Add(button);
            }
            panel.Children.Add(_slider);
            Content = panel;
        }

        /// <summary>
        /// Reads the number of periods and the current one from the map again.
        /// </summary>
        public void Refresh(object sender)
        {
            _slider.Maximum = Math.Max(0, _map.TimePeriodCount - 1);
            _slider.Value = Math.Max(0, _map.TimePeriodCurrent);
            RefreshPlayPause();
        }

        /// <summary>
        /// Shows play or pause and starts or stops stepping, as the map's playback state says.
        /// </summary>
        public void RefreshPlayPause()
        {
            _playButton.Content = _map.PlaybackPlaying ? "\u275A\u275A" : "\u25B6";
            _playButton.ToolTip = _map.PlaybackPlaying ? TeltaTro.Types.Properties.Resources.TimeSeriesSliderControl_PlayButton_ToolTip_Pause : TeltaTro.Types.Properties.Resources.TimeSeriesSliderControl_PlayButton_ToolTip_Play;
            if (_map.PlaybackPlaying)
            {
                _timer.Interval = TimeSpan.FromSeconds(_map.PlaybackSpeed > 0 ? 1 / _map.PlaybackSpeed : 1);
                _timer.Start();
            }
            else
            {
                _timer.Stop();
            }
        }

        private void Step(int step)
        {
            var count = _map.TimePeriodCount;
            if (count == 0)
            {
                return;
            }
            var period = _map.TimePeriodCurrent + step;
            if (period < 0 || period >= count)
            {
                if (!_map.PlaybackRepeat)
                {
                    _map.PlaybackPlaying = false;
                    RefreshPlayPause();
                    return;
                }
                period = (period + count) % count;
            }
            _map.TimePeriodCurrent = period;
            _slider.Value = period;
        }

        /// <summary>
        /// Writes the slider as it is drawn now to an image file at the given resolution (dots
        /// per inch): PNG, JPEG, GIF, TIFF or BMP (the other formats are written as PNG).
        /// </summary>
        public void PrintTimeSlider(double hRes, double vRes, string path, ImageFormat imageFormat)
        {
            var size = new Size(ActualWidth > 0 ? ActualWidth : Width, ActualHeight > 0 ? ActualHeight : DesiredSize.Height);
            Measure(size);
            Arrange(new Rect(size));
            var bitmap = new RenderTargetBitmap((int)Math.Ceiling(size.Width * hRes / 96), (int)Math.Ceiling(size.Height * vRes / 96), hRes, vRes, PixelFormats.Pbgra32);
            bitmap.Render(this);
            BitmapEncoder encoder;
            switch (imageFormat)
            {
                case ImageFormat.JPEG: encoder = new JpegBitmapEncoder(); break;
                case ImageFormat.GIF: encoder = new GifBitmapEncoder(); break;
                case ImageFormat.BMP: encoder = new BmpBitmapEncoder(); break;
                case ImageFormat.TIFF:
                case ImageFormat.TIFFLZW:
                case ImageFormat.TIFFG4:
                case ImageFormat.TIFFCMYK:
                case ImageFormat.GEOTIFF: encoder = new TiffBitmapEncoder(); break;
                default: encoder = new PngBitmapEncoder(); break;
            }
            encoder.Frames.Add(BitmapFrame.Create(bitmap));
            using (var stream = File.Create(path))
            {
                encoder.Save(stream);
            }
        }
    }
}
