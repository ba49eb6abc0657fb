/*
 * Models the columns a table browser shows, keeps them in an observable collection, converts them
 * to and from the data layer's table columns, and builds filter expressions over them. Each
 * BrowserDataColumn reports property changes through its Changed event. BrowserDataColumns
 * subscribes to that event on every column it holds and re-raises those changes as ColumnsChanged,
 * alongside its own Inserted, Set, Removed, Cleared and Moved events. Both the column and the
 * collection can batch: between a Begin call and its End call, changes are gathered and then
 * raised once. The factories map between browser columns and TeltaTro.Data columns and wrap a
 * table in a cached data source. The filter classes render themselves as expression text through
 * ToString, and most column filters refer to their value through a generated parameter name.
 */
namespace TeltaTro.DesktopApplication
{
    /// <summary>
    /// Each version part is a const string, so its value is copied at compile time into any code
    /// that reads it.
    /// </summary>
    internal class AssemblyVersionInfo
    {
        public const string MajorVersion = "0";
        public const string MinorVersion = "3";
        public const string BuildNumber  = "0";
        public const string Revision     = "371";
    }
}

namespace TeltaTro.Browser
{
    /// <summary>
    /// Internal class that implements IBrowserDataColumn.
    /// </summary>
    internal class BrowserDataColumn : IBrowserDataColumn, System.ICloneable
    {
    	/// <summary>
    	/// Backing delegate for Changed. It stays null until a handler subscribes, and Clone does
    	/// not copy it, so a clone starts with no subscribers.
    	/// </summary>
    	private BrowserDataColumnChangedEventHandler ColumnChanged = null;
        private string _alias = null;
        private string _expression = null;
        private System.Type _type = null;
        /// <summary>
        /// Decimals and Size have no setters, so only a constructor sets them; the expression-based
        /// constructor leaves Decimals at 0.
        /// </summary>
        private int _decimals = 0;
        private int _size = 0;
        private SortDirection _sortDirection = SortDirection.None;
        /// <summary>
        /// True between BeginChange and EndChange; while it is set, OnChanged records flags instead
        /// of raising Changed.
        /// </summary>
        private bool _changing = false;
        /// <summary>
        /// Union of every property reported during a batch; EndChange raises it as one event and
        /// resets it to None.
        /// </summary>
        private BrowserDataColumnChangedEventArgs.Properties _changingProperties = BrowserDataColumnChangedEventArgs.Properties.None;
        /// <summary>
        /// Copies alias, expression and decimals from a data-layer column and derives the .NET type
        /// and size from its data type through TypeConversion; the column is dereferenced at once,
        /// so it must not be null.
        /// </summary>
        public BrowserDataColumn(TeltaTro.Data.Column column, SortDirection sortDirection)
        {
            _alias = column.Alias;
            _expression = column.ColumnExpression;
            _sortDirection = sortDirection;
            _type = TypeConversion.FromMIDbType(column.DataType);
            _size = TypeConversion.DetermineSize(column);
            _decimals = column.Decimals;
        }
        /// <summary>
        /// Checks alias and expression for null before consulting the table, so a null argument
        /// fails with ArgumentNullException before any verification. The expression is then
        /// verified against expressionTable, and the data type that returns sets both Type and
        /// Size, while Decimals stays 0.
        /// </summary>
        public BrowserDataColumn(string alias, string expression, TeltaTro.Data.Table expressionTable, SortDirection sortDirection)
        {
            if(null == alias)
            {
                throw new System.ArgumentNullException("alias");
            }
            _alias = alias;
            if(null == expression)
            {
                throw new System.ArgumentNullException("expression");
            }
            _expression = expression;
            _sortDirection = sortDirection;
            TeltaTro.Data.MIDbType midbType = expressionTable.VerifyTableExpression(expression);
            _type = TypeConversion.FromMIDbType(midbType);
            // Size is derived from the verified data type alone, with 0 passed as the second
            // argument.
            _size = TypeConversion.DetermineSize(midbType, 0);
        }

        /// <summary>
        /// Used by Clone and by callers that already know every attribute; unlike the other two
        /// constructors, this one accepts a null expression.
        /// </summary>
        public BrowserDataColumn(string alias, string expression, System.Type type, int size, int decimals, SortDirection sortDirection)
        {
            if(null == alias)
            {
                throw new System.ArgumentNullException("alias");
            }
            _alias = alias;
            _expression = expression;
            _sortDirection = sortDirection;
            // A null type falls back to string, so Type is not null right after this constructor.
            _type = (null == type) ? typeof(string) : type;
            _size = size;
            _decimals = decimals;
        }

