using System;
using System.Text;
using TeltaTro.Engine;
using TeltaTro.Geometry;


namespace TeltaTro.Data
{
	namespace Find
	{
		/// <summary>
		/// Finds rows in a TeltaTro table
		/// </summary>
		/// 
		public sealed class Find : MarshalByRefObject, IDisposable
		{
			public const int MaxInsetDistance = 32767;
			public const int MaxInsetPercentage = 50;
      public const int MaxOffsetDistance = 32767;
            
            TeltaTro.FindWrapper.mFind _mFindWrapper;
			
			Table _SearchTable;
			Table _RefineTable;
			
			DistanceUnit _InsetUnit = DistanceUnit.Meter;
			DistanceUnit _OffsetUnit = DistanceUnit.Meter;
						
			/// <summary>
			/// These defaults are pushed to the native object when it is built. Because percentage
			/// mode is on at start, the inset is sent as 15 and not 15 distance units.
			/// </summary>
			double _dInsetDistance = 15;
			int _lInsetPercentage = 15;
			double _dOffsetDistance = 10;

			bool _bUseInsetAsPercentage = true;
			bool _bAddressNumAfterStreet;
			bool _bUseAbbreviations;		
			bool _bChooseClosestObj;		
			bool _bChooseClosestAddRange;	
			bool _bChooseAltBoundary;		
			bool _bUseCloseMatches;		
			int _lCloseMatchesMax;	
			
			/// <summary>
			/// Constructs an object used to find an address or places within a searchTable using the searchColumn.
			/// </summary>
			/// 
			public Find(Table searchTable, Column searchColumn)
			{
				if (null == searchTable || null == searchTable.InternalTable)
					throw new ArgumentNullException("searchTable");

                // The column must belong to the search table; a column from another table is
                // rejected with ArgumentException.
                if (null == searchColumn || null == searchColumn.ColInfo)
					throw new ArgumentNullException("searchColumn");

                if (!searchTable.TableInfo.Columns.Contains(searchColumn))
                    throw new ArgumentException("searchColumn");

                _mFindWrapper = new TeltaTro.FindWrapper.mFind(searchTable.InternalTable, searchColumn.ColInfo);
                _SearchTable = searchTable;

				// The handler lets closing the table release the native find object before its
				// table goes away.
				_SearchTable.TableIsClosingEvent += new TableIsClosingEventHandler(OnTableIsClosing);

                InitWrapperProperties();
			}
			
			/// <summary>
			/// Constructs an object used to find an address or places within a searchTable using the searchColumn, 
			/// limited by a boundary contained within the refineTable indicated by the refineColumn.
			/// </summary>
			/// 			
			public Find(Table searchTable, Column searchColumn, Table refineTable, Column refineColumn)
			{
				if (null == searchTable || null == searchTable.InternalTable)
					throw new ArgumentNullException("searchTable");

                if (null == searchColumn || null == searchColumn.ColInfo)
					throw new ArgumentNullException("searchColumn");

                if (!searchTable.TableInfo.Columns.Contains(searchColumn))
                    throw new ArgumentException("searchColumn");

                if (null == refineTable || null == refineTable.InternalTable)
					throw new ArgumentNullException("refineTable");
				
				// The boundary table must be mappable, since refinement works on its boundaries.
				if (!refineTable.IsMappable)
					throw new ArgumentException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Data.Find.MappableTablesOnly"), "refineTable");
				
                if (null == refineColumn || null == refineColumn.ColInfo)
					throw new ArgumentNullException("refineColumn");

                if (!refineTable.TableInfo.Columns.Contains(refineColumn))
                    throw new ArgumentException("refineColumn");

                _mFindWrapper = new TeltaTro.FindWrapper.mFind(searchTable.InternalTable, searchColumn.ColInfo, 
                                                    refineTable.InternalTable, refineColumn.ColInfo);

                _SearchTable = searchTable;
                _RefineTable = refineTable;

				_SearchTable.TableIsClosingEvent += new TableIsClosingEventHandler(OnTableIsClosing);
				_RefineTable.TableIsClosingEvent += new TableIsClosingEventHandler(OnTableIsClosing);

                InitWrapperProperties();
			}

