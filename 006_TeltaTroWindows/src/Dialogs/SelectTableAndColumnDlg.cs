using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using TeltaTro.Data;
using TeltaTro.Mapping;
using TeltaTro.Windows.Controls;

namespace TeltaTro.Windows.Dialogs
{
	/// <summary>
	/// Step two of the theme wizard for single-column feature themes: the layer (table) and the
	/// column the theme is based on.
	/// </summary>
	public class SelectTableAndColumnDlg : WizardStepDlg
	{
		protected readonly System.Windows.Forms.ComboBox _comboTables = new System.Windows.Forms.ComboBox();
		protected readonly System.Windows.Forms.ListBox _listColumns = new System.Windows.Forms.ListBox();
		private readonly System.Windows.Forms.CheckBox _checkIgnoreZeros = new System.Windows.Forms.CheckBox();
		private readonly ColumnTypeFilter _filter;

		public SelectTableAndColumnDlg(MapLayerEnumerator layers, ColumnTypeFilter filter, ThemeType themeType)
			: this("SelectTableAndColumnDlg", filter)
		{
			while (layers.MoveNext())
				if (layers.Current is FeatureLayer && ((FeatureLayer)layers.Current).Type == LayerType.Normal)
					_comboTables.Items.Add(new LayerChoice(layers.Current));
			SelectFirstTable();
		}

		public SelectTableAndColumnDlg(MapLayer layer, ColumnTypeFilter filter, ThemeType themeType)
			: this("SelectTableAndColumnDlg", filter)
		{
			_comboTables.Items.Add(new LayerChoice(layer));
			SelectFirstTable();
		}

		protected SelectTableAndColumnDlg(string name, ColumnTypeFilter filter)
			: base(name, new Size(360, 300))
		{
			_filter = filter;
			Resources res = Resources.GetResources();
			AddLabel(res.GetString("SelectTableAndColumnDlg.Table"), 12);
			_comboTables.Bounds = new Rectangle(12, 32, 336, 21);
			_comboTables.DropDownStyle = ComboBoxStyle.DropDownList;
			_comboTables.SelectedIndexChanged += delegate { FillColumns(); };
			AddLabel(res.GetString("SelectTableAndColumnDlg.Column"), 62);
			_listColumns.Bounds = new Rectangle(12, 82, 336, 134);
			_checkIgnoreZeros.Text = res.GetString("SelectTableAndColumnDlg.IgnoreZeros");
			_checkIgnoreZeros.Bounds = new Rectangle(12, 226, 336, 20);
			Controls.Add(_comboTables);
			Controls.Add(_listColumns);
			Controls.Add(_checkIgnoreZeros);
		}

		protected void AddLabel(string text, int y)
		{
			System.Windows.Forms.Label label = new System.Windows.Forms.Label();
			label.Text = text;
			label.Bounds = new Rectangle(12, y, 336, 18);
			Controls.Add(label);
		}

		protected void SelectFirstTable()
		{
			if (_comboTables.Items.Count > 0)
				_comboTables.SelectedIndex = 0;
		}

		/// <summary>
		/// Lists the columns of the chosen table that the theme can use.
		/// </summary>
		protected virtual void FillColumns()
		{
			_listColumns.Items.Clear();
			Table table = SelectedTableOfChoice;
			if (table == null)
				return;
			_listColumns.Items.AddRange(TableUtils.GetTableColumns(table, _filter).ToArray());
			if (_listColumns.Items.Count > 0)
				_listColumns.SelectedIndex = 0;
		}

		/// <summary>
		/// The table behind the chosen entry of the table list.
		/// </summary>
		protected virtual Table SelectedTableOfChoice
		{
			get
			{
				LayerChoice choice = _comboTables.SelectedItem as LayerChoice;
				return choice == null ? null : choice.Table;
			}
		}

		protected override bool CanLeave(WizardStepResult result)
		{
			return result == WizardStepResult.Previous || HasColumnChoice;
		}

		protected virtual bool HasColumnChoice
		{
			get { return _listColumns.SelectedItem != null; }
		}

		public IMapLayer SelectedTable
		{
			get
			{
				LayerChoice choice = _comboTables.SelectedItem as LayerChoice;
				return choice == null ? null : choice.Layer;
			}
		}

		public string SelectedColumn
		{
			get { return (string)_listColumns.SelectedItem; }
		}

		public bool IgnoreZeros
		{
			get { return _checkIgnoreZeros.Checked; }
			set { _checkIgnoreZeros.Checked = value; }
		}

		/// <summary>
		/// An entry of the table list: a feature layer, shown by its table's alias.
		/// </summary>
		protected sealed class LayerChoice
		{
			public LayerChoice(IMapLayer layer) { Layer = layer; }
			public IMapLayer Layer { get; private set; }
			public Table Table { get { return ((FeatureLayer)Layer).Table; } }
			public override string ToString() { return Table.Alias; }
		}
	}

