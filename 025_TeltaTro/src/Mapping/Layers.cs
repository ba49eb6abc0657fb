/*
 * Manages the ordered set of label sources that belongs to one label layer. The collection reports
 * each change through its own events and can be saved and restored. A static factory builds filter
 * objects that callers can nest with And, Or and Not, and the enumerators use them to pick
 * sources. Every insert or replace goes through the CollectionBase hooks, which enforce unique
 * aliases, fill in missing names, hook each item's Changed event and raise the Added, Removed and
 * similar events. Move works on the inner list directly and keeps the internal label layer's table
 * order in step. Serialization writes the map and layer aliases plus the binary-serialized
 * sources, and LabelSourcesDeserializer finds the live layer and brings its existing collection
 * into line with the saved data.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Text;

using TeltaTro.GeoObjectDocWrapper;
using MapWrapper = TeltaTro.GeoObjectDocWrapper;

using TeltaTro.Geometry;
using TeltaTro.Engine;
using TeltaTro.Data; 

namespace TeltaTro.Mapping
{    
    /// <summary>
    /// Creates ILabelSourceFilter objects only through static methods. The nested implementations
    /// are private, so callers combine filters only through FilterAnd, FilterOr and FilterNot.
    /// </summary>
    public sealed class LabelSourceFilterFactory
    {        

        /// <summary>
        /// Matching uses String.Compare, which compares culturally with the current culture. A null
        /// alias therefore matches only sources whose Alias is also null.
        /// </summary>
        public static ILabelSourceFilter FilterByAlias(string alias, bool ignoreCase)
        {            
            return new FilterAliasImpl(alias, ignoreCase);
        }

        public static ILabelSourceFilter FilterVisible(bool visible)
        {            
            return new FilterVisibleImpl(visible);
        }

        /// <summary>
        /// Tables are compared with ==, so a source matches only if that comparison holds against
        /// the given table.
        /// </summary>
        public static ILabelSourceFilter FilterByTable(Table table)
        {            
            return new FilterTableImpl(table);
        }        

        /// <summary>
        /// Filters are checked in order and checking stops at the first one that rejects the
        /// source. With no filters passed, every source is included.
        /// </summary>
        public static ILabelSourceFilter FilterAnd(params ILabelSourceFilter[] filters)
        {            
            return new FilterAndImpl(filters);
        }

        /// <summary>
        /// Checking stops at the first filter that accepts the source. With no filters passed, no
        /// source is included.
        /// </summary>
        public static ILabelSourceFilter FilterOr(params ILabelSourceFilter[] filters)
        {            
            return new FilterOrImpl(filters);
        }

        public static ILabelSourceFilter FilterNot(ILabelSourceFilter filter)
        {            
            return new FilterNotImpl(filter);
        }        

        /// <summary>
        /// The private constructor keeps the factory from being instantiated.
        /// </summary>
        private LabelSourceFilterFactory() {}

        private class FilterAliasImpl : ILabelSourceFilter
        {
            private string _alias;
            private bool   _ignoreCase;  

            internal FilterAliasImpl(string alias, bool ignoreCase)
            {
                this._alias        = alias;
                this._ignoreCase   = ignoreCase;             
            }

            public bool Include(LabelSource source)
            {
                // A result of zero from String.Compare means equal under the chosen case rule. For
                // example, "Roads" and "roads" match only when ignoreCase is true.
                return (String.Compare(source.Alias, this._alias, this._ignoreCase) == 0);
            }
        }

        private class FilterVisibleImpl : ILabelSourceFilter
        {
            private bool _visible;         

            internal FilterVisibleImpl(bool visible) 
            {
                this._visible = visible;                
            }

            public bool Include(LabelSource source)
            {
                // Sources are kept when their Visible flag equals the requested value, so
                // FilterVisible(false) selects the hidden ones.
                return (this._visible == source.Visible);
            }
        }

        private class FilterTableImpl : ILabelSourceFilter
        {
            private Table _table;          

            internal FilterTableImpl(Table table) 
            {
                this._table = table;                
            }

            public bool Include(LabelSource source)
            {
                return (source.Table == this._table);
            }
        }        

        private class FilterAndImpl : ILabelSourceFilter
        {
            private ILabelSourceFilter[] _filters;

            internal FilterAndImpl(params ILabelSourceFilter[] filters)
            {
                this._filters = filters;
            }

            public bool Include(LabelSource source)
            {
                for (int i = 0; i < this._filters.Length; i++)
                {
                    ILabelSourceFilter filter = this._filters[i];
                    // Short-circuit: the filters after the first rejecting one are never called.
                    if (!filter.Include(source)) 
                    {                    
                        return false; 
                    }
                }
                return true;
            }
        }

        private class FilterOrImpl : ILabelSourceFilter
        {
            private ILabelSourceFilter[] _filters;

            internal FilterOrImpl(params ILabelSourceFilter[] filters)
            {
                this._filters = filters;
            }

            public bool Include(LabelSource source)
            {
                for (int i = 0; i < this._filters.Length; i++)
                {
                    ILabelSourceFilter filter = this._filters[i];
                    // Short-circuit: the filters after the first accepting one are never called.
                    if (filter.Include(source)) 
                    {                    
                        return true;
                    }
                }
                return false;
            }
        }

        private class FilterNotImpl : ILabelSourceFilter
        {
            private ILabelSourceFilter _filter;

            internal FilterNotImpl(ILabelSourceFilter filter) 
            {
                this._filter = filter;
            }

            public bool Include(LabelSource source)
            {
                return !(this._filter.Include(source));
            }
        }
    }

    /// <summary>
    /// Ordered list of the label sources of one LabelLayer. Aliases are unique without regard to
    /// case, because every lookup goes through FilterByAlias(alias, true).
    /// </summary>
    [Serializable]
    public sealed class LabelSources : CollectionBase, ISerializable
    {                      
        #region Collection Events
        
            /// <summary>
            /// These private delegates back the public events below. They stay null until someone
            /// subscribes, which is why each raise helper checks for null first.
            /// </summary>
            private event CollectionEventHandler _itemChangedEvent ;     
            private event CollectionEventHandler _addedEvent ;
            private event CollectionEventHandler _removedEvent ;      
            private event CollectionEventHandler _movedEvent;
            private event CollectionEventHandler _removedAllEvent;
                        
            public event CollectionEventHandler ItemChanged
            { add {_itemChangedEvent += value;} remove{_itemChangedEvent -= value;}}

            public event CollectionEventHandler Added 
            { add {_addedEvent += value;} remove{_addedEvent -= value;}}

            public event CollectionEventHandler Removed 
            { add {_removedEvent += value;} remove{_removedEvent -= value;}}

            public event CollectionEventHandler RemovedAll
            { add {_removedAllEvent += value;} remove{_removedAllEvent -= value;}}

            public event CollectionEventHandler Moved
            { add {_movedEvent += value;} remove{_movedEvent -= value;}}
        
         #endregion

        // Returns the first label source in the collection that has the given alias
        // Return null if no label source has this alias        
        private LabelSource FindByAlias(string alias)
        {
            // Get an enumerator based on an alias filter            
            IEnumerator enumerator = GetEnumerator(LabelSourceFilterFactory.FilterByAlias(alias, true));
            // The filtered enumerator keeps the collection's order, so the first entry it yields
            // is the lowest-index match.
            if (!enumerator.MoveNext()) { return null; }
            return (LabelSource)enumerator.Current;
        }

        // Counter used to create unique names
        private int _nameCounter = 0;

        // Get a valid and unique name for a label source that is based on the given prefix
        // and is applied to the given table
        private string GetNextName(string prefix, string tableName)
        {
            // If there is a tableName that isn't already used, use it
            if (tableName != null && FindByAlias(tableName) == null) { return tableName; }
            // The loop below runs only when the table alias is null or already taken. It uses the
            // prefix as a format string with one placeholder and appends the table alias when
            // there is one.
            string nextName;
            
            // Otherwise make one
            do
            {
                // The counter is a field and is never reset, so numbers keep rising across calls.
                // For example, a prefix "Src{0}" with table "Roads" already taken gives
                // "Src1_Roads" first; if that name also exists, "Src2_Roads" follows.
                nextName = String.Format(prefix, ++this._nameCounter);
                if (tableName != null)
                {
                    nextName = String.Format("{0}_{1}", nextName, tableName);
                }
            }
            while (FindByAlias(nextName) != null);
            return nextName;
        }
        /// <summary>
        /// The collection is bound to its owning layer for life. Move uses that layer to reach the
        /// internal label layer, and serialization uses it for the map and layer aliases.
        /// </summary>
        internal LabelSources(LabelLayer layer)
        {
            this._layer = layer;
        }

        // This method is called whenever the underlying map changes. Afterwards, 
        // the theme needs to be notified of this fact, so it can reevaluate
        // the label sources.
        internal void Initialize()
        {               
            for (int i = 0; i < this.Count; i++)
            {                
                // Each source receives its current position, so this must run again after any
                // reordering that the sources need to see.
                this[i].Initialize(i);
            }            
        }
        internal void Deinitialize()
        {
            foreach (Object item in this)
            {
                LabelSource source = (LabelSource)item;
                source.Deinitialize();
            }
        }
        // Retrieves an enumerator over the collection of LabelSources
        public IEnumerator GetEnumerator(bool reverse) 
        {            
            // A null filter includes every source.
            return GetEnumerator(null, reverse);
        }

        public IEnumerator GetEnumerator(ILabelSourceFilter filter) 
        {            
            return GetEnumerator(filter, false);
        }

        public IEnumerator GetEnumerator(ILabelSourceFilter filter, bool reverse) 
        {            
            return new LabelSourceEnumerator(this, filter, reverse);
        }

        /// <summary>
        /// Yields the Table of each label source in collection order, with no filter.
        /// </summary>
        public ITableEnumerator GetTableEnumerator()
        {
            return GetTableEnumerator(null, false);
        }

        public ITableEnumerator GetTableEnumerator(ILabelSourceFilter labelSourceFilter)
        {
            return GetTableEnumerator(labelSourceFilter, false);
        }

        public ITableEnumerator GetTableEnumerator(bool reverse)
        {
            return GetTableEnumerator(null, reverse);
        }

        public ITableEnumerator GetTableEnumerator(ILabelSourceFilter labelSourceFilter, bool reverse)
        {
            return new LabelSourceTableEnumerator(this, labelSourceFilter, reverse);
        }

        /// <summary>
        /// Produces, for example, "[Count: 2] A, B." for two sources; an empty collection gives
        /// "[Count: 0] ". The last entry ends with a period instead of a comma.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("[Count: {0}] ", this.Count);
            string seperator = "{0}, ";
            for (int i = 0; i < this.Count; i++)
            {
                if (i == this.Count - 1)
                    seperator = "{0}.";
                sb.AppendFormat(seperator, this[i].ToString());
            }
            return sb.ToString();
        }     
        // Retrieves the label source identified by its index
        public LabelSource this[int index] 
        {
            get 
            { 
                return (LabelSource)List[index]; 
            }
            // Assigning through List runs OnValidate, then OnSet, then OnSetComplete. The old
            // source is detached and the new one is alias-checked and attached at the same index.
            set 
            { 
                List[index] = value; 
            }
        }

        // Retrieves the first label source that has a given alias. If no source has that
        // alias, null is returned.
        public LabelSource this[string alias] 
        {
            get 
            { 
                return FindByAlias(alias); 
            }
            // Replaces the first source whose alias matches without regard to case, or appends the
            // value when none matches. Either path runs the normal validation and alias checks on
            // the new value.
            set 
            { 
                IEnumerator enumerator = GetEnumerator(LabelSourceFilterFactory.FilterByAlias(alias, true));
                if (enumerator.MoveNext())
                {
                    // Current is the matched source, so IndexOf finds its position for the
                    // replacement.
                    int index = List.IndexOf(enumerator.Current);
                    List[index] = value;
                }
                else
                {
                    Append(value);
                }
            }
        }
        
        /// <summary>
        /// Returns the new index. List.Add runs OnValidate, OnInsert (alias check and naming) and
        /// OnInsertComplete (hooking events and raising Added).
        /// </summary>
        public int Append(LabelSource source)
        {
            return List.Add(source); // calls OnInsert 
        }
        
        /// <summary>
        /// Follows the same validate, check, store, complete order that CollectionBase uses. It
        /// works on InnerList so that the overload of OnInsertComplete that takes a geoset layer
        /// runs instead of the standard one.
        /// </summary>
        internal void InsertFromGeoset(int index, LabelSource source, TeltaTro.GeosetWrapper.mGeosetLayer geosetLayer)
        {
            OnValidate(source);
            OnInsert(index, source);

            InnerList.Insert(index, source);

            try
            {
                OnInsertComplete(index, source, geosetLayer);
            }
            catch (Exception)
            {
                // If completion throws, the item is taken out of the list again so the collection
                // does not keep a half-attached source; the exception is then rethrown.
                InnerList.RemoveAt(index);
                throw;
            }
        }

        public void Insert(int index, LabelSource source)
        {
            List.Insert(index, source); // calls OnInsert 
        }

        private void ValidateIndex(int index, string argumentName)
        {
            // Valid indexes are 0 to Count - 1. Move therefore cannot target Count, so the end
            // position is Count - 1.
            if (index < 0 || index >= InnerList.Count)
                throw new ArgumentOutOfRangeException(argumentName, index, TeltaTro.Engine.Session.Current.Resources.GetString("ArgumentOutOfRangeException", argumentName, index, 0, InnerList.Count));
        }

        /// <summary>
        /// Works on InnerList, so no OnSet or OnInsert hooks and no alias checks run. For [A,B,C],
        /// Move(0,2) removes A to give [B,C], then inserts it at 2 to give [B,C,A]. The internal
        /// label layer's tables are moved with the same indexes, then Moved is raised with the item
        /// and its new index.
        /// </summary>
        public void Move(int from, int to)
        {
            ValidateIndex(from, "from");
            ValidateIndex(to, "to");

            object temp = InnerList[from];
            InnerList.RemoveAt(from);
            InnerList.Insert(to, temp);
            if (_layer.InternalLabelLayer != null)
            {               
                _layer.InternalLabelLayer.MoveTable(from, to);
            }
            OnMoved(temp, to);
        }

        public void Remove(LabelSource source)
        {
            // List.Remove runs OnValidate and then OnRemoveComplete, which unhooks the source and
            // raises Removed.
            List.Remove(source); // calls OnRemove 
        }

        public int IndexOf(LabelSource source)
        {
            return List.IndexOf(source); 
        }
        public bool Contains(LabelSource source)
        {
            return List.Contains(source); 
        }        
        /// <summary>
        /// Runs before every insert, set and remove made through List. It rejects null and any
        /// object that is not a LabelSource.
        /// </summary>
        protected override void OnValidate(object value)
        {            
            if (value == null)
                throw new ArgumentNullException("value", TeltaTro.Engine.Session.Current.Resources.GetString("ArgumentNullException", "value"));
            if (!(value is LabelSource))
                throw new InvalidCastException(TeltaTro.Engine.Session.Current.Resources.GetString("InvalidCastException", value.GetType().FullName, typeof(LabelSource).FullName));            
        }

        /// <summary>
        /// Checks an incoming source before it is stored. A replace passes the outgoing source as
        /// oldValue, so a new source may reuse that source's alias; a plain insert passes null, so
        /// any match conflicts. When Alias or Name is null, newValue.Table supplies the generated
        /// value.
        /// </summary>
        private void OnInsert(LabelSource oldValue, LabelSource newValue)
        {            
            // Make sure that the new label source doesn't have an alias already, or a
            // alias that is not unique
            if (newValue.Alias != null)
            {
                // The lookup ignores case, so "Roads" conflicts with "roads".
                LabelSource conflictingLabelSource = this.FindByAlias(newValue.Alias);
                if (conflictingLabelSource != null && conflictingLabelSource != oldValue)
                {
                    throw new ArgumentException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Mapping.LabelSource.AliasNotUnique"));
                }
            }

            else
            {
                // Set the alias of the label source to a unique name
                newValue.Alias = GetNextName(
                    TeltaTro.Engine.Session.Current.Resources.GetString("LabelSource.Name"), 
                    newValue.Table.Alias);
            }

                        
            // A missing display name falls back to the table's description.
            if (newValue.Name == null)
                newValue.Name = newValue.Table.TableInfo.Description;            
        }

        /// <summary>
        /// Passes null as the old value, so the new alias must be unused by every existing source.
        /// </summary>
        protected override void OnInsert(int index, object value)
        {            
            OnInsert(null, value as LabelSource);
        }
        
        /// <summary>
        /// Attaches the source to the owning layer at its index, forwards its Changed events as
        /// ItemChanged and raises Added.
        /// </summary>
        protected override void OnInsertComplete(int index, object value)
        {            
            LabelSource labelSource = (value as LabelSource);
            labelSource.OnInsert(_layer, index);
            labelSource.Changed += new EventHandler(this.OnItemChanged);
            
            OnAdded(value, index);
        }

        /// <summary>
        /// Same as the standard completion, except the source receives the geoset layer when it is
        /// attached.
        /// </summary>
        private void OnInsertComplete(int index, LabelSource source, TeltaTro.GeosetWrapper.mGeosetLayer geosetLayer)
        {
            source.OnInsert(_layer, index, geosetLayer);
            source.Changed += new EventHandler(this.OnItemChanged);

            OnAdded(source, index);
        }
        
        /// <summary>
        /// A replace is treated as a remove followed by an insert, and the outgoing source is
        /// excluded from the alias conflict check.
        /// </summary>
        protected override void OnSet(int index, object oldValue, object newValue)
        {            
            OnRemove(index, oldValue);         
            OnInsert((oldValue as LabelSource), (newValue as LabelSource));
        }
        
        /// <summary>
        /// Subscribers therefore see Removed and then Added at the same index for a replace, not
        /// ItemChanged.
        /// </summary>
        protected override void OnSetComplete(int index, object oldValue, object newValue)
        {            
            OnRemoveComplete(index, oldValue); 
            OnInsertComplete(index, newValue);
        }
        
        /// <summary>
        /// Detaches the source and unhooks OnItemChanged. Removal with a new delegate works because
        /// delegates compare equal when they have the same target and method.
        /// </summary>
        protected override void OnRemoveComplete(int index, object value)
        {
            LabelSource labelSource = (value as LabelSource);     
            labelSource.OnRemove();           
            labelSource.Changed -= new EventHandler(this.OnItemChanged);            
            OnRemoved(value, index);
        }

        // We save off the clears because normally we'd be collecting
        // undo information until the OnClearComplete, but we need to have the values 
        // in our _clearing field so our base class doesn't complain.
        protected override void OnClear()
        {
            // By the time OnClearComplete runs, InnerList is already empty. The clone keeps the
            // references so each source can still be detached.
            _onclearing = (IList)InnerList.Clone();
        }

        /// <summary>
        /// A clear raises a single RemovedAll with null event args, not one Removed per item.
        /// </summary>
        protected override void OnClearComplete()
        {           
            if (_onclearing != null)
            {                                
                foreach (LabelSource labelSource in _onclearing)
                {                    
                    labelSource.OnRemove();
                    labelSource.Changed -= new EventHandler(this.OnItemChanged);
                }
                _onclearing.Clear();                
                _onclearing = null;
            }            
            OnRemovedAll(); 
        }
              
        /// <summary>
        /// Holds the snapshot taken in OnClear only until OnClearComplete finishes; it is null at
        /// all other times.
        /// </summary>
        private IList _onclearing;        
        internal LabelLayer _layer;
       
        #region Collection Events Raising
        
            /// <summary>
            /// The index is looked up when the change happens, so it reflects any earlier moves; it
            /// is -1 if the sender is no longer in the list.
            /// </summary>
            private void OnItemChanged(Object sender, System.EventArgs events)
            {                      
                if (this._itemChangedEvent != null)
                {                    
                    CollectionEventArgs args = new CollectionEventArgs(sender, InnerList.IndexOf(sender));
                    this._itemChangedEvent(this, args);  
                }              
            }

            private void OnAdded(Object Item, int Position)
            {                            
                if (this._addedEvent != null)
                {                    
                    CollectionEventArgs args = new CollectionEventArgs(Item, Position);
                    this._addedEvent(this, args);  
                } 
            }

            private void OnRemoved(Object Item, int Position)
            {                
                if (this._removedEvent != null)
                {                    
                    CollectionEventArgs args = new CollectionEventArgs(Item, Position);
                    this._removedEvent(this, args);  
                }  
            }    

            /// <summary>
            /// Unlike the other raise helpers, this passes null as the event args.
            /// </summary>
            private void OnRemovedAll()
            {                            
                if (this._removedAllEvent != null)
                {                    
                    this._removedAllEvent(this, null);  
                } 
            }
            
            private void OnMoved(Object Item, int Position)
            {                
                if (this._movedEvent != null)
                {                    
                    CollectionEventArgs args = new CollectionEventArgs(Item, Position);
                    this._movedEvent(this, args);  
                }  
            }    
          #endregion

        /// <summary>
        /// Writes the map and layer aliases, the count and one MemoryStream holding every source.
        /// SetType then makes the formatter rebuild the collection through LabelSourcesDeserializer
        /// instead of this class. Throws if the layer has no map, since the map alias is needed to
        /// find the layer again.
        /// </summary>
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (this._layer.Map == null)
            {
                throw new SerializationException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Serialization.ModifierMapNotFound", "(collection)", ""));
            }
            info.AddValue("Map", this._layer.Map.Alias);
            info.AddValue("Layer", this._layer.Alias);

            info.AddValue("Count", this.Count);

            // The list order can change at any time, so all label sources are
            // serialized at once into a memory stream. Otherwise the formatter
            // could ask for values later on and get null due to race conditions.

            System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter = 
                new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();

            System.IO.MemoryStream stream = new System.IO.MemoryStream();

            for (int i = 0; i < this.Count; i++)
            {
                // Sources are written back to back in list order. SetObjectData reads exactly
                // Count of them, in the same order.
                formatter.Serialize(stream, this[i]);
            }

            info.AddValue("Sources", stream);

            stream = null;
            formatter = null;

            // Deserialization constructs LabelSourcesDeserializer, which applies the data to the
            // live collection of the named layer.
            info.SetType(typeof(LabelSourcesDeserializer));
        }

        /// <summary>
        /// Brings the live collection into line with the saved one. It deserializes the sources,
        /// removes every live source that has no match, then moves the matches into the saved
        /// order.
        /// </summary>
        internal void SetObjectData(SerializationInfo info, StreamingContext context)
        {
            int count = info.GetInt32("Count");

            System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter = 
                new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();

            System.IO.MemoryStream stream = (System.IO.MemoryStream)info.GetValue("Sources", typeof(System.IO.MemoryStream));
            // The stream was left at its end after writing, so it is rewound before reading.
            stream.Position = 0;

            LabelSource[] sources = new LabelSource[count];
            for (int i = 0; i < count; i++)
            {
                LabelSource source = (LabelSource)formatter.Deserialize(stream);
                sources[i] = source;
            }

            // Remove the label sources that are not part of the serialized collection
            for (int i = this.Count - 1; i >= 0; i--)
            {
                LabelSource current = this[i];
                bool found = false;
                foreach (LabelSource source in sources)
                {
                    // Matching uses ==, so a live source is kept only when deserialization yielded
                    // an object that compares equal to it.
                    if (current == source)
                    {
                        found = true;
                        break;
                    }
                }
                if (!found)
                    Remove(current);
            }

            // Restore the serialized order
            for (int i = 0; i < count; i++)
            {
                // Every saved source must already be in the list at this point; otherwise IndexOf
                // gives -1 and Move's ValidateIndex throws. For example, live [B,A] with saved
                // [A,B]: at i=0 A is at 1, so Move(1,0) gives [A,B], and at i=1 B is already in
                // place.
                int index = IndexOf(sources[i]);
                if (index != i)
                    Move(index, i);
            }
        }
        
        /// <summary>
        /// Copies the matching sources into its own list when it is created. Later adds, removes or
        /// moves on the collection do not affect an enumeration already in progress.
        /// </summary>
        private sealed class LabelSourceEnumerator : IEnumerator
        {            
            private IEnumerator _enum;
            private ArrayList _list = new ArrayList(); 

            internal LabelSourceEnumerator(LabelSources sources, ILabelSourceFilter filter, bool reverse)
            {                   
                foreach (LabelSource source in sources)
                {
                    if (filter == null || filter.Include(source))
                        if (reverse)
                            _list.Insert(0, source);
                        else    
                            _list.Add(source);                        
                }
                this._enum = _list.GetEnumerator(); 
            }

            object IEnumerator.Current 
            { 
                get { return this._enum.Current; }
            }

            bool IEnumerator.MoveNext()
            {                
                return this._enum.MoveNext();

            }

            void IEnumerator.Reset()
            {                
                this._enum.Reset();
            }
        }
        /// <summary>
        /// Wraps a filtered label source enumerator and yields each source's Table in its place. It
        /// shares the same snapshot behaviour.
        /// </summary>
        private sealed class LabelSourceTableEnumerator : ITableEnumerator
        {
            private IEnumerator _labelSourceEnum;
            
            internal LabelSourceTableEnumerator(LabelSources labelSources, ILabelSourceFilter labelSourceFilter, bool reverse)
            {
                _labelSourceEnum = labelSources.GetEnumerator(labelSourceFilter, reverse);
            }

            #region ITableEnumerator Members

            Table ITableEnumerator.Current
            {
                get
                {
                    LabelSource current = _labelSourceEnum.Current as LabelSource;
                    if (current == null) return null;
                    return current.Table;
                }
            }

            bool ITableEnumerator.MoveNext()
            {
                return _labelSourceEnum.MoveNext();
            }

            void ITableEnumerator.Reset()
            {
                _labelSourceEnum.Reset();
            }

            #endregion

            #region IEnumerator Members

            object IEnumerator.Current
            {
                get { return ((ITableEnumerator)this).Current; }
            }

            bool IEnumerator.MoveNext()
            {
                return ((ITableEnumerator)this).MoveNext();
            }

            void IEnumerator.Reset()
            {
                ((ITableEnumerator)this).Reset();
            }

            #endregion

            #region IEnumerable Members

            /// <summary>
            /// Resets and returns itself rather than a new enumerator, so a foreach over it always
            /// starts from the beginning and shares position with any other use of this instance.
            /// </summary>
            IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                ((ITableEnumerator)this).Reset();
                return this;
            }

            #endregion
        }
    }
    [Serializable]
    internal sealed class LabelSourcesDeserializer : IObjectReference, ISerializable
    {
        private LabelSources _sources;

        private LabelSourcesDeserializer(SerializationInfo info, StreamingContext context)
        {
            string mapName = info.GetString("Map");
            string layerName = info.GetString("Layer");

            Map map = TeltaTro.Engine.Session.Current.MapFactory[mapName];            
            if (map == null)
            {
                throw new SerializationException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Serialization.ModifierMapNotFound", "(collection)",mapName));
            }
            
            // The layer must exist and be a LabelLayer; any other layer type makes the as cast
            // return null, which leads to the exception below.
            LabelLayer layer = map.Layers[layerName] as LabelLayer;
            if (layer == null)
            {
                
                throw new SerializationException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Serialization.LabelSourcesLayerNotFound", "(collection)",layerName));
            }

            this._sources = layer.Sources;
            // Updates the live collection in place, removing and reordering sources to match the
            // saved data before the formatter receives it.
            this._sources.SetObjectData(info, context);
        }
        object IObjectReference.GetRealObject(StreamingContext context)
        {            
            return this._sources;
        }

        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // don't need to do anything, the constructor fixed everything up.
        }
    }
}
