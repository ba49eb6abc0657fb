/*
 * Lists the distinct text values of the selected column so the user can pick groups, and passes
 * the picks on as grouping values. Populate asks RasterInterpolation.GetGroups for every distinct
 * string with no count limit and caches the result by column name in the shared _cachedGroups. It
 * shows a fresh copy only while that column is still the one selected in the parent. SelectionMade
 * is true while at least one group is picked.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Linq;
using TeltaTro.RasterEngine.Common;
using TeltaTro.RasterEngine.UI.Resources;
using TeltaTro.RasterEngine.Operations;

namespace TeltaTro.RasterEngine.UI.ViewModels.Gridding
{
	public class StringGroupingGroupingVm : GroupingVm
	{
		#region Private Variables
		private ObservableCollection<string> _availableGroups;

		/// <summary>
		/// Derived from SelectedGroups alone; assignments are ignored.
		/// </summary>
		[Browsable(false)]
		public override bool SelectionMade
		{
			get => (SelectedGroups != null && SelectedGroups.Any());
			set
			{
			}
		}
		public ObservableCollection<string> AvailableGroups
		{
			get
			{
				return _availableGroups;
			}
			set
			{
				_availableGroups = value;
				NotifyPropertyChanged(nameof(AvailableGroups));
			}
		}
		#endregion Public Properties

		#region Constructor
		public StringGroupingGroupingVm(GroupSelectionVm parent, ObservableCollection<string> availableGroup = null) : base(parent)
		{
			_parent = parent;
			_availableGroups = availableGroup;
			//When the Group selection window is opened, it should retain the selected values
			SelectedGroups = parent.MainWindowVm.GroupSelectionVm?.GroupingVm?.SelectedGroups != null ? new ObservableCollection<string>(parent.MainWindowVm.GroupSelectionVm.GroupingVm.SelectedGroups) : new ObservableCollection<string>();
		}
		#endregion Constructor

		#region Base class overrides
		public override void Populate(string tableAlias, string selectedColumn = null, int selectedColumnIndex = 0, IRasterProgressTracker tracker = null)
		{
			if (string.IsNullOrEmpty(selectedColumn) ||
				selectedColumn.Equals(Strings.Gridding_Grouping_SelectColumn))
			{
				return;
			}
			if (!_cachedGroups.ContainsKey(selectedColumn))
			{
				var inputFileDetails = new RasterInterpolationInputFileDetails();
				if (_parent.SelectedColumn.SelectedIndex == 1) //Non Base file, should get the bandname
				{
					inputFileDetails.DataFieldIndexes.Add(1);
				}
				inputFileDetails.FileType = _parent.LoadedTable.FileType;
				inputFileDetails.FilePath = _parent.LoadedTable.TableName;

				inputFileDetails.Grouping.Apply = true;

				inputFileDetails.Grouping.ColumnIndex = (UInt32)(_parent.SelectedColumn.SelectedIndex - 1);
				inputFileDetails.Grouping.DataType = RasterBandDataType.AsciiString;
				UInt32 numGroups = UInt32.MaxValue;
				RasterInterpolationGroup[] Groups = null;
				// Passing uint.MaxValue as the limit puts no cap on the number of groups read.
				RasterInterpolation.GetGroups(inputFileDetails, out Groups, out numGroups, false, uint.MaxValue, tracker);
				// The cache holds this query over the returned array, not a copied list, and the
				// query is enumerated again each time the column is shown.
				var tmpGroups = (from inp in Groups select inp.Item);

				// Add throws on a duplicate key, so the key is checked again before adding.
				if (!_cachedGroups.ContainsKey(selectedColumn))
				{
					_cachedGroups.Add(selectedColumn, tmpGroups);
				}
			}
			if (_cachedGroups.ContainsKey(selectedColumn) && _parent.SelectedColumn.SelectedValue.Equals(selectedColumn))
			{
				// A new collection is built from the cached values, so ClearSelection can empty
				// AvailableGroups without touching the cache.
				AvailableGroups = new ObservableCollection<string>(_cachedGroups[selectedColumn] as IEnumerable<string>);
			}
		}

		public override void ClearSelection()
		{
			SelectedGroups?.Clear();
			_availableGroups?.Clear();
		}

		public override void GetSelectedGroups(ref RasterInterpolationGrouping group)
		{

			// Each picked string is added unchanged, and DataType is left as the caller set it.
			foreach (var item in SelectedGroups)
			{
				group.AddValue(item);
			}
		}
		#endregion Base class overrides
	}
}
