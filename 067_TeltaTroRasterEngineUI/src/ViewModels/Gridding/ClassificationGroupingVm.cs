using System;
using System.ComponentModel;
using System.Linq;
using System.Collections.ObjectModel;
using TeltaTro.RasterEngine.Common;
using TeltaTro.RasterEngine.UI.Resources;
using TeltaTro.RasterEngine.Operations;

namespace TeltaTro.RasterEngine.UI.ViewModels.Gridding
{
	/// <summary>
	/// View model for grouping by a class column; the engine returns class values as integers.
	/// </summary>
	public class ClassificationGroupingVm : GroupingVm
	{
		#region Private variables
		private ObservableCollection<string> _availableGroups;

		[Browsable(false)]
		public override bool SelectionMade
		{
			get => (SelectedGroups != null && SelectedGroups.Any());
			set
			{
			}
		}
		#endregion Private variables

		#region Public Properties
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
		public ClassificationGroupingVm(GroupSelectionVm parent, ObservableCollection<string> availableGroup = null) : base(parent)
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
				inputFileDetails.Grouping.DataType = RasterBandDataType.SignedInt32;
				UInt32 numGroups = 0;
				RasterInterpolationGroup[] Groups = null;
				// At most 1024 classes are fetched.
				RasterInterpolation.GetGroups(inputFileDetails, out Groups, out numGroups, false, 1024, tracker);
				var groups = new ObservableCollection<string>(Groups.Select(x => x.Item));
				if (!_cachedGroups.ContainsKey(selectedColumn))
				{
					//To avoid re calculation
					_cachedGroups.Add(selectedColumn, groups);
				}
			}
			if (_cachedGroups.ContainsKey(selectedColumn) && _parent.SelectedColumn.SelectedValue.Equals(selectedColumn))
			{
				// The cached collection itself is shown, so ClearSelection replaces it rather than
				// emptying it, keeping the cache for that column intact.
				AvailableGroups = _cachedGroups[selectedColumn] as ObservableCollection<string>;
			}
		}

		public override void ClearSelection()
		{
			SelectedGroups?.Clear();
			AvailableGroups = new ObservableCollection<string>();
		}

		public override void GetSelectedGroups(ref RasterInterpolationGrouping group)
		{
			group.DataType = RasterBandDataType.RealDouble;
			foreach (var item in SelectedGroups)
			{
				// Each entry begins with a number, optionally followed by a space, for example "3 Forest"
				// gives 3; an entry without a space, such as "3", is parsed whole.
				var spaceIndex = item.IndexOf(" ");
				var grp = double.Parse(spaceIndex < 0 ? item : item.Substring(0, spaceIndex));
				group.AddValue(grp);
			}
		}
		#endregion Base class overrides
	}
}