	/// <summary>
	/// Step two of the theme wizard for bar and pie themes: the layer and several columns, or
	/// expressions, one for each part of the chart.
	/// </summary>
	public class SelectTableAndMultiColumnDlg : SelectTableAndColumnDlg
	{
		public SelectTableAndMultiColumnDlg(MapLayerEnumerator layers, ColumnTypeFilter filter)
			: base("SelectTableAndMultiColumnDlg", filter)
		{
			Setup();
			while (layers.MoveNext())
				if (layers.Current is FeatureLayer && ((FeatureLayer)layers.Current).Type == LayerType.Normal)
					_comboTables.Items.Add(new LayerChoice(layers.Current));
			SelectFirstTable();
		}

		public SelectTableAndMultiColumnDlg(MapLayer layer, ColumnTypeFilter filter)
			: base("SelectTableAndMultiColumnDlg", filter)
		{
			Setup();
			_comboTables.Items.Add(new LayerChoice(layer));
			SelectFirstTable();
		}

		private void Setup()
		{
			_listColumns.SelectionMode = SelectionMode.MultiExtended;
			_listColumns.Height -= 30;
			System.Windows.Forms.Button buttonExpression = new System.Windows.Forms.Button();
			buttonExpression.Text = Resources.GetResources().GetString("SelectTableAndColumnDlg.Expression");
			buttonExpression.Bounds = new Rectangle(12, 190, 100, 24);
			buttonExpression.Click += delegate
			{
				Table table = SelectedTableOfChoice;
				if (table == null)
					return;
				using (ExpressionDlg dlg = new ExpressionDlg(table))
				{
					dlg.RequiredType = ExpressionType.Numeric;
					if (dlg.ShowDialog(this) == DialogResult.OK && dlg.Expression.Length > 0)
						_listColumns.SelectedIndices.Add(_listColumns.Items.Add(new ExpressionAddRemoveItem(dlg.Expression)));
				}
			};
			Controls.Add(buttonExpression);
		}

		protected override void FillColumns()
		{
			base.FillColumns();
			_listColumns.ClearSelected();
		}

		protected override bool HasColumnChoice
		{
			get { return _listColumns.SelectedItems.Count > 0; }
		}

		/// <summary>
		/// The chosen columns (strings) and expressions (<see cref="ExpressionAddRemoveItem"/>), in list order.
		/// </summary>
		public ArrayList SelectedColumns
		{
			get { return new ArrayList(_listColumns.SelectedItems); }
		}
	}

	/// <summary>
	/// Step two of the theme wizard for label themes: the label layer, its label source and the
	/// column of the source's table.
	/// </summary>
	public class SelectLabelThemeTableAndColumnDlg : SelectTableAndColumnDlg
	{
		public SelectLabelThemeTableAndColumnDlg(Map map, ColumnTypeFilter filter, ThemeType themeType)
			: base("SelectLabelThemeTableAndColumnDlg", filter)
		{
			MapLayerEnumerator layers = map.Layers.GetMapLayerEnumerator();
			while (layers.MoveNext())
				if (layers.Current is LabelLayer)
					foreach (LabelSource source in ((LabelLayer)layers.Current).Sources)
						_comboTables.Items.Add(new SourceChoice((LabelLayer)layers.Current, source));
			SelectFirstTable();
		}

		public SelectLabelThemeTableAndColumnDlg(LabelLayer layer, LabelSource source, ColumnTypeFilter filter, ThemeType themeType)
			: base("SelectLabelThemeTableAndColumnDlg", filter)
		{
			if (source != null)
				_comboTables.Items.Add(new SourceChoice(layer, source));
			else
				foreach (LabelSource each in layer.Sources)
					_comboTables.Items.Add(new SourceChoice(layer, each));
			SelectFirstTable();
		}

		protected override Table SelectedTableOfChoice
		{
			get
			{
				SourceChoice choice = _comboTables.SelectedItem as SourceChoice;
				return choice == null ? null : choice.Source.Table;
			}
		}

		public LabelLayer SelectedLabelLayer
		{
			get { return ((SourceChoice)_comboTables.SelectedItem).Layer; }
		}

		public LabelSource SelectedLabelSource
		{
			get { return ((SourceChoice)_comboTables.SelectedItem).Source; }
		}

		private sealed class SourceChoice
		{
			public SourceChoice(LabelLayer layer, LabelSource source) { Layer = layer; Source = source; }
			public LabelLayer Layer { get; private set; }
			public LabelSource Source { get; private set; }
			public override string ToString() { return Layer.Alias + " - " + Source.Alias; }
		}
	}

	/// <summary>
	/// An expression chosen in place of a column for a part of a bar or pie theme.
	/// </summary>
	public class ExpressionAddRemoveItem
	{
		public ExpressionAddRemoveItem(string expression)
		{
			Expression = expression;
		}

		public string Expression { get; private set; }

		public override string ToString()
		{
			return Expression;
		}
	}
}