            /// <summary>
            /// Sends every cached setting to the native object. UpdateInset is not called, because
            /// the percentage mode that is on at start makes the native inset the percentage.
            /// </summary>
            private void InitWrapperProperties()
            {
                UpdateAddressNumAfterStreet();
                UpdateUseAbbreviations();
                UpdateChooseClosestObj();
                UpdateChooseClosestAddRange();
                UpdateChooseAltBoundary();
                UpdateUseCloseMatches();
                UpdateCloseMatchesMax();
                // UpdateUseInsetAsPercentage runs last, so the mode flag decides how the inset
                // value just sent is read.
                UpdateInsetPercentage();
                UpdateOffset();
                UpdateInsetUnit();
                UpdateOffsetUnit();
                UpdateUseInsetAsPercentage();
            }

			///<summary>
			///Indicates whether to use the NumAfterStreet option.
			///</summary>
			/// <value><c>true</c> if the NumAfterStreet option is used when using find; otherwise,<c>false</c>.</value>
			/// <remarks>When the NumAfterStreet option is used, the address 
			/// number comes after the street name. For example, if the NumAfterStreet option is used, the address 
			/// "Main Street, 100" would be searched instead of "100 Main Street".</remarks>                  		
			/// 
			public bool AddressNumberAfterStreet 
			{
				get
				{
					return _bAddressNumAfterStreet;
				}
				set
				{
					if (_bAddressNumAfterStreet != value)
					{
						_bAddressNumAfterStreet = value;
						UpdateAddressNumAfterStreet();
					}
				}			
			}
			
			/// <summary>
			/// Indicates whether to use the "clean name" option.
			/// </summary>
			/// <value><c>true</c> if the "clean name" option is used when using find; otherwise,<c>false</c>.</value>
			/// <remarks>The clean name option converts saint to st., boulevard to blvd, etc. 
			/// For example, if the clean name option is used, iff "Main Boulevard" was searched for, it will 
			/// be converted to "Main Blvd.</remarks>
			/// 
			public bool UseAbbreviations
			{
				get
				{
					return _bUseAbbreviations;
				}
				set
				{
					if (_bUseAbbreviations != value)
					{
						_bUseAbbreviations = value;
						UpdateUseAbbreviations();
					}			
				}			
			}
		
			///<summary>
			///Indicates whether the object with shortest string length is returned in case of close matches.
			///</summary>
			/// <value><c>true</c> if the object with shortest string length is returned; otherwise,<c>false</c>.</value>
			/// <remarks>An example of the situation this property applies to is when finding "main st".  If ChooseClosestObject	is false
			/// and "and main st" is present somewhere in the search result column with "main st" present as well, "and main st" will
			/// be returned.  If ChooseClosestObject is true then "main st" will be returned.</remarks>
			/// 
			public bool ChooseClosestObject
			{
				get
				{
					return _bChooseClosestObj;
				}
				set
				{
					if (_bChooseClosestObj != value)
					{
						_bChooseClosestObj = value;
						UpdateChooseClosestObj();
					}			
				}			
			}
			
			///<summary>
			///Indicates whether the found location with closest parsed address is returned in case of a streets search
			///with more than one address range present.
			///</summary>
			/// <value><c>true</c> if a found location with closest parsed address is returned; otherwise,<c>false</c>.</value>
			/// <remarks>
			/// For example: for the query "1800 Pennsylvania Ave":<br/>
			/// if the ChooseClosestAddressRange property is set to <c>true</c> and there are multiple
			/// locations with an address range containing 1800, the result will be a single location closest to 
			/// where the Pennsylvania Ave. is located in the table.<br/>
			/// if the ChooseClosestAddressRange property is set to <c>false</c>, in the presence of multiple 
			/// locations with an address range containing 1800, the result will be multiple locations.<br/>
			/// In either case if the found location(s) has(have) multiple address ranges spanning "1800", one 
			/// location will be returned - ChooseClosestAddressRange property is independent from close 
			/// matches processing which is controlled through the UseCloseMatches property.
			/// </remarks>
			/// 			
			public bool ChooseClosestAddressRange
			{
				get
				{
					return _bChooseClosestAddRange;
				}
				set
				{
					if (_bChooseClosestAddRange != value)
					{
						_bChooseClosestAddRange = value;
						UpdateChooseClosestAddRange();
					}			
				}			
			}

