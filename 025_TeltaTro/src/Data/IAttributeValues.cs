using System.Collections;

namespace TeltaTro.Data
{
	/// <summary>
	/// <para>.  <b>Use of this class is not supported.</b></para>
	/// <para>Base class implemented by AttributeValues.</para>
	/// </summary>
	public interface IAttributeValues : IEnumerable
	{
		/// <summary>
		/// Gets the number of items in the collectionh.
		/// </summary>
		int Count { get; }

		/// <param name="index">The 0 based index of the item.</param>
		IAttributeValueExtended this[int index] { get; }
	}
}