        public string Alias
        {
            get
            {
                return _alias;
            }
            set
            {
                // Each setter raises Changed only when the new value differs from the old one, so
                // assigning the current value is silent; strings compare by value and
                // case-sensitively.
                if(_alias != value)
                {
                    _alias = value;
                    OnChanged(BrowserDataColumnChangedEventArgs.Properties.Alias);
                }
            }
        }
        public string Expression
        {
            get
            {
                return _expression;
            }
            set
            {
                if(_expression != value)
                {
                    _expression = value;
                    OnChanged(BrowserDataColumnChangedEventArgs.Properties.Expression);
                }
            }
        }
        public System.Type Type
        {
            get
            {
                return _type;
            }
            set
            {
                // Assigning the same Type instance again compares equal here and raises nothing.
                if(_type != value)
                {
                    _type = value;
                    OnChanged(BrowserDataColumnChangedEventArgs.Properties.Type);
                }
            }
        }
        public int Decimals
        {
            get
            {
                return _decimals;
            }
        }
        public int Size
        {
            get
            {
                return _size;
            }
        }
        public SortDirection SortDirection
        {
            get
            {
                return _sortDirection;
            }
            set
            {
                if(_sortDirection != value)
                {
                    _sortDirection = value;
                    OnChanged(BrowserDataColumnChangedEventArgs.Properties.SortDirection);
                }
            }
        }
        /// <summary>
        /// Calls do not nest: a second BeginChange adds nothing, and the first EndChange ends the
        /// batch.
        /// </summary>
        public void BeginChange()
        {
            _changing = true;
        }
        /// <summary>
        /// Raises Changed once with the union of the recorded flags; for example, setting Alias and
        /// then SortDirection yields a single event carrying Alias | SortDirection. It raises even
        /// when nothing changed (then with Properties.None) and even without a prior BeginChange.
        /// </summary>
        public void EndChange()
        {
            // The flag is cleared first; otherwise OnChanged would add the flags back into the
            // batch instead of raising the event.
            _changing = false;
            // The flags are copied and reset before raising, so a handler that changes the column
            // again or starts a new batch begins from an empty set.
            BrowserDataColumnChangedEventArgs.Properties changedProperties = _changingProperties;
            _changingProperties = BrowserDataColumnChangedEventArgs.Properties.None;
            OnChanged(changedProperties);
        }
        public bool IsChanging
        {
            get
            {
                return _changing;
            }
        }
        public event BrowserDataColumnChangedEventHandler Changed
        {
        	// Synchronized add and remove lock on this instance, so concurrent subscriptions
        	// cannot lose a handler while the delegates are being combined.
        	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        	add
        	{
        		ColumnChanged += value;
        	}
        	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        	remove
        	{
        		ColumnChanged -= value;
        	}
        }
        /// <summary>
        /// Single notification point for all setters and for EndChange. During a batch it ORs the
        /// flags into _changingProperties; otherwise it raises Changed with those flags, if anyone
        /// is subscribed.
        /// </summary>
        private void OnChanged(BrowserDataColumnChangedEventArgs.Properties changedProperties)
        {
            if(_changing)
            {
                _changingProperties |= changedProperties;
            }
            else if(null != ColumnChanged)
            {
                ColumnChanged(this, new BrowserDataColumnChangedEventArgs(this, changedProperties));
            }
        }
        /// <summary>
        /// Copies the values through the six-argument constructor and then copies the batch state,
        /// so a clone made mid-batch is still changing and carries the pending flags. The clone has
        /// no Changed subscribers.
        /// </summary>
        public object Clone()
        {
            BrowserDataColumn column = new BrowserDataColumn(_alias, _expression, _type, _size, _decimals, _sortDirection);
            column._changing = _changing;
            column._changingProperties = _changingProperties;
            return column;
        }
    }
    /// <summary>
    /// Internal class that implements the IBrowserDataColumns.
    /// </summary>
    internal class BrowserDataColumns : System.Collections.CollectionBase, IBrowserDataColumns
    {
    	/// <summary>
    	/// Backing delegates for the six collection events; each stays null until something
    	/// subscribes and is checked for null before it is raised.
    	/// </summary>
    	private BrowserDataColumnsChangedEventHandler BrowserDataColumnsChanged = null;
    	private BrowserDataColumnsInsertedEventHandler BrowserDataColumnsInserted = null;
    	private BrowserDataColumnsSetEventHandler BrowserDataColumnsSet = null;
    	private BrowserDataColumnsRemovedEventHandler BrowserDataColumnsRemoved = null;
    	private BrowserDataColumnsClearedEventHandler BrowserDataColumnsCleared =null;
    	private BrowserDataColumnsMovedEventHandler BrowserDataColumnsMoved = null;
        /// <summary>
        /// Creates a column using the alias and expression and adds it to the end 
        /// of the list of columns.  This method is used by the IBrowserDataColumns implementors 
        /// and internal classes.  This method is not meant to be called by consumers of this library
        /// </summary>
        /// <param name="alias"></param>
        /// <param name="expression"></param>
        /// <param name="expressionTable"></param>
        /// <returns></returns>
        public int Create(string alias, string expression, TeltaTro.Data.Table expressionTable, SortDirection sortDirection)
        {
            // The new column goes through Add, so the insert hook subscribes to it and raises
            // Inserted; a null alias or expression throws from the column constructor before
            // anything is added.
            return Add(new BrowserDataColumn(alias, expression, expressionTable, sortDirection));
        }