			///<summary>
			///Indicates whether map boundaries overlapping non-boundary features return the boundary.
			///</summary>
			/// <value><c>true</c> if an overlapping map boundary will be returned; otherwise,<c>false</c>.</value>
			/// <remarks>This option should be used when searching for a street and there are boundaries defined that have 
			/// the same name for the street or portions of the street. When this option is set to <c>false</c> and 
			/// boundaries with the same name overlap the street feature, the feature will be returned instead of 
			/// the boundary.</remarks>
			/// 			
			public bool ChooseAlternateBoundary 
			{
				get
				{
					return _bChooseAltBoundary;
				}
				set
				{
					if (_bChooseAltBoundary != value)
					{
						_bChooseAltBoundary = value;
						UpdateChooseAltBoundary();
					}			
				}			
			}

			///<summary>
			///Indicates whether Close matches will be returned should no matches be found.
			///</summary>
			/// <value><c>true</c> if close matches will be returned; otherwise,<c>false</c>.</value>			
			/// 			
			public bool UseCloseMatches
			{
				get
				{
					return _bUseCloseMatches;
				}
				set
				{
					if (_bUseCloseMatches != value)
					{
						_bUseCloseMatches = value;
						UpdateUseCloseMatches();
					}			
				}			
			}

			///<summary>
			///Sets the maximum number of close matches to return.
			///</summary>
			/// <value>
			/// The maximum number of close matches to be returned; a value of zero indicates unlimited close matches.
			/// </value>
			/// <remarks>This property applies only if the <see cref="UseCloseMatches"/> property is <c>true</c>.</remarks>			
			public int CloseMatchesMax
			{
				get
				{
					return _lCloseMatchesMax;
				}
				set
				{
					if (_lCloseMatchesMax != value)
					{
						if (value < 0)
							throw new ArgumentOutOfRangeException();
						_lCloseMatchesMax = value;
						UpdateCloseMatchesMax();
					}			
				}			
			}
			
			///<summary>
			///Sets the distance in instruction units to periodically update the map display during a Find operation.
			///</summary>
			/// <value>
			/// The distance in instruction units which sets the frequency of intermediate redraws while a find is executing.
			/// </value>
			/// <remarks>
			/// The value must be in the range 0 to <see cref="Find.MaxInsetDistance"/>.
			/// The recommended value is 35 instruction units.  There may be reason in certain cases to use a value higher or lower.
			/// </remarks>
			/// 
			public double InsetDistance
			{
				get 
				{
					return _dInsetDistance;
				}
				set 
				{ 
					// The mode switches to distance even when the value is unchanged. Setting
					// InsetDistance to its current value therefore still moves from percentage to
					// distance.
					if (_dInsetDistance != value)
					{
						if ((0 > value) || (value > (double)Find.MaxInsetDistance))
							throw new ArgumentOutOfRangeException();
						_dInsetDistance = value;
					}	
					// The native object has a single Inset value. Whichever of the distance or
					// percentage setters runs last overwrites it, so it is sent even when unchanged.
					UpdateInset();
					_bUseInsetAsPercentage = false;
					UpdateUseInsetAsPercentage();
				}			
			}
			
