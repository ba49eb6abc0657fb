// Stand-in for the Syncfusion splitter control and the grid's record navigation control, written
// on plain Windows Forms: up to 2 x 2 panes showing one grid model, split by bars the user drags,
// and a bar of buttons that moves the current record.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;

namespace Syncfusion.Windows.Forms
{
	[Flags]
	public enum DynamicSplitBars { None = 0, Horizontal = 1, Vertical = 2, Both = 3 }

	public class SplitterPaneEventArgs : EventArgs
	{
		public SplitterPaneEventArgs(Control control, int row, int column) { Control = control; Row = row; Column = column; }
		public Control Control { get; private set; }
		public int Row { get; private set; }
		public int Column { get; private set; }
	}

	public delegate void SplitterPaneEventHandler(object sender, SplitterPaneEventArgs e);

	/// <summary>
	/// Splits its area into up to two rows and two columns of panes. The first control added is the
	/// main pane; the others are made from it when the user drags a split bar into the area.
	/// </summary>
	public class SplitterControl : Control
	{
		private const int BarSize = 5;
		private const int MinPane = 20;

		private class SplitterInfo
		{
			private Control[,] splitterPanes = new Control[2, 2];
			internal Control[,] Panes { get { return splitterPanes; } }
		}

		private SplitterInfo splitterInfo = new SplitterInfo();
		private readonly Panel _hBar = new Panel();
		private readonly Panel _vBar = new Panel();
		private int _hSplit, _vSplit;
		private bool _addingPane;
		private BorderStyle _borderStyle = BorderStyle.Fixed3D;

		public SplitterControl()
		{
			foreach (Panel bar in new[] { _hBar, _vBar })
			{
				bar.BackColor = SystemColors.ControlDark;
				bar.MouseDown += delegate { bar.Capture = true; };
				bar.MouseMove += BarMouseMove;
				bar.MouseUp += BarMouseUp;
				Controls.Add(bar);
			}
			_hBar.Cursor = Cursors.VSplit;
			_vBar.Cursor = Cursors.HSplit;
		}

		public event SplitterPaneEventHandler PaneCreated;
		public event SplitterPaneEventHandler PaneClosing;

		public DynamicSplitBars SplitBars { get; set; } = DynamicSplitBars.Both;

		public BorderStyle BorderStyle
		{
			get { return _borderStyle; }
			set { _borderStyle = value; Invalidate(); }
		}

		private Control[,] Panes { get { return splitterInfo.Panes; } }

		/// <summary>The pane at the given place, or null.</summary>
		public Control GetPane(int row, int column) { return Panes[row, column]; }

		/// <summary>Left edge of the split between the left and right panes; 0 when not split.</summary>
		public int HSplitPos
		{
			get { return _hSplit; }
			set
			{
				_hSplit = value < MinPane || value > PaneArea.Width - MinPane ? 0 : value;
				UpdatePanes();
			}
		}

		/// <summary>Top edge of the split between the upper and lower panes; 0 when not split.</summary>
		public int VSplitPos
		{
			get { return _vSplit; }
			set
			{
				_vSplit = value < MinPane || value > PaneArea.Height - MinPane ? 0 : value;
				UpdatePanes();
			}
		}

		/// <summary>Takes the pane out and disposes it.</summary>
		public void DisposePane(int row, int column)
		{
			Control pane = Panes[row, column];
			if (pane == null)
				return;
			if (PaneClosing != null)
				PaneClosing(this, new SplitterPaneEventArgs(pane, row, column));
			Panes[row, column] = null;
			Controls.Remove(pane);
			pane.Dispose();
		}

		/// <summary>Makes the control for a new pane; by default another instance of the main pane's type.</summary>
		protected virtual Control CreatePane(Control main, int row, int column)
		{
			return (Control)Activator.CreateInstance(main.GetType());
		}

		/// <summary>Called when a pane is added, so derived controls can link the panes.</summary>
		protected virtual void OnPaneAdded(Control pane, int row, int column) { }

		protected override void OnControlAdded(ControlEventArgs e)
		{
			base.OnControlAdded(e);
			if (_addingPane || e.Control == _hBar || e.Control == _vBar || IsOwnPart(e.Control))
				return;
			if (Panes[0, 0] == null)
			{
				Panes[0, 0] = e.Control;
				OnPaneAdded(e.Control, 0, 0);
				PerformLayout();
			}
		}

		/// <summary>Whether the control is part of this control's own frame rather than a pane.</summary>
		protected virtual bool IsOwnPart(Control control) { return false; }

		/// <summary>The area the panes share.</summary>
		protected virtual Rectangle PaneArea { get { return ClientRectangle; } }

		private void UpdatePanes()
		{
			Control main = Panes[0, 0];
			if (main == null)
				return;
			bool cols = _hSplit > 0, rows = _vSplit > 0;
			EnsurePane(0, 1, cols);
			EnsurePane(1, 0, rows);
			EnsurePane(1, 1, cols && rows);
			PerformLayout();
		}

