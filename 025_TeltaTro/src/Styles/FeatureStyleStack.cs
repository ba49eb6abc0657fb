using System;
using System.Collections;
using TeltaTro.StylesWrapper;

namespace TeltaTro.Styles
{
	/// <summary>
	/// Styles in the map rendering pipeline are applied through a last in first out style stack.  
	/// </summary>
	/// <remarks>
	/// When all of the objects in the
	/// map render pipeline are finished of attempting to get a style from a layer, and the
	/// styles are finally applied, retrieval of the styles through this interface will retrieve
	/// the styles in the order in which they are applied, that is, the most recently provided style
	/// will be the first one retrieved.
	/// </remarks>
	public sealed class FeatureStyleStack
	{
		/// <summary>
		/// Entries beyond _current are kept for reuse rather than removed, so Count depends on
		/// _current and not on _list.Count.
		/// </summary>
		private ArrayList _list = new ArrayList(4);
		int _current = -1; //the 0based index of last item on the stack

		internal FeatureStyleStack()
		{			
		}

		//===============================
		// Internal API
        internal void SetFrom(mStyleToolSettingsArray tools)
		{
			int nTools = tools.GetCount();
			
			// Capacity is raised only when it is too small, so later calls with the same size do
			// not reallocate.
			if (_list.Capacity < nTools)
				_list.Capacity = nTools + 1;

            for (short i = 0; i < nTools; i++)
			{
                mToolSettings tool = tools.GetItem(i);
				System.Diagnostics.Debug.Assert(tool != null);

				// Existing entries are updated in place, and new ones are added only when the list
				// is shorter than the tool count.
				if (_list.Count < i+1)			
                    _list.Add(new CompositeStyle(tool, true));
				else
                    ((CompositeStyle)(_list[i])).SetmToolSettingsReuse(tool);
			}

			// With zero tools _current becomes -1 and the stack reads as empty.
			_current = nTools - 1;
		}

        internal void SetFrom(mAllStyle style)
		{
			CompositeStyle cs = new CompositeStyle(style);
			
			// Only an empty list gets the new entry; otherwise entry 0 is reused and overwritten,
			// and the stack shrinks to that single style.
			if (_current == -1)
				_list.Add(cs);

			_current = 0;
			((CompositeStyle)(_list[_current])).SetmAllStyle(style);
		}

        internal void GetTo(mStyleToolSettingsArray tools)
		{
			// Only the live entries up to _current are written out; the count is set afterwards so
			// the array matches them.
			int count = _current + 1;
            for (short i = 0; i < count; i++)
			{
                mToolSettings tool = null;
				
				if (i >= tools.GetCapacity())
                    tool = tools.AddNew();
				else
                    tool = tools.GetItem(i);

				((CompositeStyle)(_list[i])).GetmToolSettings(tool);
			}

			tools.SetCount(count);
		}
       
        /// <summary>
        /// This expects a non-empty stack; with _current at -1 the index is out of range.
        /// </summary>
        internal void GetTo(mAllStyle style, STYLE_TYPE type)
		{
			((CompositeStyle)(_list[_current])).GetmAllStyle(style, type);
		}

		//===============================
		// External API
		/// <summary>
		/// Push a style onto the top of the stack.
		/// </summary>
		/// <param name="style"></param>
		public void Push(CompositeStyle style)
		{			
			
			_current++;
			if (_list.Count < _current + 1)
			{
				// A clone is stored, so changes to the caller's style after Push do not reach the
				// stack.
				_list.Add(((CompositeStyle)style.Clone()));				
			} 
			else
			{				
				_list[_current] = ((CompositeStyle)style.Clone());
			}
		}

		/// <summary>
		/// Inspect the current styles.
		/// Null if there no styles.
		/// </summary>
		public CompositeStyle Current
		{
			get
			{
				if (_current == -1)
					return null;

				return (CompositeStyle)_list[_current];
			}		
		}
		
		/// <summary>
		/// Replace the current stack with one containing a single style.
		/// </summary>
		/// <param name="style"></param>
		public void Replace(CompositeStyle style)
		{
			// Clearing the list also drops the entries kept for reuse.
			_list.Clear();
			_current = -1;
			Push(style);
		}

		/// <summary>
		/// Returns the number of styles in the Style Stack.
		/// </summary>
		public int Count
		{
			get { return _current + 1; }
		}
	}
}