        /// <summary>
        /// Creates a column from the specified table column and adds it to the end 
        /// of the list of columns.  This method is used by the IBrowserDataColumns implementors 
        /// and internal classes.  This method is not meant to be called by consumers of this library
        /// </summary>
        /// <param name="column"></param>
        /// <param name="sortDirection"></param>
        /// <returns></returns>
        public int Create(TeltaTro.Data.Column column, SortDirection sortDirection)
        {
            return Add(new BrowserDataColumn(column, sortDirection));
        }
        /// <summary>
        /// Adds the specified column to the end of the collection.  
        /// ArgumentNullException is thrown if column is null.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public int Add(IBrowserDataColumn value)
        {
            // IList.Add on CollectionBase runs OnValidate and then OnInsertComplete, so the column
            // is type-checked, subscribed to and announced through Inserted; the return value is
            // its new index.
            return base.List.Add(value);
        }
        /// <summary>
        /// Adds an array of column to the end of the collection.
        /// ArgumentNullException is thrown if any of the values in the array are null.
        /// </summary>
        /// <param name="values"></param>
        public void AddRange(IBrowserDataColumn[] values)
        {
            // Columns are added one at a time, each raising its own Inserted event; if an element
            // fails validation, the elements before it stay added.
            foreach (IBrowserDataColumn column in values)
            {
                Add(column);
            }
        }
        /// <summary>
        /// Determines whether this collection has an entry for the specified column
        /// Ordinality of reference is used, not equality comparison.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public bool Contains(IBrowserDataColumn value)
        {
            // Lookups go through ArrayList and so use Equals; BrowserDataColumn does not override
            // Equals, so for these columns the match is by reference.
            return base.List.Contains(value);
        }
        /// <summary>
        /// Copies the column references of this collection to an array starting
        /// at the specified array index.  
        /// ArgumentException is thrown if the specified array of is too small.
        /// </summary>
        /// <param name="array"></param>
        /// <param name="index"></param>
        public void CopyTo(IBrowserDataColumn[] array, int index)
        {
            // Copies references, not clones, so the array shares column objects with the
            // collection.
            base.List.CopyTo(array, index);
        }
        /// <summary>
        /// Returns the zero-based index of the specified column, -1 if this column
        /// does not exist in the collection. Ordinality of reference is used, not 
        /// equality comparison.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public int IndexOf(IBrowserDataColumn value)
        {
            return base.List.IndexOf(value);
        }
        /// <summary>
        /// Inserts the specified column in the specified location in the collection. 
        /// ArgumentNullException is thrown if column is null.
        /// </summary>
        /// <param name="index"></param>
        /// <param name="value"></param>
        public void Insert(int index, IBrowserDataColumn value)
        {
            // Runs the same validation and insert hooks as Add; an index equal to Count appends.
            base.List.Insert(index, value);
        }
        /// <summary>
        /// Removes the specified column from this collection. ArgumentException is thrown 
        /// if the specified Column is not part of this collection or if it is null. 
        /// Ordinality of reference is used, not equality comparison.
        /// </summary>
        /// <param name="value"></param>
        public void Remove(IBrowserDataColumn value)
        {
            // Runs OnRemoveComplete, which unsubscribes the column and raises Removed with the
            // index the column had.
            base.List.Remove(value);
        }
        /// <summary>
        /// Gets the column at the specified zero-base index.  Assigns a column at the specified index,
        /// ArgumentNullException is thrown if value is null
        /// </summary>
        public IBrowserDataColumn this[int index]
        {
            // The as cast would give null for a non-column entry, but OnValidate keeps such
            // entries out.
            get { return base.List[index] as IBrowserDataColumn; }
            // Assigning runs OnValidate and then OnSetComplete, which moves the change
            // subscription from the old column to the new one and raises Set.
            set { base.List[index] = value; }
        }
        /// <summary>
        /// Gets the column with specified alias, the search is not case sensitive
        /// </summary>
        public IBrowserDataColumn this[string alias]
        {
            get
            {
                // Linear scan in collection order that compares aliases ignoring case; the first
                // match wins when aliases differ only by case, and null is returned when nothing
                // matches.
                foreach (IBrowserDataColumn column in this)
                {
                    if (string.Compare(column.Alias, alias, true) == 0)
                    {
                        return column;
                    }
                }
                return null;
            }
        }
        /// <summary>
        /// Moves the specified range of items in this collection to a specific location
        /// </summary>
        /// <param name="from">the zero-based index of the first column in the collection to be moved</param>
        /// <param name="count">the number of columns to be moved starting from 'from'</param>
        /// <param name="to">the destination to move the column</param>
        public void Move(int from, int count, int to)
        {
            // Shifts a block of count columns, keeping its order, so that the block starts at
            // index to in the resulting list. The work is done on InnerList, which bypasses the
            // CollectionBase hooks, so no Inserted or Removed events fire and column subscriptions
            // are left as they were. A single Moved event reports the whole move. When from equals
            // to, the method returns without raising Moved.
            if (from == to) return;
            if (from > to)
            {
                // Moving left: each element is taken from its block position and inserted right
                // after the elements already moved. Example with [A,B,C,D,E], from 3, count 2, to
                // 0: D goes to index 0, giving [D,A,B,C,E]; then E, now at index 4, goes to index
                // 1, giving [D,E,A,B,C].
                for (int index = 0; index < count; index++)
                {
                    object column = base.InnerList[from + index];
                    base.InnerList.RemoveAt(from + index);
                    base.InnerList.Insert(to + index, column);
                }
            }
            else
            {
                // Moving right: removing at from shifts the rest of the block down, so the block's
                // next element is always at from, and each element is inserted at the block's last
                // target slot. Example with [A,B,C,D,E], from 0, count 2, to 2: A goes to index 3,
                // giving [B,C,D,A,E]; then B goes to index 3, giving [C,D,A,B,E], so the block
                // starts at index 2.
                for (int index = 0; index < count; index++)
                {
                    object column = base.InnerList[from];
                    base.InnerList.RemoveAt(from);
                    base.InnerList.Insert(to + count - 1, column);
                }
            }
            // Raised after the list has been rearranged, and also when count is 0 and nothing
            // moved.
            if (BrowserDataColumnsMoved != null)
            {
                BrowserDataColumnsMoved(this, new BrowserDataColumnsMovedEventArgs(from, count, to));
            }
        }
       /// <summary>
        /// Called when the collection had a value inserted into it.
        /// </summary>
        /// <param name="index"></param>
        /// <param name="value"></param>
        protected override void OnInsertComplete(int index, object value)
        {
            // After the base call, the column is subscribed so that its Changed events flow into
            // ColumnsChanged, and Inserted reports the index it landed at.
            base.OnInsertComplete(index, value);

            IBrowserDataColumn column = value as IBrowserDataColumn;
            column.Changed += new BrowserDataColumnChangedEventHandler(BrowserDataColumns_Changed);
            if (null != BrowserDataColumnsInserted)
            {
                BrowserDataColumnsInserted(this, new BrowserDataColumnsInsertedEventArgs(index, column));
            }
        }
        /// <summary>
        /// Called when the collection had a value removed from it.
        /// </summary>
        /// <param name="index"></param>
        /// <param name="value"></param>
        protected override void OnRemoveComplete(int index, object value)
        {
            base.OnRemoveComplete(index, value);
            IBrowserDataColumn column = value as IBrowserDataColumn;
            // Removing with a new delegate works because delegates compare equal by target and
            // method, so this removes the handler that was added on insert.
            column.Changed -= new BrowserDataColumnChangedEventHandler(BrowserDataColumns_Changed);
            if (null != BrowserDataColumnsRemoved)
            {
                BrowserDataColumnsRemoved(this, new BrowserDataColumnsRemovedEventArgs(index, column));
            }
        }
        /// <summary>
        /// Called when a value of the collection had an old value replaced by 
        /// a new value.
        /// </summary>
        /// <param name="index"></param>
        /// <param name="oldValue"></param>
        /// <param name="newValue"></param>
        protected override void OnSetComplete(int index, object oldValue, object newValue)
        {
            base.OnSetComplete(index, oldValue, newValue);

            IBrowserDataColumn oldColumn = oldValue as IBrowserDataColumn;
            IBrowserDataColumn newColumn = newValue as IBrowserDataColumn;

            // The old column is unsubscribed before the new one is subscribed, so assigning a
            // column to its own slot leaves it subscribed once.
            oldColumn.Changed -= new BrowserDataColumnChangedEventHandler(BrowserDataColumns_Changed);
            newColumn.Changed += new BrowserDataColumnChangedEventHandler(BrowserDataColumns_Changed);

            if (null != BrowserDataColumnsSet)
            {
                BrowserDataColumnsSet(this, new BrowserDataColumnsSetEventArgs(index, oldColumn, newColumn));
            }
        }
        /// <summary>
        /// Snapshot taken in OnClear, because by the time OnClearComplete runs the inner list is
        /// empty and the subscribed columns could no longer be reached.
        /// </summary>
        IBrowserDataColumn[] _onClearing = null;
        /// <summary>
        /// Called when the collection is about to clear its contents.
        /// </summary>
        protected override void OnClear()
        {
            base.OnClear();
            // The array is sized from Count before the clear, and CopyTo fills it with the current
            // references.
            _onClearing = new IBrowserDataColumn[base.Count];
            CopyTo(_onClearing, 0);
        }
        /// <summary>
        /// Called when the collection has cleared its contents
        /// </summary>
        protected override void OnClearComplete()
        {
            base.OnClearComplete();
            if (_onClearing != null)
            {
                foreach (IBrowserDataColumn column in _onClearing)
                {
                    // Each snapshotted column is unsubscribed, so cleared columns stop reporting
                    // to this collection.
                    column.Changed -= new BrowserDataColumnChangedEventHandler(BrowserDataColumns_Changed);
                }
                // Released after use so the collection does not keep the cleared columns
                // reachable.
                _onClearing = null;
            }
            if (null != BrowserDataColumnsCleared)
            {
                BrowserDataColumnsCleared(this, new BrowserDataColumnsClearedEventArgs());
            }
        }
        protected override void OnValidate(object value)
        {
            // The base check rejects null with ArgumentNullException; this method adds an
            // InvalidCastException for any other type, so the as casts in the hooks only ever see
            // columns.
            base.OnValidate(value);
            if (!(value is IBrowserDataColumn))
            {
                throw new System.InvalidCastException();
            }
        }
        /// <summary>
        /// Handler attached to every contained column; it passes each change into the
        /// collection-level batching.
        /// </summary>
        private void BrowserDataColumns_Changed(IBrowserDataColumn sender, BrowserDataColumnChangedEventArgs e)
        {
            OnColumnChanged(e);
        }
        /// <summary>
        /// True between BeginColumnChange and EndColumnChange; column changes are then stored in
        /// _changingEvents instead of being raised.
        /// </summary>
        bool _columnsChanging = false;
        /// <summary>
        /// Pending column change arguments in arrival order; a column that changes twice appears
        /// twice.
        /// </summary>
        System.Collections.ArrayList _changingEvents = new System.Collections.ArrayList();
        /// <summary>
        /// Does not nest: one EndColumnChange ends the batch however many times this method was
        /// called.
        /// </summary>
        public void BeginColumnChange()
        {
            _columnsChanging = true;
        }
        /// <summary>
        /// Raises one ColumnsChanged that carries every stored change in arrival order, and raises
        /// it with an empty array when nothing was stored. The flag is cleared first, so
        /// OnColumnsChanged raises the event instead of storing the changes again. The list is
        /// emptied before the event is raised, so a handler sees a fresh batch.
        /// </summary>
        public void EndColumnChange()
        {
            _columnsChanging = false;
            BrowserDataColumnChangedEventArgs[] evnts = (BrowserDataColumnChangedEventArgs[])_changingEvents.ToArray(typeof(BrowserDataColumnChangedEventArgs));
            _changingEvents.Clear();
            OnColumnsChanged(evnts);
        }
        public bool AreColumnsChanging
        {
            get
            {
                return _columnsChanging;
            }
        }
        public event BrowserDataColumnsChangedEventHandler ColumnsChanged
        {
        	// Add and remove are synchronized on this instance, as with the column's event; the
        	// five collection events below follow the same pattern.
        	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        	add
        	{
        		BrowserDataColumnsChanged += value;
        	}
        	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        	remove
        	{
        		BrowserDataColumnsChanged -= value;
        	}
        }
        public event BrowserDataColumnsInsertedEventHandler Inserted
        {
        	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        	add
        	{
        		BrowserDataColumnsInserted += value;
        	}
        	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        	remove
        	{
        		BrowserDataColumnsInserted -= value;
        	}
        }
        public event BrowserDataColumnsSetEventHandler Set
        {
        	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        	add
        	{
        		BrowserDataColumnsSet += value;
        	}
        	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        	remove
        	{
        		BrowserDataColumnsSet -= value;
        	}
        }
        public event BrowserDataColumnsRemovedEventHandler Removed
        {
        	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        	add
        	{
        		BrowserDataColumnsRemoved += value;
        	}
        	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        	remove
        	{
        		BrowserDataColumnsRemoved -= value;
        	}
        }
        public event BrowserDataColumnsClearedEventHandler Cleared
        {
        	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        	add
        	{
        		BrowserDataColumnsCleared += value;
        	}
        	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        	remove
        	{
        		BrowserDataColumnsCleared -= value;
        	}
        }
        public event BrowserDataColumnsMovedEventHandler Moved
        {
        	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        	add
        	{
        		BrowserDataColumnsMoved += value;
        	}
        	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        	remove
        	{
        		BrowserDataColumnsMoved -= value;
        	}
        }
        /// <summary>
        /// A single change is wrapped in a one-element array, so listeners always receive an array
        /// whether or not a batch was open.
        /// </summary>
        private void OnColumnChanged(BrowserDataColumnChangedEventArgs evnt)
        {
            if(_columnsChanging)
            {
                _changingEvents.Add(evnt);
            }
            else
            {
                BrowserDataColumnChangedEventArgs[] evnts = new BrowserDataColumnChangedEventArgs[] { evnt };
                OnColumnsChanged(evnts);
            }
        }
        /// <summary>
        /// While a batch is open, arrays are appended to the pending list; otherwise one
        /// ColumnsChanged is raised, if anyone is subscribed.
        /// </summary>
        private void OnColumnsChanged(BrowserDataColumnChangedEventArgs[] evnts)
        {
            if(_columnsChanging)
            {
                _changingEvents.AddRange(evnts);
            }
            else if(null != BrowserDataColumnsChanged)
            {
                BrowserDataColumnsChanged(this, new BrowserDataColumnsChangedEventArgs(evnts));
            }
        }
    }
    /// <summary>
    /// Static conversion helpers between browser columns and TeltaTro.Data columns; the private
    /// constructor prevents instances.
    /// </summary>
    public sealed class BrowserDataColumnsFactory
    {
        private BrowserDataColumnsFactory()
        {
        }
        /// <summary>
        /// Converts the specified IBrowserDataColumns into a TeltaTro.Data.Columns object
        /// expected by the TeltaTro.Data class libraries. Any column that matches an existing column
        /// name in browserColumns is cloned and retains the same metadata. Any column that does not match
        /// an existing column is created with the friendly data type stored in the BrowserDataColumn object.
        /// </summary>
        /// <param name="browserColumns"></param>
        /// <param name="table"></param>
        /// <returns></returns>
        public static TeltaTro.Data.Columns Create(IBrowserDataColumns browserColumns, TeltaTro.Data.Table table)
        {
            // The data columns come out in the same order as browserColumns.
            TeltaTro.Data.Columns columns = new TeltaTro.Data.Columns();
            foreach (IBrowserDataColumn browserColumn in browserColumns)
            {
                TeltaTro.Data.Column column = Create(table, browserColumn);
                columns.Add(column);
            }
            return columns;
        }