			///<summary>
			///Sets the percentage of a find operation which must elapse between periodic display updates.
			///</summary>
			/// <value>
			/// The percentage of a find operation which sets the frequency of intermediate redraws while a find is executing,
			/// specified as an integer between 0 and <see cref="Find.MaxInsetPercentage"/>.
			/// </value>
			/// <remarks>
			/// this value must be in the range 0 to <see cref="Find.MaxInsetPercentage"/>.
			/// The recommended value is 15 percent, resulting in a redraw of the display 7 times during a find.  
			/// There may be reason in certain cases to use a value higher or lower.
			/// <para>
			/// This property takes precedence and deprecates the value set by the <see cref="InsetDistance"/> property.
			/// </para>
			/// </remarks>
			public int InsetPercentage
			{
				get 
				{
					return _lInsetPercentage;
				}
				set 
				{ 
					if (_lInsetPercentage != value)
					{
						if ((0 > value) || (value > Find.MaxInsetPercentage))
							throw new ArgumentOutOfRangeException();
						_lInsetPercentage = value;
					}	
					// Sent even when unchanged: the native inset may hold a distance set after it.
					UpdateInsetPercentage();
					_bUseInsetAsPercentage = true;
					UpdateUseInsetAsPercentage();
				}			
			}

			///<summary>
			///The search offset distance
			///</summary>
			/// <value>
			/// The distance in offset units to offset the centroid of the found location from other data layers or tables.
			/// </value>
			/// <remarks>
			/// After a location has been found it becomes 'current' and can be the target of queries and selections not executed 
			/// on the underlying Search or Refine tables.  Executing subsequent search operations on other tables will result in 
			/// stacked selections being returned for these other tables.
			/// <para>
			/// The OffsetDistance value can be specified in integral and decimal form so long as it is between 0 and the value of <see cref="Find.MaxOffsetDistance"/>
			/// </para>
			/// </remarks>
			public double OffsetDistance
			{
				get 
				{
					return _dOffsetDistance;
				}
				set 
				{ 
					if (_dOffsetDistance != value)
					{
						if ((0 > value) || (value > (double)Find.MaxOffsetDistance))
							throw new ArgumentOutOfRangeException();
						_dOffsetDistance = value;
						UpdateOffset();
					}			
				}			
			}
			
			public DistanceUnit InsetUnit
				{
				get 
				{
					return _InsetUnit;
				}
				set 
				{ 
					if (_InsetUnit != value)			
					{
						_InsetUnit = value;
						UpdateInsetUnit();
					}
				}
			}
			
			public DistanceUnit OffsetUnit
				{
				get 
				{
					return _OffsetUnit;
				}
				set 
				{ 
					if (_OffsetUnit != value)			
					{
						_OffsetUnit = value;
						UpdateOffsetUnit();
					}			
				}
			}
			
			///<summary>
			///Indicates whether the <see cref="InsetPercentage"/> value deprecates the <see cref="InsetDistance"/> value.
			///</summary>
			/// <value>
			/// Indicates whether the InsetPercenage value supersedes the InsetDistance value.
			/// </value>
			public bool UseInsetAsPercentage
			{
				get
				{
					return _bUseInsetAsPercentage;
				}
			}


			/// <summary>
			/// Safe to call more than once. It also runs on table close, so afterwards any setter
			/// or Search throws through VerifyFind.
			/// </summary>
			public void Dispose()
			{
                if (_mFindWrapper != null)
                {
                    _mFindWrapper.Dispose();
                    _mFindWrapper = null;
                }

				if (_SearchTable != null)
				{
					// Removing works with a new delegate because delegates compare equal by target
					// and method.
					_SearchTable.TableIsClosingEvent -= new TableIsClosingEventHandler(OnTableIsClosing);
					_SearchTable = null;
				}
				
				if (_RefineTable != null)
				{
					_RefineTable.TableIsClosingEvent -= new TableIsClosingEventHandler(OnTableIsClosing);
					_RefineTable = null;
				}
				// The class has no finalizer, so this call has no effect here.
				GC.SuppressFinalize(this);
			}

			public FindResult Search(string locationToFind)
			{
                if (null == locationToFind)
					throw new ArgumentNullException("locationToFind");
                VerifyFind();
                
                _mFindWrapper.ObjectToFind = locationToFind;
                // A boundary left by an earlier refined search would still limit this one.
                _mFindWrapper.BoundaryName = string.Empty;
                _mFindWrapper.Find();
 
                return new FindResult(this);
			}
			
