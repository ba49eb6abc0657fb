/*
 * Wraps one open table as an object whose values come from table-info and column-info queries sent
 * through an ICommandController, keyed by the table's alias. The constructor reads only path and
 * type. Init runs one full Refresh, and later Refresh calls take a bit mask of TABLE_PROP_CHANGE
 * flags so that only the matching groups of properties are re-read, with 0 meaning everything.
 * Most properties are snapshots from the last refresh, while some getters query the controller
 * afresh on each access. The coordinate-system bounds and the metadata are fetched lazily behind
 * flags that Refresh resets. Typed helpers turn each query result into a bool, number or string
 * and fall back to false, 0 or an empty string on any error.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.ComponentModel;
using TeltaTroPro;
using System.Runtime.CompilerServices;
namespace TeltaTro.Types.Data
{
	/// <summary>
	/// Queries and commands all go through the controller reference, which Dispose clears together
	/// with the column list and the metadata dictionary.
	/// </summary>
	internal class Table : CrossAppDomainObject, INotifyPropertyChanged, ITable
	{
		#region Private variables and internal types
		/// <summary>
		/// Set by Refresh for a full or metadata refresh and cleared by the Metadata getter, which
		/// reloads the dictionary only while this is set. It starts false, so metadata stays empty
		/// until a refresh has run.
		/// </summary>
		private bool _bMetadataDirty;
		/// <summary>
		/// Guards Init so the full refresh runs once per instance. Refresh also sets it, which
		/// turns the first call of either method into a full refresh whatever mask is passed.
		/// </summary>
		private bool _bInitDone;
		[NonSerialized]
		private ICommandController _controller;
		/// <summary>
		/// Cleared by a datum or mappable refresh of a mappable table, so that the next
		/// CoordSysBoundsMin or CoordSysBoundsMax access queries again instead of returning the
		/// cached point.
		/// </summary>
		private bool _coordSysBoundsMinSet;
		private bool _coordSysBoundsMaxSet;
		private Point _coordSysBoundsMin;
		private Point _coordSysBoundsMax;
		/// <summary>
		/// Rebuilt by Refresh. When a geometry column is synthesized it sits at index 0. Only
		/// Dispose sets this to null, which is why Refresh checks it.
		/// </summary>
		private List<IColumn> _columns = new List<IColumn>();
		/// <summary>
		/// Filled on demand by the Metadata getter. The same instance is returned each time, so
		/// callers see it cleared and refilled in place.
		/// </summary>
		private TeltaTroDictionary<string, string> _metadata = new TeltaTroDictionary<string, string>();
		/// <summary>
		/// One flag per group of properties that Refresh can re-read. The values are distinct
		/// powers of two, so several can be OR-ed into one refresh mask.
		/// </summary>
		internal enum TABLE_PROP_CHANGE : long
		{
			FastEditChange = 0x1,
			UndoOverrideChange = 0x2,
			ReadOnlyChange = 0x4,
			UBrowseChange = 0x8,
			UCloseChange = 0x10,
			UDispMapChange = 0x20,
			UEditChange = 0x40,
			UMapChange = 0x80,
			URemMapChange = 0x100,
			SeamlessChange = 0x200,
			DatumChange = 0x400,
			PersistChange = 0x800,
			InfoToolPreferHtmlChange = 0x1000,
			InUseChange = 0x2000,
			DescriptionChange = 0x4000,
			MapRedrawChange = 0x8000,
			DataChange = 0x10000,
			TempColumnChange = 0x20000,
			MetadataChange = 0x40000,
			MappableChange = 0x80000,
			IndexChange = 0x100000,
			DominantObjectTypeChange = 0x200000
		}
		/// <summary>
		/// True only when every bit of mask is set in nProperties. For example, nProperties 0x80004
		/// with ReadOnlyChange (0x4) gives true, and with DataChange (0x10000) gives false. A mask
		/// of 0 would always match.
		/// </summary>
		internal static bool HasTablePropertyMask(long nProperties, TABLE_PROP_CHANGE mask)
		{
			return (nProperties & (long)mask) == (long)mask;
		}

		#endregion

		#region Internal properties

		internal bool IsPacking { get; set; }

		#endregion

		#region Constructors
		/// <summary>
		/// Alias must be assigned before the two reads below because every helper builds its query
		/// from Alias. All other properties keep their defaults until Init or Refresh runs.
		/// </summary>
		internal Table(ICommandController controller, string alias)
		{
			_controller = controller;
			Alias = alias;
			FullPath = GetString(19); // "TAB_INFO_PATH"
			TableType = (TableType)GetShort(3); // "TAB_INFO_TYPE"
		}

		#endregion

		#region Internal methods
		/// <summary>
		/// We need to fully init any table we retrieve from a collection..
		/// Since we now do fairly extensive init.
		/// </summary>
		internal void Init()
		{
			if (_bInitDone)
			{
				return;
			}
			// The finally marks init done whatever Refresh does, so later accesses never repeat
			// the full refresh.
			try
			{
				Refresh(0);
			}
			finally
			{
				_bInitDone = true;
			}
		}

		// Default to 0, so it refreshes everything.
		internal void Refresh(long nProperties = 0)
		{
			try
			{
				// On a table that has never been initialized, any mask is widened to 0 so the
				// first refresh always loads every property group.
				if (!_bInitDone)
				{
					nProperties = 0;
					_bInitDone = true;
				}
				Column column;
				short cols;
				// Properties with no change flag of their own are re-read only on a full refresh.
				if (nProperties == 0)
				{
					TableType = (TableType)GetShort(3);   // TAB_INFO_TYPE
					IsTemporary = GetBool(7); // TAB_INFO_TEMP
					UniqueId = GetString(39); // 39 "TAB_INFO_UNIQUE_ID"
					ParentTableId = GetString(40); // 40 "TAB_INFO_PARENT_TAB_UNIQUE_ID"
					IsAutodeskTextTable = GetBool(42);    // 42 "TAB_INFO_AUTODESK_TEXT_TABLE"
					DataFormat = (DataFormat)GetShort(47); // TAB_INFO_DATA_FORMAT Note:Name incorrect
					Charset = GetString(48);  // TAB_INFO_CHARSET_NAME
					ReadVersion = GetLong(50);    // 50 "TAB_INFO_READ_VERSION"
					EditVersion = GetLong(51);    // 51 "TAB_INFO_EDIT_VERSION"
					ReadAllVersion = GetLong(52); // 52 "TAB_INFO_READ_ALL_VERSION"
					Locale = GetString(53);   // 53 "TAB_INFO_LOCALE"
					IsHidden = GetBool(57);   // "TAB_INFO_HIDDEN"
					IsFilter = GetBool(61);   // "TAB_INFO_FILTER"

				}

				// A mappable change re-reads the whole map-related group, including the dominant
				// object type.
				if (nProperties == 0 || Table.HasTablePropertyMask(nProperties, TABLE_PROP_CHANGE.MappableChange))
				{
					IsMappable = GetBool(5);          // 5 "TAB_INFO_MAPPABLE"
					MappableTableName = GetString(12); // "TAB_INFO_MAPPABLE_TAB"
					SupportsMZ = GetBool(32);         // 32 "TAB_INFO_SUPPORTS_Z"
					IsZUnitSet = GetBool(33);         // 33 "TAB_INFO_Z_UNIT_SET"
					ZUnit = GetString(34);            // 34 "TAB_INFO_Z_UNIT"                    
					BlockSize = GetShort(49);         // 49 "TAB_INFO_BLOCK_SIZE"  
					DominantObjectType = (DominantObjectType)GetShort(60);         // 60 "TAB_INFO_DOMINANT_OBJECT_TYPE"  
				}

				if (nProperties == 0 || Table.HasTablePropertyMask(nProperties, TABLE_PROP_CHANGE.DominantObjectTypeChange))
				{
					DominantObjectType = (DominantObjectType)GetShort(60);         // 60 "TAB_INFO_DOMINANT_OBJECT_TYPE" 
				}

				if (nProperties == 0 || Table.HasTablePropertyMask(nProperties, TABLE_PROP_CHANGE.FastEditChange))
				{
					FastEdit = GetBool(10);           // 10 "TAB_INFO_FASTEDIT"          
				}

				if (nProperties == 0 || Table.HasTablePropertyMask(nProperties, TABLE_PROP_CHANGE.ReadOnlyChange))
				{

					IsReadOnly = GetBool(6);         // 6 "TAB_INFO_READONLY"
				}
				if (nProperties == 0 || Table.HasTablePropertyMask(nProperties, TABLE_PROP_CHANGE.UndoOverrideChange))
				{
					IsUndoSupported = GetBool(11);    // 11 "TAB_INFO_UNDO"
				}
				if (nProperties == 0 || Table.HasTablePropertyMask(nProperties, TABLE_PROP_CHANGE.UMapChange))
				{
					UserMap = GetBool(13);      // 13 "TAB_INFO_USER_MAP"
				}
				if (nProperties == 0 || Table.HasTablePropertyMask(nProperties, TABLE_PROP_CHANGE.UBrowseChange))
				{
					UserBrowse = GetBool(14);   // 14 "TAB_INFO_USER_BROWSE"
				}
				if (nProperties == 0 || Table.HasTablePropertyMask(nProperties, TABLE_PROP_CHANGE.UCloseChange))
				{
					UserClose = GetBool(15);    // 15 "TAB_INFO_USER_CLOSE"
				}
				if (nProperties == 0 || Table.HasTablePropertyMask(nProperties, TABLE_PROP_CHANGE.UEditChange))
				{

					UserEdit = GetBool(16);    // 16 "TAB_INFO_USER_EDIT"
				}
				if (nProperties == 0 || Table.HasTablePropertyMask(nProperties, TABLE_PROP_CHANGE.URemMapChange))
				{
					UserRemoveMap = GetBool(17);    // 17 "TAB_INFO_USER_REMOVE_MAP"
				}
				if (nProperties == 0 || Table.HasTablePropertyMask(nProperties, TABLE_PROP_CHANGE.UDispMapChange))
				{

					UserDisplayMap = GetBool(18);   // 18 "TAB_INFO_USER_DISPLAY_MAP"
				}

				if (nProperties == 0 || Table.HasTablePropertyMask(nProperties, TABLE_PROP_CHANGE.SeamlessChange))
				{
					IsSeamless = GetBool(24);               // 24 "TAB_INFO_SEAMLESS"
				}

				// The coordinate-system strings are reloaded on a datum or mappable change, but
				// only while the table is mappable. For a non-mappable table the previous strings
				// and bound flags are kept.
				if (nProperties == 0 || Table.HasTablePropertyMask(nProperties, TABLE_PROP_CHANGE.DatumChange) ||
					Table.HasTablePropertyMask(nProperties, TABLE_PROP_CHANGE.MappableChange))
				{
					// This relies on IsMappable having been updated by the mappable group earlier
					// in the same call, so this block must stay after that group.
					if (IsMappable)
					{
						_coordSysBoundsMinSet = false;
						_coordSysBoundsMaxSet = false;
						CoordSys = GetString(29);               // 29 "TAB_INFO_COORDSYS_CLAUSE"
						CoordSysName = GetString(30);           // 30 "TAB_INFO_COORDSYS_NAME"
						CoordSysWithoutBounds = GetString(37);           // 37 "TAB_INFO_COORDSYS_WITHOUT_BOUNDS"
					}
				}

				if (nProperties == 0 || Table.HasTablePropertyMask(nProperties, TABLE_PROP_CHANGE.PersistChange))
				{
					CanPersist = GetBool(44);                // 44 "TAB_INFO_CAN_PERSIST"
				}

				if (nProperties == 0 || Table.HasTablePropertyMask(nProperties, TABLE_PROP_CHANGE.InfoToolPreferHtmlChange))
				{
					IsHtmlForInfoTool = GetBool(45);       // 45 "TAB_INFO_INFO_TOOL_PREFERS_HTML"
				}

				if (nProperties == 0 || Table.HasTablePropertyMask(nProperties, TABLE_PROP_CHANGE.DescriptionChange))
				{
					Description = GetString(38);           // 38 "TAB_INFO_DESCRIPTION"
				}

				if (nProperties == 0 || Table.HasTablePropertyMask(nProperties, TABLE_PROP_CHANGE.MetadataChange))
				{
					_bMetadataDirty = true; // Used as a flag for on-demand retrieval.
				}

				// Column rebuild: the existing columns are disposed and cleared, then the count is
				// read and each column is described by seven column-info queries. Columns are
				// addressed as COL1, COL2 and so on, so the loop is 1-based. A count of 0, or a
				// failed count read, leaves the list empty.
				if (_columns != null && (nProperties == 0 || Table.HasTablePropertyMask(nProperties, TABLE_PROP_CHANGE.TempColumnChange)))
				{
					foreach (var col in _columns)
					{
						(col as IDisposable)?.Dispose();
					}
					_columns.Clear();
					cols = GetShort(4);  // Column Count ("TAB_INFO_NCOLS")   
					for (int i = 1; i <= cols; i++)
					{
						// Numeric fields are parsed with the invariant culture, and Editable and
						// Indexed are true only for the text "T" in any case. A parse failure
						// jumps to the outer catch, which leaves the list holding only the columns
						// added so far.
						_columns.Add(new Column(this)
						{
							DecimalPlaces = Int16.Parse(_controller.EvalMapBasicCommand(string.Format("ColumnInfo(\"{0}\", \"COL{1}\", 5)", Alias, i), false), CultureInfo.InvariantCulture),
							Editable = (string.Compare(_controller.EvalMapBasicCommand(string.Format("ColumnInfo(\"{0}\", \"COL{1}\", 7)", Alias, i), false), "T", StringComparison.CurrentCultureIgnoreCase) == 0),
							Indexed = (string.Compare(_controller.EvalMapBasicCommand(string.Format("ColumnInfo(\"{0}\", \"COL{1}\", 6)", Alias, i), false), "T", StringComparison.CurrentCultureIgnoreCase) == 0),
							Name = _controller.EvalMapBasicCommand(string.Format("ColumnInfo(\"{0}\", \"COL{1}\", 1)", Alias, i), false),
							Num = (short)Int16.Parse(_controller.EvalMapBasicCommand(string.Format("ColumnInfo(\"{0}\", \"COL{1}\", 2)", Alias, i), false), CultureInfo.InvariantCulture),
							Type = (ColumnType)Int16.Parse(_controller.EvalMapBasicCommand(string.Format("ColumnInfo(\"{0}\", \"COL{1}\", 3)", Alias, i), false), CultureInfo.InvariantCulture),
							Width = Int32.Parse(_controller.EvalMapBasicCommand(string.Format("ColumnInfo(\"{0}\", \"COL{1}\", 4)", Alias, i), false), CultureInfo.InvariantCulture)
						});
					}
				}

				// Geometry column fix-up, skipped for image, tile-server and WMS tables. A
				// mappable table without a geometry column gets a synthetic one named "Obj"
				// inserted at index 0. A non-mappable table loses any geometry column it has.
				// After a full rebuild the query-built columns are checked first, so a column is
				// inserted only when none of them reports the geometry type.
				if (_columns != null &&
					(nProperties == 0 || Table.HasTablePropertyMask(nProperties, TABLE_PROP_CHANGE.TempColumnChange) || Table.HasTablePropertyMask(nProperties, TABLE_PROP_CHANGE.MappableChange)) &&
					!(TableType == TableType.Image || TableType == TableType.TileServer || TableType == TableType.Wms))
				{
					column = _columns.FirstOrDefault(x => x.Type == ColumnType.Geometry) as Column;
					if (IsMappable)
					{
						if (column == null) /* table was not mappable and is now */
						{
							_columns.Insert(0, new Column(this)
							{
								DecimalPlaces = 0,
								Editable = true,
								Indexed = false,
								Name = "Obj",
								Num = 0,
								Type = ColumnType.Geometry,
								Width = 0
							});
						}
					}
					else
						if (column != null) /* table was mappable and is not anymore */
					{
						_columns.Remove(column);
					}
				}


				// Re-reads only the indexed flag of the existing columns, addressing each one by
				// its stored Num. Null entries and geometry columns are skipped, which also skips
				// the synthetic column with Num 0.
				if (_columns != null && (nProperties == 0 || Table.HasTablePropertyMask(nProperties, TABLE_PROP_CHANGE.IndexChange)))
				{
					foreach (Column col in _columns)
					{
						if (col == null || col.Type == ColumnType.Geometry)
						{
							continue;
						}

						col.Indexed = (string.Compare(_controller.EvalMapBasicCommand(string.Format("ColumnInfo(\"{0}\", \"COL{1}\", 6)", Alias, col.Num), false), "T", StringComparison.CurrentCultureIgnoreCase) == 0);
					}

				}
			}
			catch (Exception)
			{
			}

		}

		#endregion

		#region ITable members/properties
		public string Charset { get; internal set; }

		public string CoordSys { get; internal set; }

		public string CoordSysWithoutBounds { get; internal set; }

		public string CoordSysName { get; internal set; }

		public string UniqueId { get; internal set; }

		public string Description { get; internal set; }


		public bool FastEdit { get; internal set; }

		public bool IsFilter { get; internal set; }

		public bool IsUndoSupported { get; internal set; }

		public string MappableTableName { get; internal set; }

		public bool UserMap { get; internal set; }

		public bool UserBrowse { get; internal set; }

		public bool UserClose { get; internal set; }

		public bool UserEdit { get; internal set; }

		public bool UserRemoveMap { get; internal set; }

		public bool UserDisplayMap { get; internal set; }

		/// <summary>
		/// Not cached: each access sends two fresh queries, one per coordinate, and a failed query
		/// yields 0 for that coordinate.
		/// </summary>
		public Point BoundsMin
		{
			get
			{
				return new Point()
				{
					X = GetDouble(20),
					Y = GetDouble(21)
				};
			}
		}

		public Point BoundsMax
		{
			get
			{
				return new Point()
				{
					X = GetDouble(22),
					Y = GetDouble(23)
				};
			}
		}

		public bool IsSeamless { get; internal set; }

		/// <summary>
		/// Queried on first access and then cached until Refresh clears the flag on a datum or
		/// mappable change of a mappable table.
		/// </summary>
		public Point CoordSysBoundsMin
		{
			get
			{
				if (!_coordSysBoundsMinSet)
				{
					_coordSysBoundsMin = new Point()
					{
						X = GetDouble(25),
						Y = GetDouble(26)
					};

					_coordSysBoundsMinSet = true;
				}

				return _coordSysBoundsMin;
			}
		}

		public Point CoordSysBoundsMax
		{
			get
			{
				if (!_coordSysBoundsMaxSet)
				{
					_coordSysBoundsMax = new Point()
					{
						X = GetDouble(27),
						Y = GetDouble(28)
					};

					_coordSysBoundsMaxSet = true;
				}

				return _coordSysBoundsMax;
			}
		}

		/// <summary>
		/// Queried on every access rather than cached by Refresh. A failed query returns 0.
		/// </summary>
		public short ReferenceCount
		{
			get
			{
				return GetShort(31);
			}
		}

		public bool SupportsMZ { get; internal set; }

		public bool IsZUnitSet { get; internal set; }

		public string ZUnit { get; internal set; }

		public string BrowserColumnList
		{
			get
			{
				return GetString(35);
			}
		}

		public bool HasThemeMetadata
		{
			get
			{
				return GetBool(36);
			}
		}

		public string ParentTableId { get; internal set; }

		public bool IsAutodeskTextTable { get; internal set; }

		public bool HasCoordinateOrderOverride
		{
			get
			{
				return GetBool(43);
			}
		}
		#endregion

		#region ITableInfo Members

		/// <summary>
		/// Set once by the constructor. Refresh never re-reads it.
		/// </summary>
		public string FullPath { get; internal set; }

		public bool IsMappable { get; internal set; }

		public bool IsReadOnly { get; internal set; }

		public bool IsTemporary { get; internal set; }

		public string Alias { get; internal set; }

		#endregion

		#region IReadOnlyTableInfo Members

		public short BlockSize { get; internal set; }

		public DominantObjectType DominantObjectType { get; internal set; }

		#endregion

		#region IUpdatableTableInfo Members

		/// <summary>
		/// Live query that returns false when the query fails, so a failure reads the same as no
		/// pending edits.
		/// </summary>
		public bool PendingEdits()
		{
			return GetBool(9); // "TAB_INFO_PENDING_EDITS"
		}

		#endregion

		public bool InUse()
		{
			return GetBool(46); // "TAB_INFO_TAB_IN_USE"
		}

		public bool CanPersist { get; internal set; }

		public bool IsHtmlForInfoTool { get; internal set; }

		public long ReadVersion { get; internal set; }

		public long EditVersion { get; internal set; }

		public long ReadAllVersion { get; internal set; }

		public string Locale { get; internal set; }

		public short DatabaseConnectionCount()
		{
			return GetShort(54); // "TAB_INFO_DATABASE_CONNECTIONS"
		}

		public short DatabaseSchemasCount()
		{
			return GetShort(55); // "TAB_INFO_DATABASE_SCHEMAS"
		}

		/// <summary>
		/// Unlike the query helpers, this does not swallow command failures. An ExternalException
		/// is rethrown as the library's own exception type with the same message and error code.
		/// </summary>
		public void AdoptTransactions()
		{
			try
			{
				_controller.RunMapBasicCommand("set table " + Alias + " adopt transaction");
			}
			catch (System.Runtime.InteropServices.ExternalException exc)
			{
				throw new MapBasicException(exc.Message, exc.ErrorCode);
			}
		}

		public string QueryString()
		{
			return GetString(56); // "TAB_INFO_QUERY_STRING"
		}

		/// <summary>
		/// Live query. A failed query or text that does not parse as a whole number gives 0.
		/// </summary>
		public long RowCount()
		{
			return GetLong(8); // "TAB_INFO_NROWS"
		}

		public TableType TableType { get; internal set; }

		public DataFormat DataFormat { get; internal set; }

		public bool IsHidden { get; internal set; }


		/// <summary>
		/// Returns the list itself, so a caller holding it sees later refreshes rebuild it in
		/// place. After Dispose this returns null.
		/// </summary>
		public IReadOnlyList<IColumn> Columns
		{
			get
			{
				return _columns;
			}
		}

		public IReadOnlyDictionary<string, string> Metadata
		{
			get
			{
				try
				{
					// The dirty flag is cleared before fetching, so a failed fetch is not retried
					// until another refresh marks metadata dirty. On failure the dictionary is
					// emptied, and a null result keeps the previous contents.
					if (_bMetadataDirty)
					{
						_bMetadataDirty = false;
						var metadata = _controller.GetTableMetadata(Alias);
						if (metadata != null)
						{
							_metadata.Clear();
							_metadata.AddRange(metadata);
						}
					}
				}
				catch
				{
					_metadata.Clear();
				}
				return _metadata;
			}
		}

		#region Tool Specific API Methods
		public long NumBasetables()
		{
			return GetLong(58);  // TAB_INFO_NUMBASETABLES
		}

		public string BasetableAliases()
		{
			return GetString(59);  //TAB_INFO_BASETABLES
		}

		#endregion //Tool Specific Methods & Properties

		#region Private methods
		/// <summary>
		/// Every helper sends the same table-info query built from Alias and the attribute number.
		/// GetBool is true only for the text "T" in any case, and false for any other text or any
		/// error.
		/// </summary>
		private bool GetBool(int attr)
		{
			try
			{
				return string.Compare(_controller.EvalMapBasicCommand(string.Format("TableInfo({0}, {1})", Alias, attr), false), "T", StringComparison.CurrentCultureIgnoreCase) == 0;
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// Parses with the invariant culture. Text that is not a whole number within short range,
		/// or a failed query, gives 0.
		/// </summary>
		private short GetShort(int attr)
		{
			try
			{
				return Int16.Parse(_controller.EvalMapBasicCommand(string.Format("TableInfo({0}, {1})", Alias, attr), false), CultureInfo.InvariantCulture);
			}
			catch
			{
				return 0;
			}
		}

		private long GetLong(int attr)
		{
			try
			{
				return Int64.Parse(_controller.EvalMapBasicCommand(string.Format("TableInfo({0}, {1})", Alias, attr), false), CultureInfo.InvariantCulture);
			}
			catch
			{
				return 0;
			}
		}

		/// <summary>
		/// The invariant culture means the result must use '.' as its decimal separator. Unparsable
		/// text or a failed query gives 0.
		/// </summary>
		private double GetDouble(int attr)
		{

			try
			{
				return Double.Parse(_controller.EvalMapBasicCommand(string.Format("TableInfo({0}, {1})", Alias, attr), false), CultureInfo.InvariantCulture);
			}
			catch
			{
				return 0;
			}

		}

		/// <summary>
		/// Returns the raw result, or an empty string on error, which callers cannot tell apart
		/// from an empty value.
		/// </summary>
		private string GetString(int attr)
		{
			try
			{
				return _controller.EvalMapBasicCommand(string.Format("TableInfo({0}, {1})", Alias, attr), false);
			}
			catch
			{
				return string.Empty;
			}
		}

		#endregion


		#region INotifyPropertyChanged Members

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// The handler is copied to a local before the null check, so an unsubscribe between check
		/// and call cannot cause a null reference. CallerMemberName supplies the name when this is
		/// called from a property.
		/// </summary>
		protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
		{
			var handler = PropertyChanged;
			handler?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}

		#endregion

		/// <summary>
		/// Quotes the alias and appends the interactive keyword when requested. Failures are
		/// rethrown the same way as in AdoptTransactions.
		/// </summary>
		public void Close(bool bInteractive = false)
		{
			try
			{
				_controller.RunMapBasicCommand("close table \"" + Alias + "\" " + (bInteractive ? "interactive" : string.Empty));
			}
			catch (System.Runtime.InteropServices.ExternalException exc)
			{
				throw new MapBasicException(exc.Message, exc.ErrorCode);
			}
		}

		#region IDisposable Support
		private bool _disposedValue = false;

		/// <summary>
		/// Runs once. The finally marks disposal and calls the base even if disposing a column
		/// throws. Managed teardown disposes every column, drops the metadata dictionary and clears
		/// the controller.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (!_disposedValue)
			{
				try
				{
					if (disposing)
					{
						if ((_columns != null))
						{
							foreach (var col in _columns)
							{
								(col as IDisposable)?.Dispose();
							}
							_columns.Clear();
							_columns = null;
						}

						if ((_metadata != null))
						{
							(_metadata as IDisposable)?.Dispose();
							_metadata.Clear();
							_metadata = null;
						}

						_controller = null;
					}

				}
				finally
				{
					_disposedValue = true;
					base.Dispose(disposing);
				}
			}
		}
		#endregion

	}
}
