/*
 * Holds named MruList instances in a Hashtable. Names must be non-null, non-empty and unique when
 * created, and the indexer throws ArgumentOutOfRangeException for a name that is not registered.
 */
using System;
using System.Collections;

namespace TeltaTro.Windows.Application
{
	/// <summary>
	/// Summary description for MruService.
	/// </summary>
	public class MruService
	{
		private Hashtable _lists;
		
		public MruService()
		{
			_lists = new Hashtable();
		}

		public MruList this[string index]
		{
			get
			{
				if (false == _lists.ContainsKey(index))
					throw new ArgumentOutOfRangeException("index");
				return (MruList) _lists[index];
			}
		}

		public void CreateList(string listName, MruList newList)
		{
			if (listName == null)
				throw new ArgumentNullException();

			if (listName.Length == 0)
				throw new ArgumentException();
			
			if (_lists.ContainsKey(listName))
				throw new ArgumentException();

			_lists.Add(listName, newList);
		}
	}
}
