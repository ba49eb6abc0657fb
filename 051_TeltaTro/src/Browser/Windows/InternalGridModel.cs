/*
 * Pairs a Syncfusion GridModel with view state: the current cell, horizontal and vertical split
 * positions, and scroll bar values. Every field is set once in the constructor and exposed only
 * through getters.
 */
using Syncfusion.Windows.Forms.Grid;

namespace TeltaTro.Browser.Windows
{
	internal class InternalGridModel
	{
		readonly GridModel _model;
		readonly int _hSplitPosition;
		readonly int _vSplitPosition;
		/// <summary>
		/// The scroll bar arrays are kept and returned by reference, so callers see and can alter
		/// the same arrays.
		/// </summary>
		readonly int[] _hScrollBarValues;
		readonly int[] _vScrollBarValues;
		readonly BrowserRange _currentCell;
		
		public InternalGridModel(GridModel model,
			BrowserRange currentCell,
			int hSplitPosition,
			int vSplitPosition,
			int[] hScrollBarValues,
			int[] vScrollBarValues)
		{
			_model = model;
			_currentCell = currentCell;
			
			_hSplitPosition = hSplitPosition;
			_vSplitPosition = vSplitPosition;
			
			_hScrollBarValues = hScrollBarValues;
			_vScrollBarValues = vScrollBarValues;
		}

		public GridModel Model
		{
			get
			{
				return _model;
			}
		}
		
		public BrowserRange CurrentCell
		{
			get
			{
				return _currentCell;
			}
		}

		public int HSplitPosition
		{
			get
			{
				return _hSplitPosition;
			}
		}

		public int VSplitPosition
		{
			get
			{
				return _vSplitPosition;
			}
		}

		public int[] HScrollBarValues
		{
			get
			{
				return _hScrollBarValues;
			}
		}

		public int[] VScrollBarValues
		{
			get
			{
				return _vScrollBarValues;
			}
		}
	}
}
