/*
 * Lists the distinct dates or times found in a date or time column and lets the user pick groups
 * by a chosen date part. It then turns those picks into grouping values for interpolation.
 * Populate reads the column's groups through RasterInterpolation.GetGroups and parses them into
 * availableCollection. Setting SelectedFormat then rebuilds AvailableDateGroups from that
 * collection for the chosen part, such as year or month. GetSelectedGroups expands each picked
 * label back into every loaded value it covers, written in the column's date or time pattern.
 * Populate must run before a format is chosen, or the label list is left unchanged.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Globalization;
using TeltaTro.RasterEngine.Common;
using TeltaTro.RasterEngine.OM;
using TeltaTro.RasterEngine.UI.Resources;
using TeltaTro.RasterEngine.UI.Helpers;
using TeltaTro.RasterEngine.Operations;

namespace TeltaTro.RasterEngine.UI.ViewModels.Gridding
{
	public class DateTimeGroupingGroupingVm : GroupingVm
	{
		#region Private variables

		private ObservableCollection<Variant> _availableGroups;
        /// <summary>
        /// Formats offered for the current column, each keyed to its localized display name; the
        /// constructor fills it once.
        /// </summary>
        private Dictionary<DateTimeRetrievalFormat, string> _applicableFormat;
        /// <summary>
        /// A default pair, whose Value is null, means no format has been chosen yet, and
        /// DisplayControl then reports false.
        /// </summary>
        private KeyValuePair<DateTimeRetrievalFormat, string> _selectedFormat;
        private ObservableCollection<string> _availableDateGroups;

        #endregion Private variables

        #region Public Properties

        public Dictionary<DateTimeRetrievalFormat, string> ApplicableFormat
		{
			get
			{
				return _applicableFormat;
			}
			set
			{
				_applicableFormat = value;
			}
		}

        public KeyValuePair<DateTimeRetrievalFormat, string> SelectedFormat
        {
			get
			{
				return _selectedFormat;
			}
			set
			{
				// Assigning the same pair again does nothing, so labels and selections are rebuilt
				// only on a real change.
				if (_selectedFormat.Key != value.Key || _selectedFormat.Value != value.Value)
				{
					// On the first choice the old Value is empty, so selections carried over from
					// an earlier window are kept; any later change of format clears them, because
					// labels of one format do not match another.
					if (!string.IsNullOrEmpty(_selectedFormat.Value))
					{
						SelectedGroups.Clear();
					}
					// This runs before the field is assigned and uses only the new key; when no
					// values are loaded it leaves AvailableDateGroups as it was.
					PopulateOnDateFormatChanged(value.Key);
					_selectedFormat = value;
					NotifyPropertyChanged(nameof(SelectedFormat));
					NotifyPropertyChanged(nameof(DisplayControl));
				}
			}
		}

		private bool displayControl;
		public bool DisplayControl
		{
			get
			{
				// Derived from the chosen format alone; the value passed to the setter does not
				// change what this returns.
				return (_selectedFormat.Value != null);
			}
			set
			{
				displayControl = value;
				NotifyPropertyChanged(nameof(DisplayControl));
			}
		}

		public DateTimeColumnType ColType { get; set; }

		public ObservableCollection<string> AvailableDateGroups
		{
			get
			{
				return _availableDateGroups;
			}
			private set
			{
				_availableDateGroups = value;
				NotifyPropertyChanged(nameof(AvailableDateGroups));
			}
		}
		#endregion Public Properties

		#region Private Methods

		/// <summary>
		/// Dates and times parsed by the last Populate, shared by the label builder and
		/// GetSelectedGroups.
		/// </summary>
		ObservableCollection<DateTime> availableCollection;
		/// <summary>
		/// Builds the label list for one date part, sorting by that part before Distinct. For
		/// example, with loaded values 5 Mar 2021, 1 Jul 2020 and 9 Jan 2021, Year gives "2020",
		/// "2021", and Month gives the current culture's names for January, March and July.
		/// DayOfWeek sorts by the enum, so it starts with Sunday.
		/// </summary>
		private void PopulateOnDateFormatChanged(DateTimeRetrievalFormat key)
		{
			if (availableCollection != null && availableCollection.Count>0)
			{
				switch (key)
				{
					// Unique lists every loaded value, with no de-duplication, as an eight-digit
					// year-month-day string, so time-of-day parts do not show.
					case DateTimeRetrievalFormat.Unique:
						var tempCollection = new ObservableCollection<string>();
						foreach (var var in availableCollection)
						{
							tempCollection.Add(var.ToString("yyyyMMdd"));
						}
						AvailableDateGroups = tempCollection;
						break;
					case DateTimeRetrievalFormat.Year:
						AvailableDateGroups = new ObservableCollection<string>(availableCollection.OrderBy(y => y.Year).Select(x => x.Year.ToString()).Distinct());
						break;
					case DateTimeRetrievalFormat.Month:
						AvailableDateGroups = new ObservableCollection<string>(availableCollection.OrderBy(y => y.Month).Select(x => CultureInfo.CurrentCulture.DateTimeFormat.GetMonthName(x.Month)).Distinct());
						break;
					case DateTimeRetrievalFormat.DayOfMonth:
						AvailableDateGroups = new ObservableCollection<string>(availableCollection.OrderBy(y => y.Day).Select(x => x.Day.ToString()).Distinct());
						break;
					case DateTimeRetrievalFormat.DayOfYear:
						AvailableDateGroups = new ObservableCollection<string>(availableCollection.OrderBy(y => y.DayOfYear).Select(x => x.DayOfYear.ToString()).Distinct());
						break;
					case DateTimeRetrievalFormat.DayOfWeek:
						AvailableDateGroups = new ObservableCollection<string>(availableCollection.OrderBy(y => y.DayOfWeek).Select(x => x.DayOfWeek.ToString()).Distinct());
						break;
					case DateTimeRetrievalFormat.HourOfDay:
						AvailableDateGroups = new ObservableCollection<string>(availableCollection.OrderBy(y => y.Hour).Select(x => x.Hour.ToString()).Distinct());
						break;
					case DateTimeRetrievalFormat.MinuteOfHour:
						AvailableDateGroups = new ObservableCollection<string>(availableCollection.OrderBy(y => y.Minute).Select(x => x.Minute.ToString()).Distinct());
						break;
					case DateTimeRetrievalFormat.SecondOfMinute:
						AvailableDateGroups = new ObservableCollection<string>(availableCollection.OrderBy(y => y.Second).Select(x => x.Second.ToString()).Distinct());
						break;
					case DateTimeRetrievalFormat.MilisecondOfSecond:
						AvailableDateGroups = new ObservableCollection<string>(availableCollection.OrderBy(y => y.Millisecond).Select(x => x.Millisecond.ToString()).Distinct());
						break;
					// A format with no case here sets the list to null.
					default:
						{
							AvailableDateGroups = null;
							break;
						}
				}
			}
		}

		/// <summary>
		/// For the part formats, returns each value whose chosen part, written as label text,
		/// equals matchVal, which reverses the labels built in PopulateOnDateFormatChanged. For
		/// example, Month with the culture's name for March returns March values from every year. A
		/// label that matches nothing, or an unknown format, gives an empty list.
		/// </summary>
		private List<DateTime> GetDateTimeValFromRetrievalFormat(IEnumerable<DateTime> collection, DateTimeRetrievalFormat format, string matchVal)
		{
			List<DateTime> dtValues;
			switch (format)
			{
				case DateTimeRetrievalFormat.Unique:
					dtValues = new List<DateTime>(collection.Where(x => x.ToString() == matchVal));
					break;
				case DateTimeRetrievalFormat.Year:
					dtValues = new List<DateTime>(collection.Where(x => x.Year.ToString() == matchVal));
					break;
				case DateTimeRetrievalFormat.Month:
					dtValues = new List<DateTime>(collection.Where(x => CultureInfo.CurrentCulture.DateTimeFormat.GetMonthName(x.Month) == matchVal));
					break;
				case DateTimeRetrievalFormat.DayOfMonth:
					dtValues = new List<DateTime>(collection.Where(x => x.Day.ToString() == matchVal));
					break;
				case DateTimeRetrievalFormat.DayOfYear:
					dtValues = new List<DateTime>(collection.Where(x => x.DayOfYear.ToString() == matchVal));
					break;
				case DateTimeRetrievalFormat.DayOfWeek:
					dtValues = new List<DateTime>(collection.Where(x => x.DayOfWeek.ToString() == matchVal));
					break;
				case DateTimeRetrievalFormat.HourOfDay:
					dtValues = new List<DateTime>(collection.Where(x => x.Hour.ToString() == matchVal));
					break;
				case DateTimeRetrievalFormat.MinuteOfHour:
					dtValues = new List<DateTime>(collection.Where(x => x.Minute.ToString() == matchVal));
					break;
				case DateTimeRetrievalFormat.SecondOfMinute:
					dtValues = new List<DateTime>(collection.Where(x => x.Second.ToString() == matchVal));
					break;
				case DateTimeRetrievalFormat.MilisecondOfSecond:
					dtValues = new List<DateTime>(collection.Where(x => x.Millisecond.ToString() == matchVal));
					break;
				default:
					dtValues = new List<DateTime>();
					break;
			}
			return dtValues;
		}
		#endregion Private Methods

		#region Constructor
		public DateTimeGroupingGroupingVm(GroupSelectionVm parent, ObservableCollection<Variant> availableGroup = null) : base(parent)
		{
			_parent = parent;
			_availableGroups = availableGroup;

			//When the Group selection window is opened, it should retain the selected values
			_selectedGroups = parent.MainWindowVm.GroupSelectionVm?.GroupingVm?.SelectedGroups != null ? new ObservableCollection<string>(parent.MainWindowVm.GroupSelectionVm.GroupingVm.SelectedGroups) : new ObservableCollection<string>();

			// The formats offered depend on the type of the column selected in the parent, which
			// is looked up by name.
			_applicableFormat = new Dictionary<DateTimeRetrievalFormat, string>();
			var Column = _parent.LoadedTable.Columns.FirstOrDefault(x => x.Name == _parent.SelectedColumn.SelectedValue);
			var formats = Enum.GetValues(typeof(DateTimeRetrievalFormat)).Cast<DateTimeRetrievalFormat>().ToList();
			formats.ForEach(x => { AddPermissibleFormats(ref _applicableFormat, Column.DataType, x); });			
		}

		/// <summary>
		/// Date columns get every format; Time columns get Unique and each format declared at or
		/// after HourOfDay; other column types get none. Dictionary.Add throws on a repeated key,
		/// so each format may be passed only once.
		/// </summary>
		private void AddPermissibleFormats(ref Dictionary<DateTimeRetrievalFormat, string> collection, RasterBandDataType colType, DateTimeRetrievalFormat val)
		{
			switch (colType)
			{
				case RasterBandDataType.Time:
					if (val >= DateTimeRetrievalFormat.HourOfDay || val == DateTimeRetrievalFormat.Unique)
					{
						collection.Add(val, EnumHelper.LocalizedEnumValue(val));
					}
					break;
				case RasterBandDataType.Date:
                    collection.Add(val, EnumHelper.LocalizedEnumValue(val));
                    break;
			}
		}

		#endregion Constructor

		#region Base class overrides

		/// <summary>
		/// Sets ColType from the column's type, reads the column's groups and parses each one into
		/// availableCollection. Groups are fetched on every call, with no per-column cache.
		/// AvailableDateGroups is not rebuilt here; it changes only when SelectedFormat changes.
		/// </summary>
		public override void Populate(string tableAlias, string selectedColumn = null, int selectedColumnIndex = 0, IRasterProgressTracker tracker = null)
		{
			if (string.IsNullOrEmpty(selectedColumn) ||
				selectedColumn.Equals(Strings.Gridding_Grouping_SelectColumn))
			{
				return;
			}
			var Column = _parent.LoadedTable.Columns.FirstOrDefault(x => x.Name == selectedColumn);
			// An unknown column, or a type other than Date or Time, leaves ColType as it was.
			if (Column != null)
			{
				switch (Column.DataType)
				{
					case RasterBandDataType.Time:
						ColType = DateTimeColumnType.Time;
						break;
					case RasterBandDataType.Date:
						ColType = DateTimeColumnType.Date;
						break;
				}
			}			

			var inputFileDetails = new RasterInterpolationInputFileDetails();
			if (_parent.SelectedColumn.SelectedIndex == 1) //Non Base file, should get the bandname
			{
				inputFileDetails.DataFieldIndexes.Add(1);
			}
			inputFileDetails.XFieldIndex = -1;
			inputFileDetails.YFieldIndex = -1;
			inputFileDetails.FileType = _parent.LoadedTable.FileType;
			inputFileDetails.FilePath = _parent.LoadedTable.TableName;
			inputFileDetails.HeaderRows = 0;
			inputFileDetails.SubFileName = @"*.*";

			inputFileDetails.Grouping.Apply = true;
			// The grouping column is the selector's index minus one, so selected index 1 reads
			// column 0.
			inputFileDetails.Grouping.ColumnIndex = (UInt32)(_parent.SelectedColumn.SelectedIndex - 1);
			inputFileDetails.Grouping.DataType = RasterBandDataType.Date;
			var dataSample = false;
			// Reads all rows rather than a sample and caps the result at 1024 distinct groups.
			var groupLimit = 1024u;
			var numGroups = 0u;
			RasterInterpolationGroup[] Groups = null;
			RasterInterpolation.GetGroups(inputFileDetails, out Groups, out numGroups, dataSample, groupLimit);

			availableCollection = new ObservableCollection<DateTime>();

			// Pattern used to parse the group strings. A Date group such as "20210305" parses to 5
			// Mar 2021; a Time group holds hours, minutes, seconds and seven fraction digits.
			var dtFormat = string.Empty;
			switch (ColType)
			{
				case DateTimeColumnType.Date:
					dtFormat = "yyyyMMdd";
					break;
				case DateTimeColumnType.Time:
					dtFormat = "HHmmssfffffff";
					break;
				case DateTimeColumnType.DateTime:
					dtFormat = "yyyyMMddHHmmssfffffff";
					break;
			}
			foreach (var group in Groups)
			{
				var datetime = DateTime.MinValue;
				// A group string that does not match the pattern exactly is skipped and never
				// becomes a label.
				if (DateTime.TryParseExact(group.Item, dtFormat, CultureInfo.CurrentCulture, DateTimeStyles.AssumeLocal,  out datetime))
				{
					availableCollection.Add(datetime);
				}
			}
		}
		/// <summary>
		/// Values are written in the pattern for the parent's selected column type; any other type
		/// gets an empty pattern.
		/// </summary>
		public override void GetSelectedGroups(ref RasterInterpolationGrouping group)
		{
			group.DataType = RasterBandDataType.Date;
			var formatString = string.Empty;
			switch (_parent.SelectedColType)
			{
				case RasterBandDataType.Time:
					formatString = "HHmmssfffffff";
					break;
				case RasterBandDataType.Date:
					formatString = "yyyyMMdd";
					break;
				default:
					break;
			}
			group.DateTimeFormat = formatString;
			foreach (var grp in SelectedGroups)
			{
				// With no format chosen, with Unique, or with nothing loaded, each selection is
				// passed on as it stands.
				if (string.IsNullOrEmpty(_selectedFormat.Value) || _selectedFormat.Key == DateTimeRetrievalFormat.Unique || availableCollection == null)
				{
					group.AddValue(grp);
					continue;
				}
				// Otherwise each label expands to the matching loaded values. For example, Year
				// "2021" with loaded dates 5 Mar 2021 and 9 Jan 2021 on a Date column adds
				// "20210305" and "20210109".
				foreach (var dt in GetDateTimeValFromRetrievalFormat(availableCollection, _selectedFormat.Key, grp))
				{
					group.AddValue(dt.ToString(formatString, CultureInfo.CurrentCulture));
				}
			}
		}

		/// <summary>
		/// Maps a ColumnType to a pattern string, giving an empty string for any other type.
		/// </summary>
		private string getDateTimeFormatForDate(ColumnType columnType)
		{
			switch (columnType)
			{
				case ColumnType.DateType:
					return "YYYYMMDD";
				case ColumnType.TimeType:
					return "HHmmss";
				case ColumnType.DateTimeType:
					return "YYYYMMDDhhmmss";
				default:
					return string.Empty;
			}
		}
		#endregion Base class overrides
	}
}