		private void EnsurePane(int row, int column, bool wanted)
		{
			if (wanted && Panes[row, column] == null)
			{
				Control pane = CreatePane(Panes[0, 0], row, column);
				Panes[row, column] = pane;
				_addingPane = true;
				Controls.Add(pane);
				_addingPane = false;
				OnPaneAdded(pane, row, column);
				if (PaneCreated != null)
					PaneCreated(this, new SplitterPaneEventArgs(pane, row, column));
			}
			else if (!wanted && Panes[row, column] != null)
			{
				DisposePane(row, column);
			}
		}

		protected override void OnLayout(LayoutEventArgs levent)
		{
			base.OnLayout(levent);
			Rectangle area = PaneArea;
			int left = _hSplit > 0 ? _hSplit : area.Width;
			int top = _vSplit > 0 ? _vSplit : area.Height;
			SetPane(0, 0, new Rectangle(area.X, area.Y, left, top));
			SetPane(0, 1, Rectangle.FromLTRB(area.X + left + BarSize, area.Y, area.Right, area.Y + top));
			SetPane(1, 0, Rectangle.FromLTRB(area.X, area.Y + top + BarSize, area.X + left, area.Bottom));
			SetPane(1, 1, Rectangle.FromLTRB(area.X + left + BarSize, area.Y + top + BarSize, area.Right, area.Bottom));
			bool canH = (SplitBars & DynamicSplitBars.Horizontal) != 0, canV = (SplitBars & DynamicSplitBars.Vertical) != 0;
			// Without a split, a short grip at the far edge lets the user drag one in.
			_hBar.Visible = canH;
			_vBar.Visible = canV;
			if (_hSplit > 0)
				_hBar.SetBounds(area.X + left, area.Y, BarSize, area.Height);
			else
				_hBar.SetBounds(area.Right - BarSize, area.Bottom - 16, BarSize, 16);
			if (_vSplit > 0)
				_vBar.SetBounds(area.X, area.Y + top, area.Width, BarSize);
			else
				_vBar.SetBounds(area.Right - 16, area.Y, 16, BarSize);
			_hBar.BringToFront();
			_vBar.BringToFront();
		}

		private void SetPane(int row, int column, Rectangle bounds)
		{
			Control pane = Panes[row, column];
			if (pane != null)
			{
				pane.Dock = DockStyle.None;
				pane.Bounds = bounds;
			}
		}

		private void BarMouseMove(object sender, MouseEventArgs e)
		{
			Panel bar = (Panel)sender;
			if (!bar.Capture || e.Button != MouseButtons.Left)
				return;
			Point p = PointToClient(bar.PointToScreen(e.Location));
			if (bar == _hBar)
				bar.Left = Math.Max(0, Math.Min(p.X, PaneArea.Right - BarSize));
			else
				bar.Top = Math.Max(0, Math.Min(p.Y, PaneArea.Bottom - BarSize));
		}

		private void BarMouseUp(object sender, MouseEventArgs e)
		{
			Panel bar = (Panel)sender;
			bar.Capture = false;
			Point p = PointToClient(bar.PointToScreen(e.Location));
			if (bar == _hBar)
				HSplitPos = p.X - PaneArea.X;
			else
				VSplitPos = p.Y - PaneArea.Y;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (_borderStyle == BorderStyle.Fixed3D)
				ControlPaint.DrawBorder3D(e.Graphics, ClientRectangle, Border3DStyle.Sunken);
			else if (_borderStyle == BorderStyle.FixedSingle)
				ControlPaint.DrawBorder(e.Graphics, ClientRectangle, SystemColors.ControlDark, ButtonBorderStyle.Solid);
		}
	}
}

namespace Syncfusion.Windows.Forms.Grid
{
	/// <summary>Buttons to the first, previous, next and last record, and a box with the record number.</summary>
	public class GridRecordNavigationBar : Control
	{
		private readonly Button _first = new Button(), _prev = new Button(), _next = new Button(), _last = new Button();
		private readonly TextBox _textBox = new TextBox();
		private readonly Label _count = new Label();

		internal event Action<int> Navigate;

		public GridRecordNavigationBar()
		{
			_first.Text = "|<"; _prev.Text = "<"; _next.Text = ">"; _last.Text = ">|";
			int x = 0;
			Font small = new Font(FontFamily.GenericSansSerif, 7f);
			foreach (Button b in new[] { _first, _prev, _next, _last })
			{
				b.Font = small; b.Padding = Padding.Empty; b.TabStop = false;
			}
			foreach (Button b in new[] { _first, _prev })
			{
				b.SetBounds(x, 0, 26, 20); x += 26;
			}
			_textBox.SetBounds(x, 0, 50, 20); x += 50;
			_textBox.TextAlign = HorizontalAlignment.Right;
			foreach (Button b in new[] { _next, _last })
			{
				b.SetBounds(x, 0, 26, 20); x += 26;
			}
			_count.SetBounds(x + 2, 2, 80, 18);
			_first.Click += delegate { Go(int.MinValue); };
			_prev.Click += delegate { Go(-1); };
			_next.Click += delegate { Go(1); };
			_last.Click += delegate { Go(int.MaxValue); };
			_textBox.KeyDown += delegate (object s, KeyEventArgs e)
			{
				int n;
				if (e.KeyCode == Keys.Enter && int.TryParse(_textBox.Text, out n) && Navigate != null)
				{
					Navigate(n);
					e.Handled = true;
				}
			};
			Controls.AddRange(new Control[] { _first, _prev, _textBox, _next, _last, _count });
			Size = new Size(x + 84, 20);
		}

