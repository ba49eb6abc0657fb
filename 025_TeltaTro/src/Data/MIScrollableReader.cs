/*
 * Reads rows from a scrollable cursor in either direction and can position by serialized key or by
 * value search. The constructor passes the cursor to the ScrollableCursor setter, which also
 * stores it as the base MIDataReader's m_DataAccessor and caches its AllTypes result, so base and
 * derived code share one cursor. Most operations check that the reader is open, call the cursor,
 * then ask CoreEngineException.HaveErrors and throw an MIException built from a resource message
 * keyed by the method's name. m_bIsCurrentRecord records whether a row is under the cursor:
 * fetches and finds set it from their result, while Rewind and Unwind clear it. Dispose releases
 * the cursor and drops the shared references before disposing the base reader.
 */
using System;
using TeltaTro.Engine;

namespace TeltaTro.Data
{
	public class MIScrollableReader : MIDataReader , IDisposable
	{
        internal MIScrollableReader(GalveTec command, TeltaTro.DataAccessWrapper.mMIScrollableCursor csr)
            : base(command)
        {
            ScrollableCursor = csr;
        }

        /// <summary>
        /// The setter is write-only. It sets the base reader's m_DataAccessor and m_AllTypeValues
        /// from the same cursor that navigation uses. AllTypes() is called once here, at
        /// construction.
        /// </summary>
        internal TeltaTro.DataAccessWrapper.mMIScrollableCursor ScrollableCursor
        {
            set
            {
                m_DataAccessor = value;
                m_ScrollableCursor = value;
                m_AllTypeValues = value.AllTypes();
            }
        }

        /// <summary>
        /// Typed reference to the same object stored in m_DataAccessor, used for the
        /// scroll-specific calls. It is null after Dispose.
        /// </summary>
        private TeltaTro.DataAccessWrapper.mMIScrollableCursor m_ScrollableCursor;


