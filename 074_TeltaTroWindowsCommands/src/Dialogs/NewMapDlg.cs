using System.Collections;
using System.Windows.Forms;
using TeltaTro.Data;

namespace TeltaTro.Windows.Dialogs
{
	/// <summary>
	/// The list dialog of Window > New Map Window: offers the mappable tables; the chosen ones become the map's
	/// layers.
	/// </summary>
	public class NewMapDlg : ListDlg
	{
		public NewMapDlg(Table[] tables)
		{
			Text = "New Map Window";
			ListLabel = "Tables to map:";
			SelectionMode = SelectionMode.MultiExtended;
			Items.AddRange(tables);
			SelectedIndex = 0;
		}

		/// <summary>
		/// Whether OK may be pressed with no table chosen.
		/// </summary>
		public bool AllowEmptyMap
		{
			get { return !MustSelect; }
			set { MustSelect = !value; }
		}

		/// <summary>
		/// The chosen tables, in list order; empty when none is chosen.
		/// </summary>
		public Table[] SelectedTables
		{
			get
			{
				ArrayList selected = SelectedItems;
				return selected == null ? new Table[0] : (Table[])selected.ToArray(typeof(Table));
			}
		}
	}
}
