/*
 * Event data naming one column and a bit set of which of its Alias, Expression, SortDirection and
 * Type properties changed, so one event can report several changes at once.
 */
using System;

namespace TeltaTro.Browser
{
	/// <summary>
	/// Summary description for BrowserDataColumnChangedEventArgs.
	/// </summary>
	public class BrowserDataColumnChangedEventArgs : EventArgs
	{
		private IBrowserDataColumn _column;
		private Properties _changedProperties = Properties.None;

		/// <summary>
		/// The values are distinct powers of two so they combine with |; each member keeps its own
		/// bit so the single-flag properties below can test it alone.
		/// </summary>
		[Flags]
		public enum Properties
		{
			None = 0,
			Alias = 1,
			Expression = 2,
			SortDirection = 4,
			Type = 8,
		}

		#region Constructor
		public BrowserDataColumnChangedEventArgs(IBrowserDataColumn column, Properties changedProperties)
		{
			_column = column;
			_changedProperties = changedProperties;
		}
		#endregion

		#region Properties
		public IBrowserDataColumn Column
		{
			get
			{
				return _column;
			}
		}

		public bool AliasChanged
		{
			get
			{
				return (_changedProperties & Properties.Alias) == Properties.Alias;
			}
		}

		public bool ExpressionChanged
		{
			get
			{
				return (_changedProperties & Properties.Expression) == Properties.Expression;
			}
		}

		public bool SortDirectionChanged
		{
			get
			{
				return (_changedProperties & Properties.SortDirection) == Properties.SortDirection;
			}
		}

		public bool TypeChanged
		{
			get
			{
				return (_changedProperties & Properties.Type) == Properties.Type;
			}
		}

		/// <summary>
		/// True if any of the given flags is set: passing Expression | SortDirection returns true
		/// when only SortDirection changed.
		/// </summary>
		public bool PropertiesChanged(Properties changed)
		{
			return ((_changedProperties & changed) != Properties.None);
		}
		#endregion
	}
}