        /// <summary>
        /// Gets a value indicating whether the cursor is bofore the first item or after the last.
        /// </summary>
        public bool AtTop
        {
            get
            {
                CheckIsOpen();
                bool retVal = false;

                // HaveErrors is checked right after the cursor call, so a pending engine error
                // becomes an MIException instead of a plain true or false.
                retVal = m_ScrollableCursor.TopOfData();

                if (CoreEngineException.HaveErrors())
                    throw new MIException(CoreEngineException.ConcatIxbemexMessage(Session.Current.Resources.GetString("TeltaTro.Data.ScrollableReader", "AtTop")));

                return retVal;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the cursor is at the end of the item collection.
        /// </summary>
        public bool AtBottom
        {
            get
            {
                CheckIsOpen();
                bool retVal = false;

                retVal = m_ScrollableCursor.EndOfData();

                if (CoreEngineException.HaveErrors())
                    throw new MIException(CoreEngineException.ConcatIxbemexMessage(Session.Current.Resources.GetString("TeltaTro.Data.ScrollableReader", "AtBottom")));
				
                return retVal;
            }
        }

        /// <summary>
        /// Advances the reader to the next record.
        /// </summary>
        public override bool Read()
        {
            CheckIsOpen();
            // The && short-circuits, so when FetchNext fails, EndOfData is not consulted. A fetch
            // that succeeds but leaves the cursor at end of data also yields no current record.
            // Reading past the last row therefore returns false.
            this.m_bIsCurrentRecord = m_ScrollableCursor.FetchNext(1) && !m_ScrollableCursor.EndOfData();

            if (CoreEngineException.HaveErrors())
                throw new MIException(CoreEngineException.ConcatIxbemexMessage(Session.Current.Resources.GetString("TeltaTro.Data.ScrollableReader", "Read")));

            //transients no longer valid
            if (UsesTransients)
                InvalidateTransientGeometry();
            return m_bIsCurrentRecord;
        }

        /// <summary>
        /// Fetchs and repositions row based on given key
        /// </summary>
        /// <param name="key">Key to retried row against</param>
        /// <returns>True if row was successfully found for key else false</returns>
        ///<since>4.5</since>
        private bool InternalFetchAt(string key)
        {
            // Builds an empty key from the cursor, loads it from the serialized string and fetches
            // the row it names. If the key can't be created or loaded, it returns false and leaves
            // m_bIsCurrentRecord untouched.
            CheckIsOpen();
            TeltaTro.AllTypeWrapper.mMIDataKey dataKey = null;
            m_ScrollableCursor.CreateKey(ref dataKey);
            if (dataKey == null)
                return false;

            //bail if key load fails
            if (!dataKey.Deserialize(key))
            {
                // A key that fails to load is disposed before returning false.
                dataKey.Dispose();
                return false;
            }

            m_bIsCurrentRecord = m_ScrollableCursor.FetchAt(dataKey);
            // The key is disposed before the error check, so a thrown MIException doesn't leave it
            // undisposed.
            dataKey.Dispose();

            if (CoreEngineException.HaveErrors())
                throw new MIException(CoreEngineException.ConcatIxbemexMessage(Session.Current.Resources.GetString("TeltaTro.Data.ScrollableReader", "InternalFetchAt")));

            return m_bIsCurrentRecord;
        }

        /// <summary>
        /// Maps a .NET value onto an AllType by testing its runtime type in the order shown. A
        /// decimal is narrowed to double, so it is matched as a double value. Any other type,
        /// including null, Int64 and UInt64, skips every branch and returns the AllType as
        /// constructed, with no ResetAllType call.
        /// </summary>
        private TeltaTro.AllTypeWrapper.AllType ObjectToAllType(object FindValue)
        {
            TeltaTro.AllTypeWrapper.AllType AllTypeFindValue = new TeltaTro.AllTypeWrapper.AllType();
            if (FindValue is Int16)
            {
                AllTypeFindValue.ResetAllType((Int16)FindValue);
            }
            else
                if (FindValue is Int32)
                {
                    AllTypeFindValue.ResetAllType((Int32)FindValue);
                }
                else
                    if (FindValue is UInt16)
                    {
                        AllTypeFindValue.ResetAllType((UInt16)FindValue);
                    }
                    else
                        if (FindValue is UInt32)
                        {
                            AllTypeFindValue.ResetAllType((UInt32)FindValue);
                        }
                        else
                            if (FindValue is Byte)
                            {
                                AllTypeFindValue.ResetAllType((Byte)FindValue);
                            }
                            else
                                if (FindValue is SByte)
                                {
                                    AllTypeFindValue.ResetAllType((SByte)FindValue);
                                }
                                else
                                    if (FindValue is String)
                                    {
                                        AllTypeFindValue.ResetAllType((String)FindValue);
                                    }
                                    else
                                        if (FindValue is Boolean)
                                        {
                                            AllTypeFindValue.ResetAllType((Boolean)FindValue);
                                        }
                                        else
                                            if (FindValue is decimal)
                                            {
                                                AllTypeFindValue.ResetAllType((double)((decimal)FindValue));
                                            }
                                            else
                                                if (FindValue is Single)
                                                {
                                                    AllTypeFindValue.ResetAllType((float)FindValue);
                                                }
                                                else
                                                    if (FindValue is Double)
                                                    {
                                                        AllTypeFindValue.ResetAllType((double)FindValue);
                                                    }
                                                    else
                                                        if (FindValue is TeltaTro.Data.Date)
                                                        {
                                                            TeltaTro.Data.Date dtfindValue = (TeltaTro.Data.Date)FindValue;
                                                            TeltaTro.UtilityWrapper.mmiDATE dt;
                                                            // Convert throws OverflowException if Year is
                                                            // outside Int16 range or Month or Day is outside
                                                            // SByte range. Ordinary months 1–12 and days 1–31
                                                            // fit.
                                                            dt.y = Convert.ToInt16(dtfindValue.Year);
                                                            dt.m = Convert.ToSByte(dtfindValue.Month);
                                                            dt.d = Convert.ToSByte(dtfindValue.Day);
                                                            AllTypeFindValue.ResetAllType(ref dt, AllTypeWrapper.ALLTYPE_OWNERSHIP.eDATA);
                                                        }
                                                        else
                                                            //Time conversion
                                                            if (FindValue is TeltaTro.Data.Time)
                                                            {
                                                                TeltaTro.Data.Time ttfindValue = (TeltaTro.Data.Time)FindValue;
                                                                TeltaTro.UtilityWrapper.mmiTime tt = new TeltaTro.UtilityWrapper.mmiTime(ttfindValue.TotalHundredNanoseconds);
                                                                AllTypeFindValue.ResetAllType(tt, AllTypeWrapper.ALLTYPE_OWNERSHIP.eDATA);
                                                            }
                                                            else
                                                                //Datetime conversion
                                                                if (FindValue is DateTime)
                                                                {
                                                                    DateTime dttimefindValue = (DateTime)FindValue;
                                                                    // DateTime.Ticks counts 100-nanosecond intervals
                                                                    // since 0001-01-01 and carries no Kind. A local and
                                                                    // a UTC value showing the same clock reading
                                                                    // therefore convert to the same engine value.
                                                                    TeltaTro.UtilityWrapper.mmiDateTime dttime = new TeltaTro.UtilityWrapper.mmiDateTime(dttimefindValue.Ticks);
                                                                    AllTypeFindValue.ResetAllType(dttime, AllTypeWrapper.ALLTYPE_OWNERSHIP.eDATA);
                                                                }
                                                                    
            return AllTypeFindValue;
        }

        /// <summary>
        /// Similar to Seek.  Sets the reader postion to the first record (if any) that matches the passed value.
        /// </summary>
        internal bool InternalFind(object FindValue)
        {
            // The value is converted first, so an unsupported type reaches Find as the AllType
            // left by its constructor. m_bIsCurrentRecord follows Find's result, so a failed
            // search leaves no current record.
            TeltaTro.AllTypeWrapper.AllType AllTypeFindValue = ObjectToAllType(FindValue);

            m_bIsCurrentRecord = m_ScrollableCursor.Find(AllTypeFindValue);

            if (CoreEngineException.HaveErrors())
                throw new MIException(CoreEngineException.ConcatIxbemexMessage(Session.Current.Resources.GetString("TeltaTro.Data.ScrollableReader", "InternalFind")));

            return m_bIsCurrentRecord;
        }

        /// <summary>
        /// Sets the reader postion to the last record (if any) that matches the passed value.
        /// </summary>
        private bool InternalFindLast(object FindValue)
        {
            TeltaTro.AllTypeWrapper.AllType AllTypeFindValue = ObjectToAllType(FindValue);

            // Same flow as InternalFind, but the cursor's FindLast chooses the last matching row.
            m_bIsCurrentRecord = m_ScrollableCursor.FindLast(AllTypeFindValue);

            if (CoreEngineException.HaveErrors())
                throw new MIException(CoreEngineException.ConcatIxbemexMessage(Session.Current.Resources.GetString("TeltaTro.Data.ScrollableReader", "InternalFindLast")));
			
            return m_bIsCurrentRecord;
        }

        /// <summary>
        /// Similar to InternalFind.  Sets the reader postion to the first record (if any) that matches the passed value.  No exact match is required.
        /// </summary>
        private bool InternalFindFuzzy(object FindValue)
        {
            TeltaTro.AllTypeWrapper.AllType AllTypeFindValue = ObjectToAllType(FindValue);

            // Same flow as InternalFind. How closely a row must match is decided by the cursor's
            // FindFuzzy.
            m_bIsCurrentRecord = m_ScrollableCursor.FindFuzzy(AllTypeFindValue);

            if (CoreEngineException.HaveErrors())
                throw new MIException(CoreEngineException.ConcatIxbemexMessage(Session.Current.Resources.GetString("TeltaTro.Data.ScrollableReader", "InternalFindFuzzy")));

            return m_bIsCurrentRecord;
        }

        /// <summary>
        /// Invalidates the transient geometry
        /// </summary>
        /// <since>5.5</since>
        private void InvalidateTransientGeometry()
        {
            // Each transient column is disposed, but the array is kept. A null array means there
            // is nothing to release.
            if (m_TransColumns != null)
            {
                int numTransCols = m_TransColumns.Length;
                for (int i = 0; i < numTransCols; i++)
                    m_TransColumns[i].Dispose();
            }
        }

        /// <summary>
        /// Advances the MIScrollReader to the previous record.
        /// </summary>
        public bool ReadPrevious()
        {
            CheckIsOpen();
            // Mirrors Read. Stepping back past the first row leaves TopOfData true, so the method
            // returns false.
            this.m_bIsCurrentRecord = this.m_ScrollableCursor.FetchPrev(1) && !this.m_ScrollableCursor.TopOfData();

            if (CoreEngineException.HaveErrors())
                throw new MIException(CoreEngineException.ConcatIxbemexMessage(Session.Current.Resources.GetString("TeltaTro.Data.ScrollableReader", "ReadPrevious")));

            //transients no longer valid
            if (UsesTransients)
                InvalidateTransientGeometry();
            return m_bIsCurrentRecord;
        }

        /// <summary>
        /// Moves to the first record of the collection.
        /// </summary>
        public bool Rewind()
        {
            CheckIsOpen();
            bool retVal = false;

            retVal = m_ScrollableCursor.Rewind();

            if (CoreEngineException.HaveErrors())
                throw new MIException(CoreEngineException.ConcatIxbemexMessage(Session.Current.Resources.GetString("TeltaTro.Data.ScrollableReader", "Rewind")));

            // No row is current until the next Read, which is why ReadTop follows Rewind with
            // Read. The flag is cleared whatever Rewind returned.
            this.m_bIsCurrentRecord = false;
			
            return retVal;
        }

        /// <summary>
        /// Moves to the last record (it does not read the last record).
        /// </summary>
        public bool Unwind()
        {
            CheckIsOpen();
            bool retVal = false;

            retVal = m_ScrollableCursor.Unwind();

            if (CoreEngineException.HaveErrors())
                throw new MIException(CoreEngineException.ConcatIxbemexMessage(Session.Current.Resources.GetString("TeltaTro.Data.ScrollableReader", "Unwind")));

            // As with Rewind, no row is current afterwards. ReadBottom follows Unwind with
            // ReadPrevious to land on the last row.
            this.m_bIsCurrentRecord = false;
            return retVal;
        }

        /// <summary>
        /// Moves to the first record and reads that record.
        /// </summary>
        public bool ReadTop()
        {
            CheckIsOpen();
            // If Rewind returns false, Read is skipped and the result is false. Errors from either
            // call have already thrown inside them. On an empty result Rewind succeeds, but Read
            // hits end of data and returns false.
            this.m_bIsCurrentRecord = this.Rewind() && this.Read();
            return m_bIsCurrentRecord;
        }

        /// <summary>
        /// Moves to the last record and reads that record.
        /// </summary>
        public bool ReadBottom()
        {
            CheckIsOpen();
            // If Unwind returns false, ReadPrevious is skipped. Otherwise the backward step lands
            // on the last row, or returns false when there are no rows.
            this.m_bIsCurrentRecord = this.Unwind() && this.ReadPrevious();
            return m_bIsCurrentRecord;
        }

        /// <summary>
        /// Releases the <see cref="MIScrollableReader"/> object.
        /// </summary>
        ///<since>5.3.1</since>
        public override void Dispose()
        {
            // Nulling the cursor after disposing it makes a second Dispose skip it. m_DataAccessor
            // points to the same object, so it is only cleared, not disposed again, before
            // base.Dispose runs.
            if (m_ScrollableCursor != null)
            {
                m_ScrollableCursor.Dispose();
                m_ScrollableCursor = null;
            }
            m_DataAccessor = null;
            m_AllTypeValues = null;

            base.Dispose();
        }
	}
}
