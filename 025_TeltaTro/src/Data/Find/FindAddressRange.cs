namespace TeltaTro.Data.Find
{
	/// <summary>
	/// Represents the a possible range of address values likely to occur
	/// for a given address
	/// </summary> 
	public sealed class FindAddressRange
	{
		internal FindAddressRange(int beginRange, int endRange)
		{
			_lBeginRange = beginRange;
			_lEndRange = endRange;
		}

		#region Private Member Variables
		private int _lBeginRange;
		private int _lEndRange;
		#endregion

		/// <summary>
		/// Returns the beginning of this address range.
		/// </summary>
		/// <returns>The beginning of the range.</returns>
		public int BeginRange { get { return _lBeginRange; }}

		/// <summary>
		/// Returns the end of this address range.
		/// </summary>
		/// <returns>The end of the range.</returns>
		public int EndRange { get { return _lEndRange; }}

		/// <summary>
		/// Returns a string representation of this object.
		/// </summary>
		/// <returns>A string representation of this object.</returns>
		public override string ToString()
		{
			// For example a range of 100 to 198 prints as "100-198"; the char '-' is concatenated
			// as text here, not added as a number.
			return BeginRange.ToString() + '-' + EndRange.ToString();
		}
	}
}
