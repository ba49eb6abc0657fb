/*
 * Extends the grid with three kinds of behaviour. Hook events let an outside handler claim key,
 * mouse and cursor messages before the base grid sees them. Extra painting and borders mark where
 * rows or columns are hidden and where a selection reaches into hidden cells. The selection is
 * snapshotted in OnSelectionChanging so OnSelectionChanged can compare it with the new one. That
 * comparison and the hide events invalidate ranges widened to the nearest visible neighbours, so
 * the borders set in OnPrepareViewStyleInfo repaint. BottomRowIndex and RightColIndex report the
 * last usefully visible row and column.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;
using Control = System.Windows.Forms.Control;
using MouseEventArgs = System.Windows.Forms.MouseEventArgs;
using TeltaTro.Windows.Controls;
using System.Drawing;
using Syncfusion.Drawing;

namespace TeltaTro.Browser.Windows
{
	internal class InternalGridControl : GridControl
	{
		/// <summary>
		/// Snapshot of the selection taken just before it changes. It is filled in
		/// OnSelectionChanging and read in OnSelectionChanged, so the comparison is only correct
		/// when that pair runs in order.
		/// </summary>
		private GridRangeInfoList _oldSelectionRanges = new GridRangeInfoList();

		public InternalGridControl() : base()
		{
		}

		public InternalGridControl(GridModel model) : base(model)
		{
		}

		#region Calculate BottomRowIndex

		#region BottomRowVisibleHeight
		private int BottomRowVisibleHeight
		{
			get
			{
				// Visible height of the last row, measured up from the bottom of the grid
				return this.GridBounds.Bottom - this.ViewLayout.ClientRowColToPoint(this.ViewLayout.LastVisibleRow,0).Y;
			}
		}
		#endregion

		#region BottomRowIndex
		/// <summary>
		/// Returns the row index of the last visibile row
		/// </summary>
		public int BottomRowIndex
		{
			get
			{
				// Example: if LastVisibleRow is 20 but only 3 pixels of it show, the result is 19.
				// The result never drops below 1, even when no data row fits.
				int itemLocation = this.ViewLayout.LastVisibleRow;
				// Modify the BottomRowIndex value if a row is partially visible and less than 5 pixels of it are shown
                if (this.ViewLayout.HasPartialVisibleRows && BottomRowVisibleHeight < 5)
					itemLocation--;
                // Check if we still have a valid BottomRowIndex
				return itemLocation > 0 ? itemLocation : 1;
			}
		}
		#endregion

		#endregion

		#region Calculate RightColIndex
		#region RightColVisibleWidth
		private int RightColVisibleWidth
		{
			get
			{
				// Visible width of the last column, measured from the right edge of the grid
				return this.GridBounds.Right - this.ViewLayout.ClientRowColToPoint(0, ViewLayout.LastVisibleCol).X;
			}
		}
		#endregion

		#region RightColIndex
		/// <summary>
		/// Returns the column index of the right most visible column
		/// </summary>
		public int RightColIndex
		{
			// Mirrors BottomRowIndex for columns: a last column showing fewer than 5 pixels is not
			// counted, and the lowest result is column 1.
			get
			{
				// Initialize the item location
				int itemLocation = this.ViewLayout.LastVisibleCol;
				// Modify the RightColIndex value if a col is partially visible and less than 5 pixels of it are shown
                if (this.ViewLayout.HasPartialVisibleCols && RightColVisibleWidth < 5)
					itemLocation--;
				// Returns the column index of the right most visible column.
				return itemLocation > 0 ? itemLocation : 1;
			}
		}
		#endregion
		#endregion

		/// <summary>
		/// A HandleKeyDown subscriber can set Handled to keep the base grid from processing the
		/// key; otherwise the base still runs after the handler. The mouse, wheel and cursor
		/// overrides below follow the same pattern.
		/// </summary>
		protected override void OnKeyDown(KeyEventArgs e)
		{
            if (HandleKeyDown != null)
			{
                HandleKeyDown(this, e);
				if (e.Handled)
					return;
			}
			base.OnKeyDown (e);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
            if (HandleMouseDown != null)
			{
				HandleMouseEventArgs mea = new HandleMouseEventArgs(e);
                HandleMouseDown(this, mea);
				if (mea.Handled)
					return;
			}
			int rowIndex;
			int columnIndex;
			// A right-click on a cell already inside the selection returns here and is not handed
			// to the base mouse-down handling. PointToRowCol must succeed first, so clicks that
			// map to no cell fall through to the base.
			if (e.Button == MouseButtons.Right && 
				PointToRowCol(new Point(e.X,e.Y),out rowIndex, out columnIndex)&&
				Model.SelectedRanges.AnyRangeContains(GridRangeInfo.Cell(rowIndex,columnIndex)))
				return;
			base.OnMouseDown (e);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
            if (HandleMouseUp != null)
			{
				HandleMouseEventArgs mea = new HandleMouseEventArgs(e);
                HandleMouseUp(this, mea);
				if (mea.Handled)
					return;
			}
			base.OnMouseUp (e);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
            if (HandleMouseMove != null)
			{
				HandleMouseEventArgs mea = new HandleMouseEventArgs(e);
                HandleMouseMove(this, mea);
				if (mea.Handled)
					return;
			}
			base.OnMouseMove (e);
		}

		protected override void OnMouseWheel(MouseEventArgs e)
		{
            if (HandleMouseWheel != null)
			{
				HandleMouseEventArgs mea = new HandleMouseEventArgs(e);
                HandleMouseWheel(this, mea);
				if (mea.Handled)
					return;
			}
			base.OnMouseWheel (e);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint (e);
            Rectangle clip = e.ClipRectangle;
			Color backColor = this.GetBackgroundColor();
			backColor = this.GetBackColor(backColor);
			// When every column is hidden and the view has scrolled past the last one, the area
			// beyond the row-header column (to its left in right-to-left layout) is filled with
			// the grid's back colour. The local clip is then narrowed to end where that filled
			// area starts.
			if (ColHiddenEntries.Count == ColCount && LeftColIndex > ColCount)
			{
				Rectangle area;
				if (this.IsRightToLeft())
				{
					Point p = ViewLayout.ClientRowColToPoint(0,1,GridCellSizeKind.StaticCellWidths);
					area = Rectangle.FromLTRB(GridBounds.X,GridBounds.Y,p.X,GridBounds.Bottom);
				}
				else
				{
					area = new Rectangle(ViewLayout.ClientRowColToPoint(0,1,GridCellSizeKind.StaticCellWidths),GridBounds.Size);
				}

				area.Intersect(clip);
				if (area.Width > 0)
					BrushPaint.FillRectangle(e.Graphics, area, backColor);
				if (area.Left > clip.Left)
					clip.Width = area.Left - clip.Left;
			}

			// Same idea for rows: when all rows are hidden and TopRowIndex is past RowCount, the
			// part of the clip below the header row is filled.
			if (RowHiddenEntries.Count == RowCount && TopRowIndex > RowCount)
			{
				Point p = ViewLayout.ClientRowColToPoint(1,0,GridCellSizeKind.StaticCellHeights);
                Rectangle r = new Rectangle(new Point(GridBounds.X, p.Y), GridBounds.Size);

				r.Intersect(clip);
				if (r.Height > 0)
					BrushPaint.FillRectangle(e.Graphics, r, backColor);
			}
		}

		protected override void OnSetCursor(ref Message m)
		{
            if (HandleCursorChanging != null)
			{
				HandleCursorChangingEventArgs hocea = new HandleCursorChangingEventArgs();
                HandleCursorChanging(this, hocea);
				if (hocea.Handled)
					return;
			}
			base.OnSetCursor(ref m);
		}

        /// <summary>
        /// Each event is raised before the matching base handler; setting Handled on its args
        /// suppresses the base behaviour.
        /// </summary>
        public event HandleCursorChangingEventHandler HandleCursorChanging;
        public event HandleMouseEventHandler HandleMouseDown;
        public event HandleMouseEventHandler HandleMouseUp;
        public event HandleMouseEventHandler HandleMouseMove;
        public event HandleMouseEventHandler HandleMouseWheel;
        public event HandleKeyEventHandler HandleKeyDown;

		#region Border Hiding
		protected override void OnColsHidden(GridRowColHiddenEventArgs e)
		{
			// Walk outward from the reported span while columns read as hidden, stopping at column
			// 0 or ColCount, so the invalidated area takes in the visible neighbours whose borders
			// mark the gap. Example: with columns 3 to 6 hidden and 2 and 7 visible, a change
			// reported for 4..5 invalidates columns 2..7.
			int iFrom = e.From;
			for (; iFrom > 0 && Cols.Hidden[iFrom]; iFrom-- ){}
			int iTo = e.To;
			for (; iTo < ColCount && Cols.Hidden[iTo]; iTo++ ){}

			Invalidate(RangeInfoToRectangle(GridRangeInfo.Cols(iFrom,iTo)));
			base.OnColsHidden (e);
		}

		protected override void OnRowsHidden(GridRowColHiddenEventArgs e)
		{
			// Same outward walk as OnColsHidden, over rows.
			int iFrom = e.From;
			for (; iFrom > 0 && Rows.Hidden[iFrom]; iFrom-- ){}

			int iTo = e.To;
			for (; iTo < RowCount && Rows.Hidden[iTo]; iTo++ ){}

			Invalidate(RangeInfoToRectangle(GridRangeInfo.Rows(iFrom,iTo)));
			base.OnRowsHidden (e);
		}


		#endregion

		#region Selection Changing and Hiding
		protected override void OnSelectionChanging(GridSelectionChangingEventArgs e)
		{
			// Copy the current selection before the base raises the change, giving
			// OnSelectionChanged a before-image. Clear comes first so ranges from the previous
			// change do not linger.
			_oldSelectionRanges.Clear();
			if (this.Model.SelectedRanges.Count > 0)
				this.Model.SelectedRanges.CopyTo(_oldSelectionRanges, 0);
			base.OnSelectionChanging (e);
		}

		protected override void OnSelectionChanged(GridSelectionChangedEventArgs e)
		{
			// Make sure we always include the header row in the selection
			if (Model.SelectedRanges.AnyRangeContains(GridRangeInfo.Rows(1,RowCount)) && !Model.SelectedRanges.AnyRangeContains(GridRangeInfo.Row(0)))
			{
				// Row 0 is added only when some range already covers rows 1..RowCount and row 0 is
				// not yet selected; the header row is then invalidated so it repaints as selected.
				Model.SelectedRanges.Add(GridRangeInfo.Row(0));
				Invalidate(RangeInfoToRectangle(GridRangeInfo.Row(0)));
			}

			// newRanges ends up holding ranges that were selected before but no longer are;
			// oldRanges, built below, holds ranges selected now that were not before.
			GridRangeInfoList newRanges = new GridRangeInfoList();
			foreach (GridRangeInfo range in _oldSelectionRanges)
			{
				if (!Model.SelectedRanges.Contains(range))
					newRanges.Add(range);
			}

			GridRangeInfoList oldRanges = new GridRangeInfoList();
			foreach (GridRangeInfo range in Model.SelectedRanges)
			{
				if (!_oldSelectionRanges.Contains(range))
				{
					oldRanges.Add(range);
				}
			}

			

			// process new ranges
			foreach (GridColHidden colHidden in ColHiddenEntries)
			{
				// For each hidden column, the added and removed ranges touching it are widened
				// across the run of hidden columns to the visible neighbours and invalidated. This
				// lets the selection borders PrepareHiddenSelectionBorder puts on those neighbours
				// appear or vanish. newRangesThatIntersectColumn is drawn from oldRanges (the
				// added ranges) and oldRangesThatIntersectColumn from newRanges (the removed
				// ones).
				GridRangeInfo columnRange = GridRangeInfo.Col(colHidden.ColIndex);
				GridRangeInfoList newRangesThatIntersectColumn = oldRanges.GetRangesIntersecting(columnRange);
				GridRangeInfoList oldRangesThatIntersectColumn = newRanges.GetRangesIntersecting(columnRange);
				int iFrom = colHidden.ColIndex;
				for (; iFrom > 0 && Cols.Hidden[iFrom]; iFrom-- ){}
				int iTo = colHidden.ColIndex;
				for (; iTo < ColCount && Cols.Hidden[iTo]; iTo++ ){}

				foreach (GridRangeInfo rangeThatIntersectColumn in newRangesThatIntersectColumn)
				{
					Invalidate(this.RangeInfoToRectangle(ExpandRangeColumns(rangeThatIntersectColumn,iFrom,iTo)));
				}

				foreach (GridRangeInfo rangeThatIntersectColumn in oldRangesThatIntersectColumn)
				{
					Invalidate(this.RangeInfoToRectangle(ExpandRangeColumns(rangeThatIntersectColumn,iFrom,iTo)));
				}
			}

			foreach (GridRowHidden rowHidden in RowHiddenEntries)
			{
				// Row counterpart of the column loop above, widening ranges through hidden rows
				// with ExpandRangeRows.
				GridRangeInfo rowRange = GridRangeInfo.Row(rowHidden.RowIndex);
				GridRangeInfoList newRangesThatIntersectRows = oldRanges.GetRangesIntersecting(rowRange);
				GridRangeInfoList oldRangesThatIntersectRows = newRanges.GetRangesIntersecting(rowRange);

				int iFrom = rowHidden.RowIndex;
				for (; iFrom > 0 && Rows.Hidden[iFrom]; iFrom-- ){}

				int iTo = rowHidden.RowIndex;
				for (; iTo < RowCount && Rows.Hidden[iTo]; iTo++ ){}

				foreach (GridRangeInfo rangeThatIntersectRows in newRangesThatIntersectRows)
				{
					Invalidate(this.RangeInfoToRectangle(ExpandRangeRows(rangeThatIntersectRows,iFrom,iTo)));
				}

				foreach (GridRangeInfo rangeThatIntersectRows in oldRangesThatIntersectRows)
				{
					Invalidate(this.RangeInfoToRectangle(ExpandRangeRows(rangeThatIntersectRows,iFrom,iTo)));
				}
			}
			// Must also update headers to paint headers as selected.
			if (this.ExcelLikeSelectionFrame)
			{
				// With the Excel-like frame, OnPrepareViewStyleInfo tints header cells for
				// selected rows and columns, so the header strips of every added and removed range
				// are invalidated too.
				foreach (GridRangeInfo range in newRanges)
				{
					Invalidate(this.RangeInfoToRectangle(GetColumnHeaderRange(range)));
					Invalidate(this.RangeInfoToRectangle(GetRowHeaderRange(range)));
				}

				foreach (GridRangeInfo range in oldRanges)
				{
					Invalidate(this.RangeInfoToRectangle(GetColumnHeaderRange(range)));
					Invalidate(this.RangeInfoToRectangle(GetRowHeaderRange(range)));
				}

			}
			base.OnSelectionChanged (e);
		}

		/// <summary>
		/// Keeps the row span of a cell or row range but replaces its columns with from..to; column
		/// and table ranges become whole columns from..to. Example: Cells(2,3,5,3) with from 2 and
		/// to 6 gives Cells(2,2,5,6). Empty and unknown types give an empty range.
		/// </summary>
		static private GridRangeInfo ExpandRangeColumns(GridRangeInfo range, int from, int to)
		{
			switch (range.RangeType)
			{
				case GridRangeInfoType.Cells:
				case GridRangeInfoType.Rows:
					return GridRangeInfo.Cells(range.Top, from, range.Bottom, to);
				case GridRangeInfoType.Cols:
				case GridRangeInfoType.Table:
					return GridRangeInfo.Cols(from,to);
				case GridRangeInfoType.Empty:
				default:
					return GridRangeInfo.EmptyRange();
			}
		}

		/// <summary>
		/// Row counterpart: keeps the column span of a cell or column range and swaps in rows
		/// from..to; row and table ranges become whole rows from..to.
		/// </summary>
		static private GridRangeInfo ExpandRangeRows(GridRangeInfo range, int from, int to)
		{
			switch (range.RangeType)
			{
				case GridRangeInfoType.Cells:
				case GridRangeInfoType.Cols:
					return GridRangeInfo.Cells(from, range.Left, to, range.Right);
				case GridRangeInfoType.Rows:
				case GridRangeInfoType.Table:
					return GridRangeInfo.Rows(from,to);
				case GridRangeInfoType.Empty:
				default:
					return GridRangeInfo.EmptyRange();
			}
		}

		/// <summary>
		/// Maps a range to its cells in header column 0. Column and table ranges span every row, so
		/// only the rows on screen, TopRowIndex to LastVisibleRow, are returned.
		/// </summary>
		private GridRangeInfo GetRowHeaderRange(GridRangeInfo range)
		{
			switch (range.RangeType)
			{
				case GridRangeInfoType.Cells:
				case GridRangeInfoType.Rows:
					return GridRangeInfo.Cells(range.Top, 0, range.Bottom, 0);
				case GridRangeInfoType.Cols:
				case GridRangeInfoType.Table:
					return GridRangeInfo.Cells(TopRowIndex,0, ViewLayout.LastVisibleRow, 0);
				case GridRangeInfoType.Empty:
				default:
					return GridRangeInfo.EmptyRange();
			}
		}

		/// <summary>
		/// Maps a range to its cells in header row 0, limiting whole-row and table ranges to the
		/// columns on screen, LeftColIndex to LastVisibleCol.
		/// </summary>
		private GridRangeInfo GetColumnHeaderRange(GridRangeInfo range)
		{
			switch (range.RangeType)
			{
				case GridRangeInfoType.Cells:
				case GridRangeInfoType.Cols:
					return GridRangeInfo.Cells(0,range.Left,  0, range.Right);
				case GridRangeInfoType.Rows:
				case GridRangeInfoType.Table:
					return GridRangeInfo.Cells(0,LeftColIndex, 0, ViewLayout.LastVisibleCol);
				case GridRangeInfoType.Empty:
				default:
					return GridRangeInfo.EmptyRange();
			}
		}
		#endregion

		#region Resizing
		protected override void OnResizingColumns(GridResizingColumnsEventArgs e)
		{
			// The base runs first, so any cancellation it sets is honoured by the !e.Cancel tests
			// below.
			base.OnResizingColumns (e);
			// if the user resizes all columns to a width of zero then the
			// columns should be hidden
			if (!e.Cancel && e.Reason == GridResizeCellsReason.SizeUserDouble && e.Width == 0  && e.Columns.IsTable )
			{
				// A SizeUserDouble resize of the whole table to width 0 hides columns 1..ColCount
				// instead, leaving header column 0 alone, and cancels the resize itself.
				Model.HideCols.SetRange(1, Model.ColCount, true);
				e.Cancel = true;
			}
			if (!e.Cancel && e.Reason == GridResizeCellsReason.SizeUserInterface && e.Columns == GridRangeInfo.Col(0) && Model.Cols.Hidden[0] )
			{
				e.Cancel = true; // if the row/col headers are hidden - we can't resize them .
			}
		}

		protected override void OnResizingRows(GridResizingRowsEventArgs e)
		{
			base.OnResizingRows (e);
			// if the user resizes all rows to a height of zero then the
			// rows should be hidden
			if (!e.Cancel && e.Reason == GridResizeCellsReason.SizeUserDouble && e.Height == 0  && e.Rows.IsTable )
			{
				// Rows 1..RowCount are hidden in place of the zero-height resize; header row 0 is
				// left alone.
				Model.HideRows.SetRange(1, Model.RowCount, true);
				e.Cancel = true;
			}
			// if the row/col headers are hidden - we can't resize them
			if (!e.Cancel && e.Reason == GridResizeCellsReason.SizeUserInterface && e.Rows == GridRangeInfo.Row(0) && Model.Rows.Hidden[0] )
			{
				e.Cancel = true;
			}
		}
 		#endregion

		#region Prepare ViewStyle to include selection and hidden borders
		protected override void OnPrepareViewStyleInfo(GridPrepareViewStyleInfoEventArgs e)
		{
			// Base styles are set first, so the border and colour changes below are applied on top
			// of them.
			base.OnPrepareViewStyleInfo (e);
			//Add top and left borders to column and row headers when rows and cols are hidden
			PrepareHiddenHeaderBorder(e);
			PrepareHiddenSelectionBorder(e);

			// Because row 0 headers are not selected when the headers are hidden,
			// selected column/row headers need to be alpha blended.
			if(this.ExcelLikeSelectionFrame)
			{
				// A header-row cell is tinted when any selected range touches its column, and a
				// header-column cell when any touches its row; the corner cell (0,0) matches
				// neither test.
				if (e.RowIndex == 0 && e.ColIndex > 0 && this.Model.SelectedRanges.AnyRangeIntersects(GridRangeInfo.Col(e.ColIndex)))
					e.Style.BackColor = BrowserColorUtilities.AlphaBlend(this.AlphaBlendSelectionColor, e.Style.BackColor, this.AlphaBlendSelectionColor.A);
				else if (e.RowIndex > 0 && e.ColIndex == 0 && this.Model.SelectedRanges.AnyRangeIntersects(GridRangeInfo.Row(e.RowIndex)))
					e.Style.BackColor = BrowserColorUtilities.AlphaBlend(this.AlphaBlendSelectionColor, e.Style.BackColor, this.AlphaBlendSelectionColor.A);
			}
		}

		private void PrepareHiddenSelectionBorder(GridPrepareViewStyleInfoEventArgs e)
		{
			if (e.RowIndex > 0 && !this.Cols.Hidden[e.ColIndex])
			{
				// For a visible data cell, walk from column 0 while columns are hidden. If the
				// walk reaches this column, every column to its left is hidden, and a thin left
				// border in the selection colour is drawn when any of those hidden cells in this
				// row is selected. The i > 0 test keeps column 0 itself from qualifying.
				bool anyRangeIntersects = false;
				int i = 0;
				for (;i < e.ColIndex && this.Cols.Hidden[i];i++)
				{
					anyRangeIntersects = anyRangeIntersects 
						|| this.Model.SelectedRanges.AnyRangeIntersects(GridRangeInfo.Cell(e.RowIndex, i));
				}

				if (i > 0 && i == e.ColIndex)
				{
					if (anyRangeIntersects)
						e.Style.Borders.Left = new GridBorder(GridBorderStyle.Solid,this.Model.Options.AlphaBlendSelectionColor, GridBorderWeight.VeryThin);
				}
	
				// Then scan the run of hidden columns directly to the right; the first selected
				// cell in that run gives this cell a right border. Example: with columns 4 and 5
				// hidden and cell (3,5) selected, cell (3,3) gets the border.
				for (int c = e.ColIndex + 1;c <= this.ColCount && Cols.Hidden[c]; c++)
				{
					if (this.Model.SelectedRanges.AnyRangeIntersects(GridRangeInfo.Cell(e.RowIndex, c)))
					{
						e.Style.Borders.Right = new GridBorder(GridBorderStyle.Solid, this.Model.Options.AlphaBlendSelectionColor, GridBorderWeight.VeryThin);
						break;
					}
				}

			}
	
			if (e.ColIndex > 0 && !Rows.Hidden[e.RowIndex])
			{
				// Same two checks for rows, which here also reach header-row cells. A top border
				// is drawn when every row above is hidden and one of them is selected in this
				// column, and a bottom border when a selected cell sits in the hidden run below.
				bool anyRangeIntersects = false;
				int i = 0;
				for (;i < e.RowIndex && this.Rows.Hidden[i];i++)
				{
					anyRangeIntersects = anyRangeIntersects 
						|| this.Model.SelectedRanges.AnyRangeIntersects(GridRangeInfo.Cell(i, e.ColIndex));
				}

				if (i > 0 && i == e.RowIndex)
				{
					if (anyRangeIntersects)
						e.Style.Borders.Top = new GridBorder(GridBorderStyle.Solid,this.Model.Options.AlphaBlendSelectionColor, GridBorderWeight.VeryThin);
				}
	
				for (int r = e.RowIndex + 1;r <= this.RowCount && this.Rows.Hidden[r]; r++)
				{
					if (this.Model.SelectedRanges.AnyRangeIntersects(GridRangeInfo.Cell(r, e.ColIndex)))
					{
						e.Style.Borders.Bottom = new GridBorder(GridBorderStyle.Solid, this.Model.Options.AlphaBlendSelectionColor, GridBorderWeight.VeryThin);
						break;
					}
				}
			}
		}

		private void PrepareHiddenHeaderBorder(GridPrepareViewStyleInfoEventArgs e)
		{
			if (e.RowIndex == 0 && !this.Cols.Hidden[e.ColIndex])
			{
				// Test to see if this is the leftmost visible col
				// or a col without any visible cols to its left.
				int j = 0;
				// A visible header-row cell gets a thin black left border when every column before
				// it, including column 0, is hidden.
				for (;j < e.ColIndex && this.Cols.Hidden[j];j++)
					;
				if (j > 0  && j == e.ColIndex)
						e.Style.Borders.Left = new GridBorder(GridBorderStyle.Solid,Color.Black,GridBorderWeight.VeryThin);
	
				// A double right border shows that hidden columns follow, marking the gap in the
				// header row.
				if (this.Cols.Hidden[e.ColIndex+1])
				{
					e.Style.Borders.Right = new GridBorder(GridBorderStyle.Solid,Color.Black,GridBorderWeight.Double);
				}
			}
	
			if (e.ColIndex == 0 && !this.Rows.Hidden[e.RowIndex])
			{
				// Test to see if this is the topmost visible row
				// or a row without any visible rows on top.
				int i = 0;
				// Row-header counterpart: a thin top border when every row above is hidden, and a
				// double bottom border when the next row is hidden.
				for (;i < e.RowIndex && this.Rows.Hidden[i];i++)
					;
				if (i > 0 && i == e.RowIndex)
					e.Style.Borders.Top = new GridBorder(GridBorderStyle.Solid,Color.Black,GridBorderWeight.VeryThin);
	
				if (this.Rows.Hidden[e.RowIndex+1])
				{
					e.Style.Borders.Bottom = new GridBorder(GridBorderStyle.Solid,Color.Black,GridBorderWeight.Double);
				}
		
			}
		}

		#endregion
	}
}
