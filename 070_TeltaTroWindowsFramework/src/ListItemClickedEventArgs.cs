using System;
using System.Windows.Forms;

namespace TeltaTro.Windows.Framework
{
	/// <summary>
	/// Event data for a click on an item in a <see cref="SubMenuListItem"/>.
	/// </summary>
	public class ListItemClickedEventArgs: EventArgs
	{
		#region Data Members
		private int _itemIndex;
		#endregion Data Members
		
		#region Constructors
		/// <summary>
		/// Constructor for the <see cref="ListItemClickedEventArgs"/> class.
		/// </summary>
		/// <param name="itemIndex">The index of the item in the list.</param>
		public ListItemClickedEventArgs(int itemIndex) : base()
		{
			// Zero-based position of the clicked item; it may be -1 if the sender could not be
			// found in the sub menu.
			_itemIndex = itemIndex;
		}
		#endregion Constructors
		
		#region Public Members
		/// <summary>
		/// Gets the index of the item.
		/// </summary>
		public int ItemIndex
		{
			get { return _itemIndex; }
		}
		#endregion Public Members
	}
}
