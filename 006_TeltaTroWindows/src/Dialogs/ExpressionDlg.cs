using System;
using System.Drawing;
using System.Windows.Forms;
using TeltaTro.Data;
using TeltaTro.Windows.Controls;

namespace TeltaTro.Windows.Dialogs
{
	/// <summary>
	/// The kind of value an expression must give.
	/// </summary>
	public enum ExpressionType
	{
		Any,
		Numeric
	}

	/// <summary>
	/// Edits an expression over a table's columns; OK is taken only when the table accepts the
	/// expression (and it gives the required kind of value).
	/// </summary>
	public class ExpressionDlg : StandardDialog
	{
		private readonly Table _table;
		private readonly System.Windows.Forms.TextBox _textExpression = new System.Windows.Forms.TextBox();
		private readonly System.Windows.Forms.ListBox _listColumns = new System.Windows.Forms.ListBox();

		public ExpressionDlg(Table table)
		{
			_table = table;
			Resources res = Resources.GetResources();
			ClientSize = new Size(400, 250);
			Text = res.GetString("ExpressionDlg.Title");
			_textExpression.Multiline = true;
			_textExpression.Bounds = new Rectangle(12, 12, 376, 60);
			_listColumns.Bounds = new Rectangle(12, 80, 376, 120);
			foreach (Column column in table.TableInfo.Columns)
				_listColumns.Items.Add(column.Alias);
			// A double-clicked column is inserted at the caret.
			_listColumns.DoubleClick += delegate
			{
				if (_listColumns.SelectedItem != null)
					_textExpression.SelectedText = (string)_listColumns.SelectedItem;
			};
			System.Windows.Forms.Button buttonOK = new System.Windows.Forms.Button();
			buttonOK.Text = res.GetString("Dialog.OK");
			buttonOK.Bounds = new Rectangle(220, 214, 80, 24);
			buttonOK.Click += delegate { if (IsValidExpression()) DialogResult = DialogResult.OK; };
			System.Windows.Forms.Button buttonCancel = new System.Windows.Forms.Button();
			buttonCancel.Text = res.GetString("Dialog.Cancel");
			buttonCancel.Bounds = new Rectangle(308, 214, 80, 24);
			buttonCancel.DialogResult = DialogResult.Cancel;
			Controls.AddRange(new Control[] { _textExpression, _listColumns, buttonOK, buttonCancel });
			AcceptButton = buttonOK;
			CancelButton = buttonCancel;
		}

		public string Expression
		{
			get { return _textExpression.Text.Trim(); }
			set { _textExpression.Text = value; }
		}

		public ExpressionType RequiredType { get; set; }

		/// <summary>
		/// Whether an empty expression may be accepted.
		/// </summary>
		public bool AllowBlank { get; set; }

		private bool IsValidExpression()
		{
			if (Expression.Length == 0)
				return AllowBlank;
			string error;
			try
			{
				MIDbType type = _table.VerifyTableExpression(Expression);
				if (RequiredType != ExpressionType.Numeric || TableUtils.Accepts(ColumnTypeFilter.Numeric, type))
					return true;
				error = Resources.GetResources().GetString("ExpressionDlg.NotNumeric");
			}
			catch (Exception e)
			{
				error = e.Message;
			}
			MessageBox.Show(this, error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			return false;
		}
	}
}