        public static TeltaTro.Data.Column Create(TeltaTro.Data.Table table, IBrowserDataColumn browserColumn)
        {
            // Looks up the table's own column by the browser alias. That column is reused only
            // when the expressions also match ignoring case; a column with the same alias but a
            // different expression gets a new definition instead.
            TeltaTro.Data.Column column = table.TableInfo.Columns[browserColumn.Alias];
            if (column != null && string.Compare(browserColumn.Expression, column.ColumnExpression, true) == 0)
            {
                // Cloned rather than shared, so the table's own column object is not placed in the
                // returned collection.
                column = column.Clone();
            }
            else
            {
                // Built from the browser column's own size, decimals and expression, with its .NET
                // type mapped back through TypeConversion.ToMIDbType.
                column = new TeltaTro.Data.Column(browserColumn.Alias, TypeConversion.ToMIDbType(browserColumn.Type), browserColumn.Size, browserColumn.Decimals, browserColumn.Expression);
            }
            return column;
        }
        /// <summary>
        /// Converts a TeltaTro.Data.Columns to a IBrowserDataColumns object.
        /// Use this method to get a collection of columns for the Browser after you
        /// have read the columns for an existing table. This method will make a list
        /// of default columns to display in the Browser.
        /// </summary>
        /// <param name="columns"></param>
        /// <returns></returns>
        public static IBrowserDataColumns Create(TeltaTro.Data.Columns columns)
        {
            // Each browser column starts with SortDirection.None, and because it goes through Add,
            // the new collection subscribes to it.
            BrowserDataColumns browserColumns = new BrowserDataColumns();
            foreach (TeltaTro.Data.Column column in columns)
            {
                BrowserDataColumn browserColumn = new BrowserDataColumn(column, SortDirection.None);
                browserColumns.Add(browserColumn);
            }
            return browserColumns;
        }
        /// <summary>
        /// Converts a TeltaTro.Data.Table to a IBrowserDataColumns and 
        /// fills the collection with columns from the specified table, ignoring any
        /// Cell or Graphic types.
        /// </summary>
        /// <param name="table"></param>
        /// <returns></returns>
        public static IBrowserDataColumns CreateDefault(TeltaTro.Data.Table table)
        {
            TeltaTro.Data.Columns columns = new TeltaTro.Data.Columns();
            foreach (TeltaTro.Data.Column column in table.TableInfo.Columns)
            {
                // Columns of these four data types are left out of the default list; every other
                // column is cloned, in table order.
                switch (column.DataType)
                {
                    case TeltaTro.Data.MIDbType.Cell:
                    case TeltaTro.Data.MIDbType.GeneratedCell_Windows:
                    case TeltaTro.Data.MIDbType.BooleanValue:
                    case TeltaTro.Data.MIDbType.TransCoord:
                        break;
                    default:
                        columns.Add(column.Clone());
                        break;
                }
            }
            // Create copies values out of each clone into new browser columns, so the result holds
            // no data-layer column objects.
            return Create(columns);
        }
    }
    public class BrowserDataFactory
    {
        /// <summary>
        /// Wraps the table in a key-fetched data source with a range-of-interest cache in front of
        /// it; every case of the switch below ends in break, so every table type gets this same
        /// pair.
        /// </summary>
        public static IBrowserData Create(TeltaTro.Data.Table table)
        {
            switch (table.TableInfo.TableType)
            {
                case TeltaTro.Data.TableType.System:
                case TeltaTro.Data.TableType.Table:
                case TeltaTro.Data.TableType.Network:
                case TeltaTro.Data.TableType.AllTablesFolder:
                case TeltaTro.Data.TableType.FileBasedRaster:
                case TeltaTro.Data.TableType.NotFileBasedRaster:
                case TeltaTro.Data.TableType.UserSQL_Windows:
                case TeltaTro.Data.TableType.Writeable_View:
                case TeltaTro.Data.TableType.Database:
                case TeltaTro.Data.TableType.SpatialDB:
                case TeltaTro.Data.TableType.SpatialView:
                case TeltaTro.Data.TableType.AdoNet:
                case TeltaTro.Data.TableType.XML:
                case TeltaTro.Data.TableType.GraphicsRules_Windows:
                case TeltaTro.Data.TableType.Mobile:
                    {
                        break;
                    }
                default:
                    {
                        break;
                    }
            }
            IBrowserData baseData = new KeyFetchedBrowserData(table);
            return new CachedBrowserData(baseData, CacheType.RangeOfInterest);
        }
        /// <summary>
        /// Walks down through any number of nested caches by following SourceData until it reaches
        /// a source that is not a cache. That source is returned as ITableBrowserData, or null if
        /// it does not implement that interface. Data that is not a cache is tested directly.
        /// </summary>
        public static ITableBrowserData GetTableBrowserData(IBrowserData data)
        {
            IBrowserData baseData = data;
            ICachedBrowserData cache = data as ICachedBrowserData;
            while (cache != null)
            {
                baseData = cache.SourceData;
                cache = baseData as ICachedBrowserData;
            }
            return baseData as ITableBrowserData;
        }
    }
    /// <summary>
    /// Combines child filters with AND; the children are kept as passed in, not copied.
    /// </summary>
    public class BrowserDataFilterAnd : IBrowserDataFilterConditional
    {
        private IBrowserDataFilter[] _filters = null;
        public BrowserDataFilterAnd(params IBrowserDataFilter[] filters)
        {
            _filters = filters;
        }
        /// <summary>
        /// Returns the internal array itself, so changes made to it change this filter.
        /// </summary>
        public IBrowserDataFilter[] Filters
        {
            get { return _filters; }
        }
        public override string ToString()
        {
            System.Text.StringBuilder filter = new System.Text.StringBuilder();
            // Each child is parenthesized and joined with AND; for example, two column filters
            // render as ("A" = @p1) AND ("B" > @p2). A single child gives just (x), and an empty
            // array gives an empty string.
            for (int i = 0; i < _filters.Length; i++)
            {
                if (i > 0)
                {
                    filter.Append(" AND ");
                }
                filter.AppendFormat("({0})", _filters[i]);
            }
            return filter.ToString();
            
        }
        public object Clone()
        {
            // Deep copy: each child is cloned, so the column filters in the copy get new parameter
            // names from their constructors.
            IBrowserDataFilter[] filters = new IBrowserDataFilter[_filters.Length];
            for (int i = 0; i < _filters.Length; i++)
            {
                filters[i] = _filters[i].Clone() as IBrowserDataFilter;
            }
            return new BrowserDataFilterAnd(filters);
        }
    }
    /// <summary>
    /// Same as BrowserDataFilterAnd but joins with OR; parenthesizing each child keeps a nested AND
    /// group intact inside the OR.
    /// </summary>
    public class BrowserDataFilterOr : IBrowserDataFilterConditional
    {
        private IBrowserDataFilter[] _filters = null;
        public BrowserDataFilterOr(params IBrowserDataFilter[] filters)
        {
            _filters = filters;
        }
        public IBrowserDataFilter[] Filters
        {
            get { return _filters; }
        }
        public override string ToString()
        {
            System.Text.StringBuilder filter = new System.Text.StringBuilder();
            for (int i = 0; i < _filters.Length; i++ )
            {
                if (i > 0)
                {
                    filter.Append(" OR ");
                }
                filter.AppendFormat("({0})", _filters[i]);
            }
            return filter.ToString();
        }
        public object Clone()
        {
            // Clones the children the same way as the AND filter, so parameter names differ
            // between the original and the clone.
            IBrowserDataFilter[] filters = new IBrowserDataFilter[_filters.Length];
            for (int i = 0; i < _filters.Length; i++)
            {
                filters[i] = _filters[i].Clone() as IBrowserDataFilter;
            }
            return new BrowserDataFilterOr(filters);
        }
    }
    /// <summary>
    /// Negates one child filter, rendering NOT (child); Clone copies the child as well.
    /// </summary>
    public class BrowserDataFilterNot : IBrowserDataFilterDecorator
    {
        private IBrowserDataFilter _filter = null;
        public BrowserDataFilterNot(IBrowserDataFilter filter)
        {
            _filter = filter;
        }
        public IBrowserDataFilter Filter
        {
            get { return _filter; }
        }
        public override string ToString()
        {
            return string.Format("NOT ({0})",_filter);
        }
        public object Clone()
        {
            return new BrowserDataFilterNot(_filter.Clone() as IBrowserDataFilter);
        }
    }
    /// <summary>
    /// Base for single-column filters. Each instance gets a parameter name at construction.
    /// Subclasses render an expression that compares the quoted alias with that parameter, and
    /// Value supplies the value to bind.
    /// </summary>
    public abstract class BrowserDataFilterColumn : IBrowserDataFilterColumn, System.ICloneable
    {
        /// <summary>
        /// One generator shared by all filter instances, so filters on the same column are unlikely
        /// to get the same parameter name.
        /// </summary>
        private static System.Random _random = new System.Random();
        private string _columnAlias;
        private string _parameter = null;
        public BrowserDataFilterColumn(string columnAlias)
        {
            _columnAlias = columnAlias;
            // The parameter name is @ followed by the alias, a random non-negative int and the
            // concrete class name; for example, alias Pop with random 42 in an equals filter gives
            // @Pop42BrowserDataFilterColumnEquals. Uniqueness is not checked, and the alias is
            // inserted as it is.
            _parameter = string.Format("@{0}{1}{2}", ColumnAlias, _random.Next(), this.GetType().Name);
        }
        public string ColumnAlias
        {
            get { return _columnAlias; }
        }
        public virtual string Parameter
        {
            get { return _parameter; }
        }
        public abstract object Value
        {
            get;
        }
        /// <summary>
        /// True when ToString references Parameter and the caller must bind Value to it; the
        /// date-time subclasses return false because they write the value into the text.
        /// </summary>
        public virtual bool HasParameter
        {
            get { return true; }
        }
        public abstract object Clone();
    }
    public class BrowserDataFilterColumnEquals : BrowserDataFilterColumn
    {
        private object _value = null;
        public BrowserDataFilterColumnEquals(string columnAlias, object value)
            : base(columnAlias)
        {
            _value = value;
        }
        public override object Value
        {
            get { return _value; }
        }
        public override string ToString()
        {
            return string.Format("\"{0}\" = {1}", ColumnAlias, Parameter);
        }
        public override object Clone()
        {
            return new BrowserDataFilterColumnEquals(ColumnAlias, Value);
        }
    }
    /// <summary>
    /// Same pattern as the equals filter, using the != operator.
    /// </summary>
    public class BrowserDataFilterColumnNotEqual : BrowserDataFilterColumn
    {
        private object _value = null;
        public BrowserDataFilterColumnNotEqual(string columnAlias, object value)
            : base(columnAlias)
        {
            _value = value;
        }
        public override object Value
        {
            get { return _value; }
        }
        public override string ToString()
        {
            return string.Format("\"{0}\" != {1}", ColumnAlias, Parameter);
        }
        public override object Clone()
        {
            return new BrowserDataFilterColumnNotEqual(ColumnAlias, Value);
        }
    }
    /// <summary>
    /// Same pattern as the equals filter, using the &gt; operator.
    /// </summary>
    public class BrowserDataFilterColumnGreaterThan : BrowserDataFilterColumn
    {
        private object _value = null;
        public BrowserDataFilterColumnGreaterThan(string columnAlias, object value)
            : base(columnAlias)
        {
            _value = value;
        }
        public override object Value
        {
            get { return _value; }
        }
        public override string ToString()
        {
            return string.Format("\"{0}\" > {1}", ColumnAlias, Parameter);
        }
        public override object Clone()
        {
            return new BrowserDataFilterColumnGreaterThan(ColumnAlias, Value);
        }
    }
    /// <summary>
    /// Same pattern as the equals filter, using the &lt; operator.
    /// </summary>
    public class BrowserDataFilterColumnLessThan : BrowserDataFilterColumn
    {
        private object _value = null;
        public BrowserDataFilterColumnLessThan(string columnAlias, object value)
            : base(columnAlias)
        {
            _value = value;
        }
        public override object Value
        {
            get { return _value; }
        }
        public override string ToString()
        {
            return string.Format("\"{0}\" < {1}", ColumnAlias, Parameter);
        }
        public override object Clone()
        {
            return new BrowserDataFilterColumnLessThan(ColumnAlias, Value);
        }
    }
    /// <summary>
    /// Same pattern as the equals filter, using the &gt;= operator.
    /// </summary>
    public class BrowserDataFilterColumnGreaterThanOrEqualTo : BrowserDataFilterColumn
    {
        private object _value = null;
        public BrowserDataFilterColumnGreaterThanOrEqualTo(string columnAlias, object value)
            : base(columnAlias)
        {
            _value = value;
        }
        public override object Value
        {
            get { return _value; }
        }
        public override string ToString()
        {
            return string.Format("\"{0}\" >= {1}", ColumnAlias, Parameter);
        }
        public override object Clone()
        {
            return new BrowserDataFilterColumnGreaterThanOrEqualTo(ColumnAlias, Value);
        }
    }
    /// <summary>
    /// Same pattern as the equals filter, using the &lt;= operator.
    /// </summary>
    public class BrowserDataFilterColumnLessThanOrEqualTo : BrowserDataFilterColumn
    {
        private object _value = null;
        public BrowserDataFilterColumnLessThanOrEqualTo(string columnAlias, object value)
            : base(columnAlias)
        {
            _value = value;
        }
        public override object Value
        {
            get { return _value; }
        }
        public override string ToString()
        {
            return string.Format("\"{0}\" <= {1}", ColumnAlias, Parameter);
        }
        public override object Clone()
        {
            return new BrowserDataFilterColumnLessThanOrEqualTo(ColumnAlias, Value);
        }
    }
    public class BrowserDataFilterColumnBeginsWith : BrowserDataFilterColumn
    {
        string _value = null;
        public BrowserDataFilterColumnBeginsWith(string columnAlias, string value)
            :base(columnAlias)
        {
            _value = value;
        }
        public override object Value
        {
            get { return _value; }
        }
        public override string ToString()
        {
            return string.Format("Left(\"{0}\", {1}) = {2}",
                ColumnAlias,
                _value.Length,
                Parameter);
        }
        public override object Clone()
        {
            return new BrowserDataFilterColumnBeginsWith(ColumnAlias, _value);
        }
    }
    /// <summary>
    /// Mirror of BeginsWith using Right, so the last _value.Length characters of the column are
    /// compared; the value must not be null.
    /// </summary>
    public class BrowserDataFilterColumnEndsWith : BrowserDataFilterColumn
    {
        string _value = null;
        public BrowserDataFilterColumnEndsWith(string columnAlias, string value)
            :base(columnAlias)
        {
            _value = value;
        }
        public override object Value
        {
            get { return _value; }
        }
        public override string ToString()
        {
            return string.Format("Right(\"{0}\", {1}) = {2}",
                ColumnAlias,
                _value.Length,
                Parameter);
        }
        public override object Clone()
        {
            return new BrowserDataFilterColumnEndsWith(ColumnAlias, _value);
        }
    }
    public class BrowserDataFilterColumnContains : BrowserDataFilterColumn
    {
        string _value = null;
        public BrowserDataFilterColumnContains(string columnAlias, string value)
            : base(columnAlias)
        {
            _value = value;
        }
        public override object Value
        {
            get { return _value; }
        }
        public override string ToString()
        {
            return string.Format("InStr(\"{0}\", {1}) != 0",
                ColumnAlias,
                Parameter);
        }
        public override object Clone()
        {
            return new BrowserDataFilterColumnContains(ColumnAlias, _value);
        }
    }
    /// <summary>
    /// Formats the column with DateToString and the given format before taking its leftmost
    /// characters. There is no parameter, because the value and the format are written into the
    /// expression as quoted literals.
    /// </summary>
    public class BrowserDataFilterColumnBeginsWithDateTime : BrowserDataFilterColumn
    {
        string _value = null;
        string _format = null;
        public BrowserDataFilterColumnBeginsWithDateTime(string columnAlias, string format, string value)
            : base(columnAlias)
        {
            _value = value;
            _format = format;
        }
        public override object Value
        {
            get { return _value; }
        }
        /// <summary>
        /// Parameter is null and HasParameter is false, so callers must not bind Value for this
        /// filter.
        /// </summary>
        public override string Parameter
        {
            get
            {
                return null;
            }
        }
        public override bool HasParameter
        {
            get
            {
                return false;
            }
        }
        public override string ToString()
        {
            // Single quotes are doubled before going into the literals, while the length is taken
            // from the unescaped value; for example, value ab'c with format x gives
            // Left(DateToString("alias", 'x'), 4) = 'ab''c'. Both the value and the format must be
            // non-null.
            return string.Format("Left(DateToString(\"{0}\", '{3}'), {1}) = '{2}'",
                ColumnAlias,
                _value.Length,
                _value.Replace("'", "''"),
                _format.Replace("'", "''"));
        }
        public override object Clone()
        {
            // The constructor takes format before value, so the arguments are passed in that
            // order.
            return new BrowserDataFilterColumnBeginsWithDateTime(ColumnAlias,_format, _value);
        }
    }
    /// <summary>
    /// Same as the begins-with date-time filter, but compares the rightmost characters of the
    /// formatted text.
    /// </summary>
    public class BrowserDataFilterColumnEndsWithDateTime : BrowserDataFilterColumn
    {
        string _value = null;
        string _format = null;
        public BrowserDataFilterColumnEndsWithDateTime(string columnAlias, string format, string value)
            : base(columnAlias)
        {
            _value = value;
            _format = format;
        }
        public override object Value
        {
            get { return _value; }
        }
        public override string Parameter
        {
            get
            {
                return null;
            }
        }
        public override bool HasParameter
        {
            get
            {
                return false;
            }
        }
        public override string ToString()
        {
            // The length again comes from the unescaped value, so it counts characters as they
            // appear in the formatted date text.
            return string.Format("Right(DateToString(\"{0}\", '{3}'), {1}) = '{2}'",
                ColumnAlias,
                _value.Length,
                _value.Replace("'", "''"),
                _format.Replace("'", "''"));
        }
        public override object Clone()
        {
            return new BrowserDataFilterColumnEndsWithDateTime(ColumnAlias, _format, _value);
        }
    }
    /// <summary>
    /// Searches the formatted date text for the value with InStr and writes both as escaped
    /// literals; here the format is argument {2} and the value {1}, unlike in the other two
    /// date-time filters.
    /// </summary>
    public class BrowserDataFilterColumnContainsDateTime : BrowserDataFilterColumn
    {
        string _value = null;
        string _format = null;
        public BrowserDataFilterColumnContainsDateTime(string columnAlias, string format, string value)
            : base(columnAlias)
        {
            _value = value;
            _format = format;
        }
        public override object Value
        {
            get { return _value; }
        }
        public override string Parameter
        {
            get
            {
                return null;
            }
        }
        public override bool HasParameter
        {
            get
            {
                return false;
            }
        }
        public override string ToString()
        {
            return string.Format("InStr(DateToString(\"{0}\", '{2}'), '{1}') != 0",
                ColumnAlias,
                _value.Replace("'", "''"),
                _format.Replace("'", "''"));
        }
        public override object Clone()
        {
            // The format is passed before the value, matching the constructor's parameter order.
            return new BrowserDataFilterColumnContainsDateTime(ColumnAlias, _format, _value);
        }
    }
}
