using System;
using System.Drawing;
using System.Windows.Forms;

namespace TeltaTro.Windows.Framework
{
	/// <summary>
	/// Drop down list of the undo (or redo) steps shown by an <see cref="UndoItem"/>. Pointing at
	/// a row selects it and every row above it; clicking undoes that many steps at once.
	/// </summary>
	public class UndoList : UserControl, IPopupControl
	{
		#region Data Members
		private ListBox _listBox = new ListBox();
		private Label _label = new Label();
		private bool _showUndo = true;
		private bool _pendingSelection = false;
		private int _actionCount = 0;
		#endregion Data Members

		#region Constructors
		public UndoList()
		{
			_listBox.Dock = DockStyle.Fill;
			_listBox.IntegralHeight = false;
			_listBox.SelectionMode = SelectionMode.MultiSimple;
			_listBox.MouseMove += new MouseEventHandler(ListBox_MouseMove);
			_listBox.MouseUp += new MouseEventHandler(ListBox_MouseUp);
			_listBox.KeyDown += new KeyEventHandler(ListBox_KeyDown);
			_label.Dock = DockStyle.Bottom;
			_label.Height = 20;
			_label.TextAlign = ContentAlignment.MiddleCenter;
			Controls.Add(_listBox);
			Controls.Add(_label);
			Size = new Size(180, 160);
		}
		#endregion Constructors

		#region Public Members
		/// <summary>
		/// The rows of the list, most recent step first.
		/// </summary>
		public ListBox ListBox
		{
			get { return _listBox; }
		}

		/// <summary>
		/// True when the list shows undo steps, false for redo steps.
		/// </summary>
		public bool ShowUndo
		{
			get { return _showUndo; }
			set { _showUndo = value; UpdateLabel(); }
		}

		/// <summary>
		/// True once the user has picked rows in the list; the next click on the item then runs
		/// ActionCount steps.
		/// </summary>
		public bool PendingSelection
		{
			get { return _pendingSelection; }
			set { _pendingSelection = value; }
		}

		/// <summary>
		/// Number of steps the user has picked.
		/// </summary>
		public int ActionCount
		{
			get { return _actionCount; }
		}

		/// <summary>
		/// Raised with true when the user picks the steps to run, with false when the list is left.
		/// </summary>
		public event DismissHandler Dismiss;
		#endregion Public Members

		#region Private Methods
		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);
			// Each showing starts without a pick, so a list closed without one runs a single step.
			if (Visible)
			{
				_pendingSelection = false;
				_actionCount = _listBox.SelectedIndices.Count;
				UpdateLabel();
			}
		}

		/// <summary>
		/// Selects the rows from the first to the given one, as the picked steps.
		/// </summary>
		private void SelectTo(int index)
		{
			if (index < 0 || index >= _listBox.Items.Count)
				return;
			_listBox.BeginUpdate();
			for (int i = 0; i < _listBox.Items.Count; i++)
				_listBox.SetSelected(i, i <= index);
			_listBox.EndUpdate();
			_actionCount = index + 1;
			_pendingSelection = true;
			UpdateLabel();
		}

		private void UpdateLabel()
		{
			_label.Text = string.Format("{0} {1} {2}", _showUndo ? "Undo" : "Redo", _actionCount,
				_actionCount == 1 ? "Action" : "Actions");
		}

		private void RaiseDismiss(bool accept)
		{
			if (Dismiss != null)
				Dismiss(accept);
		}

		private void ListBox_MouseMove(object sender, MouseEventArgs e)
		{
			int index = _listBox.IndexFromPoint(e.Location);
			if (index >= 0 && index + 1 != _actionCount)
				SelectTo(index);
		}

		private void ListBox_MouseUp(object sender, MouseEventArgs e)
		{
			int index = _listBox.IndexFromPoint(e.Location);
			if (e.Button == MouseButtons.Left && index >= 0)
			{
				SelectTo(index);
				RaiseDismiss(true);
			}
		}

		private void ListBox_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Down)
				SelectTo(Math.Min(_actionCount, _listBox.Items.Count - 1));
			else if (e.KeyCode == Keys.Up)
				SelectTo(Math.Max(_actionCount - 2, 0));
			else if (e.KeyCode == Keys.Escape)
				RaiseDismiss(false);
			else
				return;
			e.Handled = true;
		}
		#endregion Private Methods
	}
}
