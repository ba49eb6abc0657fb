using System;
using System.Collections;

namespace TeltaTro.Persistence
{
	///  <summary>
	/// Stores the IDs of objects that have been saved already.  Used to ensure that objects are not saved more than once.
	///  </summary>
	public class IdDictionary:DictionaryBase
	{
		/// <summary>
		/// Returns null for an object never added, since DictionaryBase's Hashtable yields null on
		/// a missing key; callers should check Contains first when null matters.
		/// </summary>
		public string this[object key]=>(string)Dictionary[key];


		/// <summary>
		/// Create an association between the passed in object and the persistence ID.
		/// An object that is already present is left unchanged.
		/// </summary>
		/// <param name="key">The object that has been saved.</param>
		/// <param name="id">The ID/key that will be the result or results of Saving the object.</param>
		public virtual void Add(object key,string id)
		{
			try
			{
				// A duplicate key throws ArgumentException, so the first ID recorded for an object
				// is kept.
				Dictionary.Add(key, id);
			}
			catch(ArgumentException)
			{
				// we have already encountered this object
			}
		}

		public bool Contains(object key)=> Dictionary.Contains(key);
	}
}
