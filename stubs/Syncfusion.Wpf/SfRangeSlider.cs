// Stand-in for the Syncfusion WPF range slider, written on plain WPF: a track with two thumbs that
// pick the start and end of a range between Minimum and Maximum.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Shapes;

namespace Syncfusion.Windows.Controls.Input
{
	public class SfRangeSlider : ContentControl, IDisposable
	{
		public static readonly DependencyProperty MinimumProperty = DependencyProperty.Register("Minimum", typeof(double), typeof(SfRangeSlider), new PropertyMetadata(0.0, Changed));
		public static readonly DependencyProperty MaximumProperty = DependencyProperty.Register("Maximum", typeof(double), typeof(SfRangeSlider), new PropertyMetadata(100.0, Changed));
		public static readonly DependencyProperty RangeStartProperty = DependencyProperty.Register("RangeStart", typeof(double), typeof(SfRangeSlider), new PropertyMetadata(0.0, Changed));
		public static readonly DependencyProperty RangeEndProperty = DependencyProperty.Register("RangeEnd", typeof(double), typeof(SfRangeSlider), new PropertyMetadata(100.0, Changed));

		private readonly Canvas _canvas = new Canvas();
		private readonly Rectangle horizontalIncreaseRect = new Rectangle { Height = 4, Fill = Brushes.LightGray };
		private readonly Rectangle horizontalDecreaseRect = new Rectangle { Height = 4, Fill = Brushes.SteelBlue };
		private readonly Thumb horizontalRangeStartThumb = new Thumb { Width = 12, Height = 18 };
		private readonly Thumb horizontalRangeEndThumb = new Thumb { Width = 12, Height = 18 };
		private readonly ToolTip horizontalRangeStartThumbToolTip = new ToolTip();
		private readonly ToolTip horizontalRangeEndThumbToolTip = new ToolTip();

		public SfRangeSlider()
		{
			horizontalRangeStartThumb.ToolTip = horizontalRangeStartThumbToolTip;
			horizontalRangeEndThumb.ToolTip = horizontalRangeEndThumbToolTip;
			horizontalRangeStartThumb.DragDelta += delegate (object s, DragDeltaEventArgs e) { RangeStart = Math.Min(RangeEnd, Clamp(RangeStart + ToValue(e.HorizontalChange))); };
			horizontalRangeEndThumb.DragDelta += delegate (object s, DragDeltaEventArgs e) { RangeEnd = Math.Max(RangeStart, Clamp(RangeEnd + ToValue(e.HorizontalChange))); };
			_canvas.Children.Add(horizontalIncreaseRect);
			_canvas.Children.Add(horizontalDecreaseRect);
			_canvas.Children.Add(horizontalRangeStartThumb);
			_canvas.Children.Add(horizontalRangeEndThumb);
			_canvas.SizeChanged += delegate { Arrange(); };
			MinHeight = 22;
			Content = _canvas;
		}

		public double Minimum { get { return (double)GetValue(MinimumProperty); } set { SetValue(MinimumProperty, value); } }
		public double Maximum { get { return (double)GetValue(MaximumProperty); } set { SetValue(MaximumProperty, value); } }
		public double RangeStart { get { return (double)GetValue(RangeStartProperty); } set { SetValue(RangeStartProperty, value); } }
		public double RangeEnd { get { return (double)GetValue(RangeEndProperty); } set { SetValue(RangeEndProperty, value); } }

		private double TrackWidth { get { return Math.Max(1, _canvas.ActualWidth - horizontalRangeEndThumb.Width); } }
		private double ToValue(double pixels) { return pixels * (Maximum - Minimum) / TrackWidth; }
		private double ToPixels(double value) { return Maximum > Minimum ? (value - Minimum) * TrackWidth / (Maximum - Minimum) : 0; }
		private double Clamp(double v) { return Math.Max(Minimum, Math.Min(Maximum, v)); }

		private static void Changed(DependencyObject d, DependencyPropertyChangedEventArgs e) { ((SfRangeSlider)d).Arrange(); }

		/// <summary>Places the thumbs at the range ends and the highlighted track between them.</summary>
		private void Arrange()
		{
			double y = Math.Max(0, (_canvas.ActualHeight - horizontalRangeStartThumb.Height) / 2);
			double x1 = ToPixels(RangeStart), x2 = ToPixels(RangeEnd);
			double half = horizontalRangeEndThumb.Width / 2;
			Canvas.SetLeft(horizontalIncreaseRect, half);
			Canvas.SetTop(horizontalIncreaseRect, y + 7);
			horizontalIncreaseRect.Width = TrackWidth;
			Canvas.SetLeft(horizontalDecreaseRect, x1 + half);
			Canvas.SetTop(horizontalDecreaseRect, y + 7);
			horizontalDecreaseRect.Width = Math.Max(0, x2 - x1);
			Canvas.SetLeft(horizontalRangeStartThumb, x1);
			Canvas.SetTop(horizontalRangeStartThumb, y);
			Canvas.SetLeft(horizontalRangeEndThumb, x2);
			Canvas.SetTop(horizontalRangeEndThumb, y);
			horizontalRangeStartThumbToolTip.Content = RangeStart.ToString("G4");
			horizontalRangeEndThumbToolTip.Content = RangeEnd.ToString("G4");
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
				_canvas.Children.Clear();
		}
	}
}
