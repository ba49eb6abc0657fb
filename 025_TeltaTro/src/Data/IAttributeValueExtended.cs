namespace TeltaTro.Data
{
	/// <summary>
	/// This adds a 64-bit get and set and a clone that is typed to this interface.
	/// </summary>
	public interface IAttributeValueExtended : IAttributeValue
	{
		/// <summary>
		/// A deep copy of the attribute value
		/// </summary>
		new IAttributeValueExtended Clone();
		/// <summary>
		/// A deep copy of the attribute value maybe
		/// </summary>
		void SetValueEx(IAttributeValueExtended from, bool deepCopy);
		/// <summary>
		/// Set to a 64 bit value
		/// </summary>
		void SetInt64(long value);
		/// <summary>
		/// Get the attribute value as a 64 bit value
		/// </summary>
		long GetInt64();
	}
}