		/// <summary>The box with the current record number.</summary>
		public TextBox TextBox { get { return _textBox; } }

		private int _current, _total;

		private void Go(int step)
		{
			if (Navigate == null)
				return;
			int target = step == int.MinValue ? 1 : step == int.MaxValue ? _total : _current + step;
			Navigate(Math.Max(1, Math.Min(_total, target)));
		}

		internal void ShowRecord(int current, int total)
		{
			_current = current;
			_total = total;
			_textBox.Text = current > 0 ? current.ToString() : "";
			_count.Text = "of " + total;
			_first.Enabled = _prev.Enabled = current > 1;
			_next.Enabled = _last.Enabled = current < total;
		}
	}

	/// <summary>Split panes of one grid model, with a record navigation bar below them.</summary>
	public class GridRecordNavigationControl : SplitterControl
	{
		private readonly GridRecordNavigationBar _navigationBar = new GridRecordNavigationBar();

		public GridRecordNavigationControl()
		{
			Controls.Add(_navigationBar);
			_navigationBar.Navigate += delegate (int record)
			{
				GridControlBase main = GetPane(0, 0) as GridControlBase;
				if (main != null && main.RowCount > 0)
					main.CurrentCell.MoveTo(record, Math.Max(1, main.CurrentCell.ColIndex));
			};
		}

		public GridRecordNavigationBar NavigationBar { get { return _navigationBar; } }
		public bool AllowAddNew { get; set; }
		public bool ThemesEnabled { get; set; }

		protected override bool IsOwnPart(Control control) { return control == _navigationBar; }

		protected override Rectangle PaneArea
		{
			get
			{
				Rectangle r = ClientRectangle;
				r.Height = Math.Max(0, r.Height - _navigationBar.Height);
				return r;
			}
		}

		protected override void OnLayout(LayoutEventArgs levent)
		{
			_navigationBar.SetBounds(0, Math.Max(0, ClientSize.Height - _navigationBar.Height), _navigationBar.Width, _navigationBar.Height);
			base.OnLayout(levent);
		}

		/// <summary>A new pane is a grid of the main pane's type showing the main pane's model.</summary>
		protected override Control CreatePane(Control main, int row, int column)
		{
			GridControlBase grid = main as GridControlBase;
			if (grid == null)
				return base.CreatePane(main, row, column);
			GridControlBase pane = (GridControlBase)Activator.CreateInstance(main.GetType(), grid.Model);
			pane.Font = grid.Font;
			pane.DefaultGridBorderStyle = grid.DefaultGridBorderStyle;
			pane.ExcelLikeSelectionFrame = grid.ExcelLikeSelectionFrame;
			pane.ExcelLikeCurrentCell = grid.ExcelLikeCurrentCell;
			pane.AllowDragSelectedCols = grid.AllowDragSelectedCols;
			pane.HScrollBehavior = grid.HScrollBehavior;
			pane.VScrollBehavior = grid.VScrollBehavior;
			pane.ShowRowHeaders = column == 0;
			pane.TopRowIndex = ((GridControlBase)(GetPane(row, 0) ?? main)).TopRowIndex;
			pane.LeftColIndex = ((GridControlBase)(GetPane(0, column) ?? main)).LeftColIndex;
			return pane;
		}

		protected override void OnPaneAdded(Control pane, int row, int column)
		{
			GridControlBase grid = pane as GridControlBase;
			if (grid == null)
				return;
			grid.ScrollPositionChanged += PaneScrolled;
			if (row == 0 && column == 0)
			{
				grid.CurrentCellActivated += delegate { UpdateNavigationBar(); };
				grid.ViewLayout.LayoutChanged += delegate { UpdateNavigationBar(); };
				UpdateNavigationBar();
			}
		}

		private void UpdateNavigationBar()
		{
			GridControlBase main = GetPane(0, 0) as GridControlBase;
			if (main != null && !main.IsDisposed)
				_navigationBar.ShowRecord(main.CurrentCell.RowIndex, main.RowCount);
		}

		/// <summary>Panes in one row scroll their rows together, panes in one column their columns.</summary>
		private void PaneScrolled(object sender, EventArgs e)
		{
			for (int r = 0; r < 2; r++)
				for (int c = 0; c < 2; c++)
				{
					if (GetPane(r, c) != sender)
						continue;
					GridControlBase source = (GridControlBase)sender;
					GridControlBase sameRow = GetPane(r, 1 - c) as GridControlBase;
					GridControlBase sameCol = GetPane(1 - r, c) as GridControlBase;
					if (sameRow != null)
						sameRow.TopRowIndex = source.TopRowIndex;
					if (sameCol != null)
						sameCol.LeftColIndex = source.LeftColIndex;
				}
		}
	}
}
