using System;
using System.Collections;
using System.Drawing;
using TeltaTro.Engine;
using TeltaTro.GeoObjectDocWrapper;
using TeltaTro.Geometry;
using TeltaTro.Styles;

namespace TeltaTro.Mapping.Legends
{
	using Point = System.Drawing.Point;
	using Rectangle = System.Drawing.Rectangle;

	/// <summary>
	/// How the frames of a legend are laid out.
	/// </summary>
	[Serializable]
	public class LegendFormat
	{
		public LegendFormat()
		{
			FrameAlignment = LegendFrameAlignment.Vertical;
			AutoPositionFrames = true;
			AutoSizeLegend = true;
		}

		public LegendFormat(LegendFrameAlignment frameAlignment, bool autoPositionFrames, bool autoSizeLegend,
			int framesPerRow, int framesPerColumn, int horizontalFramePadding, int verticalFramePadding)
		{
			FrameAlignment = frameAlignment;
			AutoPositionFrames = autoPositionFrames;
			AutoSizeLegend = autoSizeLegend;
			FramesPerRow = framesPerRow;
			FramesPerColumn = framesPerColumn;
			HorizontalFramePadding = horizontalFramePadding;
			VerticalFramePadding = verticalFramePadding;
		}

		public LegendFrameAlignment FrameAlignment { get; set; }

		/// <summary>Frames are placed by the legend; otherwise they keep their Left and Top.</summary>
		public bool AutoPositionFrames { get; set; }

		/// <summary>The legend takes the size of its frames.</summary>
		public bool AutoSizeLegend { get; set; }

		/// <summary>Frames in a row of a grid layout.</summary>
		public int FramesPerRow { get; set; }

		/// <summary>Frames in a column of a grid layout.</summary>
		public int FramesPerColumn { get; set; }

		/// <summary>Pixels between frames side by side.</summary>
		public int HorizontalFramePadding { get; set; }

		/// <summary>Pixels between frames one above the other.</summary>
		public int VerticalFramePadding { get; set; }
	}

	/// <summary>
	/// A legend of a map: frames that explain the map's themes and layers. It is a viewer of its
	/// own and can be drawn on the map as an adornment.
	/// </summary>
	public sealed class Legend : FeatureViewer, IAdornment
	{
		private readonly Map _map;
		private readonly LegendFrames _frames;
		private LegendFormat _format = new LegendFormat();
		private mLegendDoc _legendDoc;
		private Point _location;
		private bool _border = true;
		private System.Drawing.Pen _borderPen = new System.Drawing.Pen(Color.Black, 1);
		private Distance _zoom = new Distance(1, DistanceUnit.Mile);
		internal CallDelegator _legendDrawDelegator = new CallDelegator();

		internal Legend(Map map, Size size) : base(map.Handle, size, map.Legends)
		{
			_map = map;
			_legendDoc = InitForLegend();
			_frames = new LegendFrames(this);
		}

		/// <summary>The map whose themes and layers the legend explains.</summary>
		public Map Map
		{
			get { return _map; }
		}

		public LegendFrames Frames
		{
			get { return _frames; }
		}

		public LegendFormat Format
		{
			get { return _format; }
			set
			{
				if (value == null)
					throw new ArgumentNullException("Format");
				_format = value;
				PositionFrames();
			}
		}

		/// <summary>Whether a border is drawn around the legend.</summary>
		public bool Border
		{
			get { return _border; }
			set
			{
				_border = value;
				Invalidate();
			}
		}

		/// <summary>The background of the legend.</summary>
		public new SolidBrush BackgroundBrush
		{
			get { return base.BackgroundBrush as SolidBrush; }
			set { base.BackgroundBrush = value; }
		}

		/// <summary>The pen of the border.</summary>
		public System.Drawing.Pen BorderPen
		{
			get { return _borderPen; }
			set
			{
				_borderPen = value;
				Invalidate();
			}
		}

		/// <summary>The position of the legend on the map, in pixels.</summary>
		public Point Location
		{
			get { return _location; }
			set
			{
				_location = value;
				ViewChangedEventArgs e = new ViewChangedEventArgs();
				e.LocationChange = true;
				FireViewChangedEvent(e);
			}
		}

		internal mLegendDoc LegendDoc
		{
			get { return _legendDoc; }
		}

		/// <summary>The native view of the map the legend explains.</summary>
		internal mViewDoc ViewDoc
		{
			get { return _map.ViewDoc; }
		}

		public override Distance Zoom
		{
			get { return _zoom; }
			set { _zoom = value; }
		}

		public override bool Empty
		{
			get { return _frames.Count == 0; }
		}

		public override Size Size
		{
			get { return base.Size; }
			set
			{
				base.Size = value;
				OnViewSizeChanged();
			}
		}

