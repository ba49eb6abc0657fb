/*
 * Stores objects by string key on top of DictionaryBase; adding an existing key is silently
 * ignored, so the first value stored stays.
 */
using System;
using System.Collections;


namespace TeltaTro.Persistence
{

	/// <summary>
	/// Summary description for ObjDictionary.
	/// </summary>
	public class ObjDictionary : DictionaryBase
	{
		public object this[string id]	
		{
			get 
			{
				// A missing key yields null rather than throwing.
				return Dictionary[id];
			}
		}
		public void Add(string id, object value)
		{
			// ArgumentNullException derives from ArgumentException, so a null key is also dropped
			// without error.
			try
			{
				Dictionary.Add(id, value);
			}
			catch(ArgumentException )
			{
			}
		}

		public bool Contains(string id)
		{
			return Dictionary.Contains(id);
		}

		public void Remove(string id)	
		{
			Dictionary.Remove(id);		
		}
	}

}