			public FindResult Search(string locationToFind, string refiningBoundary)
			{
                if (null == locationToFind)
					throw new ArgumentNullException("locationToFind");

                if (null == refiningBoundary)
					throw new ArgumentNullException("refiningBoundary");

                VerifyFind();

                _mFindWrapper.ObjectToFind = locationToFind;
                // The boundary stays set on the native object; the unrefined searches clear it.
                _mFindWrapper.BoundaryName = refiningBoundary;
                _mFindWrapper.Find();
				
				return new FindResult(this);
			}
			
			public FindResult SearchIntersection(string firstIntersection, string secondIntersection)
			{
                VerifyFind();

                // Null arguments are not checked here; they concatenate as empty, for example " &&
                // Main St".
                _mFindWrapper.ObjectToFind = firstIntersection + " && " + secondIntersection;
                _mFindWrapper.BoundaryName = string.Empty;

				// rather than add support for an intersection find type, do an implied "object && object" search 
				_mFindWrapper.Find();
				
				return new FindResult(this);
			}
			
			public FindResult SearchIntersection(string firstIntersection, string secondIntersection, string refiningBoundary)
			{
                VerifyFind();

                _mFindWrapper.ObjectToFind = firstIntersection + " && " + secondIntersection;
                _mFindWrapper.BoundaryName = refiningBoundary;

				// rather than add support for an intersection find type, do an implied "object && object" search 
				_mFindWrapper.Find();
				
				return new FindResult(this);
			}
/**
 * Supporting Functions
 */     
            void VerifyFind()
            {
                if (null == _mFindWrapper)
                    throw new InvalidOperationException(
                        TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Data.Find.DisposeCalled"));
            }
            private void UpdateAddressNumAfterStreet()
            {
                VerifyFind();
				_mFindWrapper.AddressNumAfterStreet = _bAddressNumAfterStreet;
            }

            private void UpdateUseAbbreviations()
            {
                VerifyFind();
				_mFindWrapper.CleanName = _bUseAbbreviations;
            }
            
			private void UpdateChooseClosestObj()
            {
                VerifyFind();
				_mFindWrapper.ChooseClosestObject = _bChooseClosestObj;
            }

			private void UpdateChooseClosestAddRange()
            {
                VerifyFind();
				_mFindWrapper.ChooseClosestAddressRange = _bChooseClosestAddRange;
            }

			private void UpdateChooseAltBoundary()
            {
                VerifyFind();
				_mFindWrapper.ChooseAlternateBoundary = _bChooseAltBoundary;
            }

			private void UpdateUseCloseMatches()
            {
                VerifyFind();
				_mFindWrapper.BuildCloseMatchQueue = _bUseCloseMatches;
            }

			private void UpdateCloseMatchesMax()
            {
                VerifyFind();
				_mFindWrapper.CloseMatchMax = _lCloseMatchesMax;
            }

			private void UpdateInset()
            {
                VerifyFind();
                _mFindWrapper.Inset = _dInsetDistance;
            }

			private void UpdateInsetPercentage()
            {
                VerifyFind();
				_mFindWrapper.Inset = (double)_lInsetPercentage;
            }

			private void UpdateOffset()
            {
                VerifyFind();
				_mFindWrapper.Offset = _dOffsetDistance;
            }
			
			private void UpdateInsetUnit()
            {
                VerifyFind();
				_mFindWrapper.InsetDistunit = _InsetUnit;
            }

			private void UpdateOffsetUnit()
            {
                VerifyFind();
				_mFindWrapper.OffsetDistunit = _OffsetUnit;
            }
			
			private void UpdateUseInsetAsPercentage()
            {
                VerifyFind();
				// The native flag is the inverse of this class's flag: true there means distance
				// mode.
				_mFindWrapper.UseInsetDistance = !(_bUseInsetAsPercentage);
            }

            private void OnTableIsClosing(object sender, TableIsClosingEventArgs e)
            {
                // Runs when either table closes; this releases the native finder and unsubscribes
                // from both tables.
                Dispose();                
            }
			internal TeltaTro.FindWrapper.mFind Internal { get {return _mFindWrapper;} }            
        }
	}
}
