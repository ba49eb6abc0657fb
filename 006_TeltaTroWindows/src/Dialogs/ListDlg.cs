using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace TeltaTro.Windows.Dialogs
{
	/// <summary>
	/// Lets the user pick one or more items of a list.
	/// </summary>
	public class ListDlg : StandardDialog
	{
		private readonly System.Windows.Forms.Label _label = new System.Windows.Forms.Label();
		private readonly System.Windows.Forms.ListBox _list = new System.Windows.Forms.ListBox();
		private readonly System.Windows.Forms.Button _buttonOK = new System.Windows.Forms.Button();
		private ArrayList _items = new ArrayList();
		private int _selectedIndex = -1;

		public ListDlg()
		{
			Resources res = Resources.GetResources();
			ClientSize = new Size(300, 280);
			Sizable = true;
			_label.Bounds = new Rectangle(12, 12, 276, 18);
			_label.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			_list.Bounds = new Rectangle(12, 34, 276, 196);
			_list.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			_list.SelectedIndexChanged += delegate { UpdateOK(); };
			_list.DoubleClick += delegate { if (_buttonOK.Enabled) DialogResult = DialogResult.OK; };
			_buttonOK.Text = res.GetString("Dialog.OK");
			_buttonOK.Bounds = new Rectangle(120, 244, 80, 24);
			_buttonOK.DialogResult = DialogResult.OK;
			System.Windows.Forms.Button buttonCancel = new System.Windows.Forms.Button();
			buttonCancel.Text = res.GetString("Dialog.Cancel");
			buttonCancel.Bounds = new Rectangle(208, 244, 80, 24);
			buttonCancel.DialogResult = DialogResult.Cancel;
			_buttonOK.Anchor = buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			Controls.AddRange(new Control[] { _label, _list, _buttonOK, buttonCancel });
			AcceptButton = _buttonOK;
			CancelButton = buttonCancel;
		}

		/// <summary>The text above the list.</summary>
		public string ListLabel
		{
			get { return _label.Text; }
			set { _label.Text = value; }
		}

		/// <summary>The items to choose from; shown when the dialog opens.</summary>
		public ArrayList Items
		{
			get { return _items; }
			set { _items = value ?? new ArrayList(); }
		}

		public SelectionMode SelectionMode
		{
			get { return _list.SelectionMode; }
			set { _list.SelectionMode = value; }
		}

		/// <summary>The item selected when the dialog opens (or the first selected one).</summary>
		public int SelectedIndex
		{
			get { return _list.Items.Count > 0 ? _list.SelectedIndex : _selectedIndex; }
			set { _selectedIndex = value; }
		}

		/// <summary>Whether OK needs at least one selected item.</summary>
		public bool MustSelect { get; set; }

		/// <summary>The items chosen, or null when none is.</summary>
		public ArrayList SelectedItems
		{
			get { return _list.SelectedItems.Count == 0 ? null : new ArrayList(_list.SelectedItems); }
		}

		protected override void OnLoad(System.EventArgs e)
		{
			_list.Items.Clear();
			_list.Items.AddRange(_items.ToArray());
			if (_selectedIndex >= 0 && _selectedIndex < _list.Items.Count)
				_list.SelectedIndex = _selectedIndex;
			UpdateOK();
			base.OnLoad(e);
		}

		private void UpdateOK()
		{
			_buttonOK.Enabled = !MustSelect || _list.SelectedItems.Count > 0;
		}
	}
}