		/// <summary>
		/// Places the frames side by side, or one above the other, in rows or columns of the format's size, and
		/// sizes the legend to them when it auto-sizes.
		/// </summary>
		internal void PositionFrames()
		{
			if (_frames == null)
				return;
			int perRow = _format.FramesPerRow > 0 ? _format.FramesPerRow : 1;
			int perColumn = _format.FramesPerColumn > 0 ? _format.FramesPerColumn : 1;
			int x = 0, y = 0, rowHeight = 0, columnWidth = 0, index = 0;
			int right = 0, bottom = 0;
			foreach (LegendFrame frame in _frames)
			{
				if (!frame.Visible)
					continue;
				if (_format.AutoPositionFrames)
				{
					switch (_format.FrameAlignment)
					{
						case LegendFrameAlignment.Horizontal:
							if (index > 0 && index % perRow == 0 && _format.FramesPerRow > 0)
							{
								x = 0;
								y += rowHeight + _format.VerticalFramePadding;
								rowHeight = 0;
							}
							frame.Left = x;
							frame.Top = y;
							x += frame.Width + _format.HorizontalFramePadding;
							rowHeight = Math.Max(rowHeight, frame.Height);
							break;
						default:
							if (index > 0 && index % perColumn == 0 && _format.FramesPerColumn > 0)
							{
								y = 0;
								x += columnWidth + _format.HorizontalFramePadding;
								columnWidth = 0;
							}
							frame.Left = x;
							frame.Top = y;
							y += frame.Height + _format.VerticalFramePadding;
							columnWidth = Math.Max(columnWidth, frame.Width);
							break;
					}
				}
				right = Math.Max(right, frame.Left + frame.Width);
				bottom = Math.Max(bottom, frame.Top + frame.Height);
				index++;
			}
			if (_format.AutoSizeLegend && index > 0)
				Size = new Size(right, bottom);
			Invalidate();
		}

		/// <summary>Rebuilds every frame from the current themes and layers of the map.</summary>
		public void Regenerate()
		{
			foreach (LegendFrame frame in _frames)
				frame.Regenerate();
			PositionFrames();
		}

		public override void Draw(Graphics graphics, Rectangle updateArea)
		{
			Draw(graphics, updateArea, Point.Empty, false);
		}

		public void Draw(Graphics graphics, Rectangle updateArea, Point drawPnt)
		{
			Draw(graphics, updateArea, drawPnt, false);
		}

		/// <summary>Draws the background, the visible frames and the border at drawPnt.</summary>
		internal void Draw(Graphics graphics, Rectangle updateArea, Point drawPnt, bool printing)
		{
			Rectangle bounds = new Rectangle(drawPnt, Size);
			if (BackgroundBrush != null)
				graphics.FillRectangle(BackgroundBrush, bounds);
			foreach (LegendFrame frame in _frames)
			{
				if (frame.Visible)
					frame.Draw(graphics, updateArea, new Point(drawPnt.X + frame.Left, drawPnt.Y + frame.Top));
			}
			if (_border && _borderPen != null)
				graphics.DrawRectangle(_borderPen, bounds.X, bounds.Y, bounds.Width - 1, bounds.Height - 1);
		}

		public override void ReleaseResources()
		{
			_frames.Clear();
			if (_legendDoc != null)
			{
				_legendDoc.Dispose();
				_legendDoc = null;
			}
			base.ReleaseResources();
		}
	}

	/// <summary>
	/// The legends of a map.
	/// </summary>
	public sealed class LegendFactory : IEnumerable
	{
		private readonly Map _map;
		private readonly ArrayList _legends = new ArrayList();
		private int _nameCounter;

		internal LegendFactory(Map map)
		{
			_map = map;
		}

		public event CollectionEventHandler Added;
		public event CollectionEventHandler Removed;

		public int Count
		{
			get { return _legends.Count; }
		}

		public Legend this[int index]
		{
			get { return (Legend)_legends[index]; }
		}

		/// <summary>The legend with the alias (compared without case), or null.</summary>
		public Legend this[string alias]
		{
			get
			{
				foreach (Legend legend in _legends)
				{
					if (string.Compare(legend.Alias, alias, true) == 0)
						return legend;
				}
				return null;
			}
		}

		/// <summary>Creates a legend of the map with a new unique alias.</summary>
		public Legend CreateLegend(Size size)
		{
			Legend legend = new Legend(_map, size);
			string alias;
			do
				alias = "Legend" + (++_nameCounter);
			while (this[alias] != null);
			legend.Name = alias;
			legend.Alias = alias;
			_legends.Add(legend);
			if (Added != null)
				Added(this, new CollectionEventArgs(legend, _legends.Count - 1));
			return legend;
		}

		public bool Contains(Legend legend)
		{
			return _legends.Contains(legend);
		}

		public void Remove(Legend legend)
		{
			int index = _legends.IndexOf(legend);
			if (index < 0)
				return;
			_legends.RemoveAt(index);
			legend.ReleaseResources();
			if (Removed != null)
				Removed(this, new CollectionEventArgs(legend, index));
		}

		public void Clear()
		{
			while (_legends.Count > 0)
				Remove((Legend)_legends[_legends.Count - 1]);
		}

		public IEnumerator GetEnumerator()
		{
			return _legends.GetEnumerator();
		}
	}
}
