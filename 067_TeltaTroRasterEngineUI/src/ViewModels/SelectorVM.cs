using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Dynamic;
using System.Linq;
using System.Text;
using TeltaTro.RasterEngine.UI.Resources;

namespace TeltaTro.RasterEngine.UI.ViewModels
{
    /// <summary>
    /// Drop-down backing model: holds the items, a single selected index or -1, and a separate list
    /// for multi-selection.
    /// </summary>
    public class SelectorVM<T> : NotifyPropertyBase
    {
        protected ObservableCollection<T> _itemSource = new ObservableCollection<T>();
        protected int _selectedIndex = -1;
        protected string _editableText;
        private bool _isEditable;
        private bool _isMultiSelectionMode;

        private ObservableCollection<T> _selectedItems = new ObservableCollection<T>();
        /// <summary>
        /// The caption is read from resources once, when the instance is made.
        /// </summary>
        private string _caption = Strings.ResourceManager.GetString("MultiSelectCombo_SelectGrid");

        /// <summary>
        /// Constructor
        /// </summary>
        public SelectorVM()
        {
            ItemSource = new ObservableCollection<T>();
        }

        /// <summary>
        /// Constructor with an ObservableCollection value
        /// </summary>
        /// <param name="val">ObservableCollection containing the objects to be populated. </param>
        public SelectorVM(ObservableCollection<T> val)
        {
            ItemSource = val;
        }

        /// <summary>
        /// ObservableCollection of objects
        /// </summary>
        public ObservableCollection<T> ItemSource
        {
            get
            {
                return _itemSource;
            }
            set
            {
                _itemSource = value;
                // Empty or null clears the selection; an index past the end is clamped to the last
                // item; a selection of 0 or none picks the first item. For example, index 5 on a
                // 3-item list becomes 2.
                if ((_itemSource == null) || (_itemSource != null && _itemSource.Count == 0))
                {
                    SelectedIndex = -1;
                }
                else if (SelectedIndex > 0)
                {
                    if (SelectedIndex >= ItemSource.Count)
                    {
                        // Writes the field directly, so no SelectedIndex change notice is raised
                        // for the clamp.
                        _selectedIndex = ItemSource.Count - 1;
                    }
                }
                else
                {
                    // Also reached when the index is already 0, where the setter raises nothing
                    // because the value has not changed.
                    SelectedIndex = 0;
                }
                NotifyPropertyChanged("ItemSource");
            }
        }

        /// <summary>
        /// Selected index of the itemSource.
        /// </summary>
        public virtual int SelectedIndex
        {
            get { return _selectedIndex; }
            set
            {
                // Notifies only on real changes, so setting the same index raises no event.
                if (_selectedIndex != value)
                {
                    _selectedIndex = value;
                    NotifyPropertyChanged("SelectedIndex");
                }
            }
        }

        /// <summary>
        /// Value of the currently selected item, or the default value when nothing is selected.
        /// </summary>
        public virtual T SelectedValue
        {
            get
            {
                // Range-checks the index because it can fall out of step when items are added or
                // cleared without resetting the selection.
                if (ItemSource != null && _selectedIndex != -1 && ItemSource.Count > 0 && _selectedIndex <= (ItemSource.Count - 1))
                {
                    return ItemSource[_selectedIndex];
                }
                return default(T);
            }
        }

        /// <summary>
        /// Returns if we have values in our collection or not.
        /// </summary>
        public bool HasValue
        {
            // Throws if ItemSource has been set to null.
            get { return ItemSource.Count > 0; }
        }


        /// <summary>
        /// Returns the editable text, used when the selector is shown as an editable combobox.
        /// </summary>
        public virtual string EditableText
        {
            get
            {
                return _editableText;
            }
            set
            {
                _editableText = value;
                NotifyPropertyChanged("EditableText");
            }
        }

        /// <summary>
        /// Should we have an editable combobox. This property is false by default.
        /// </summary>
        public bool IsEditable
        {
            get
            {
                return _isEditable;
            }
            set
            {
                // Plain flags without change notices, so they are meant to be set before binding.
                _isEditable = value;
            }
        }

        /// <summary>
        /// Should this Selector VM support multi selection mode 
        /// </summary>
        public bool IsMultiSelectionMode
        {
            get
            {
                return _isMultiSelectionMode;
            }
            set
            {
                _isMultiSelectionMode = value;
            }
        }

        /// <summary>
        /// Selected Obervable Collection 
        /// </summary>
        public ObservableCollection<T> SelectedItems
        {
            get
            {
                return _selectedItems;
            }
            set
            {
                _selectedItems = value;
                NotifyPropertyChanged("SelectedItems");
            }
        }

        /// <summary>
        /// The Main Caption 
        /// </summary>
        public string Caption
        {
            get
            {
                return _caption;
            }
            set
            {
                _caption = value;
                NotifyPropertyChanged("Caption");
            }
        }

        /// <summary>
        /// Sets the values of the ItemSource to an instance of ObservableCollection
        /// and resets the binding.
        /// </summary>
        /// <param name="values">IEnumerable object </param>
        public void SetValue(params IEnumerable<T> values)
        {
            if (values != null)
            {
                // The values are copied into a new collection so later changes to the source do
                // not reach the list, and the setter reapplies the selection rules. A null
                // argument leaves everything unchanged.
                var collection = new ObservableCollection<T>(values);
                ItemSource = collection;
            }
        }


        /// <summary>
        /// Adds values to the ItemSource.
        /// </summary>
        /// <param name="values"> IEnumerable value object </param>
        public void AddValues(IEnumerable<T> values)
        {
            // Adds into the existing collection, so the selection is not revalidated and
            // duplicates are kept.
            foreach (var val in values)
            {
                ItemSource.Add(val);
            }
        }

        /// <summary>
        /// Merges the nonexisting items from the current list
        /// </summary>
        /// <param name="values">IEnumerable value object </param>
         public void MergeValues(IEnumerable<T> values)
        {
            // Union removes duplicates using default equality, keeps existing items first in their
            // order, and replaces the collection so bindings and selection are refreshed.
            ItemSource = new ObservableCollection<T>(ItemSource.Union(values));
           
        }

        /// <summary>
        /// Adds a single value to the ItemSource.
        /// </summary>
        /// <param name="value"> object </param>
        public void AddValue(T value)
        {
            ItemSource.Add(value);
        }

        /// <summary>
        /// Removes all the item in the selector. 
        /// </summary>
        public void RemoveAll()
        {
            // The selected index is left as is, so SelectedValue relies on its range check
            // returning the default value afterwards.
            ItemSource.Clear();
            SelectedItems?.Clear();
        }
        /// <summary>
        /// Reset the SelectedIndex to 0, so that First Item will be visible on click
        /// </summary>
        internal void Reset()
        {
            // Sets 0 even on an empty list, where SelectedValue still returns the default value.
            SelectedIndex = 0;
        }

    }

    /// <summary>
    /// KeyValueSelectorVM, derived from SelectorVM. This class is used for our key value pair based UI elements.
    /// </summary>
    /// <typeparam name="TKey">Key Object</typeparam>
    /// <typeparam name="TValue">Value Object</typeparam>
    public class KeyValueSelectorVm<TKey, TValue> : SelectorVM<KeyValuePair<TKey, TValue>>
    {
        public KeyValueSelectorVm() : base() { }             
    }


}
