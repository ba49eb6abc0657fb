/*
 * Holds the open tables and ensures each table handed out through the indexers, GetByPath or
 * enumeration has run its one-time Init before the caller sees it. The WithoutInit lookups return
 * entries untouched for internal use. Alias and path lookups compare case-insensitively under the
 * current culture and return the first match or null.
 */
using System.Collections.Generic;
using System.Linq;

namespace TeltaTro.Types.Data
{
	internal class Tables : TeltaTroObservableCollection<ITable>, ITables
	{
		#region Constructors
		public Tables()
			: base(null) { }
		#endregion

		#region ITables Members
		public override ITable this[int index]
		{
			get
			{
				var t = base[index] as Table;
				if (t != null)
				{
					t.Init();
				}
				return t;
			}
		}

		public ITable this[string alias]
		{
			get
			{
				var t = FromAliasWithoutInit(alias) as Table;
				if (t != null)
				{
					t.Init();
				}
				return t;
			}
		}

		/// <summary>
		/// Wraps the source enumerator so that each element is initialized as it is reached rather
		/// than all at once.
		/// </summary>
		public override IEnumerator<ITable> GetEnumerator()
		{
			return new TeltaTroTableCollectionEnumerator(_source.GetEnumerator());
		}
		#endregion

		#region Internal methods
		internal ITable FromAliasWithoutInit(string alias)
		{
			return _source.FirstOrDefault(t => string.Compare(t.Alias, alias, System.StringComparison.CurrentCultureIgnoreCase) == 0);
		}

		internal ITable FromIndexWithoutInit(int index)
		{
			return base[index];
		}

		internal new void AddRemoveItems(List<ITable> addList, List<ITable> removeList)
		{
			base.AddRemoveItems(addList, removeList);
		}

		/// <summary>
		/// Removes the first alias match and then disposes it. An unknown alias does nothing.
		/// </summary>
		internal void Remove(string alias)
		{
			var t = FromAliasWithoutInit(alias);
			if (t != null)
			{
				base.Remove(t);
				(t as System.IDisposable)?.Dispose();
			}
		}
		#endregion

		public ITable FromId(int windowId)
		{
			return null;
		}

		public ITable GetByPath(string path)
		{
			var t = _source.FirstOrDefault(x => string.Compare(x.FullPath, path, System.StringComparison.CurrentCultureIgnoreCase) == 0) as Table;
			if (t != null)
			{
				t.Init();
			}
			return t;
		}
	}

	internal class TeltaTroTableCollectionEnumerator : TeltaTroCollectionEnumerator<ITable>
	{
		public TeltaTroTableCollectionEnumerator(IEnumerator<ITable> enumerator) : base(enumerator)
		{

		}

		public override ITable Current
		{
			get
			{
				var t = base.Current as Table;
				if (t != null)
				{
					t.Init();
				}
				return t;
			}
		}
	}
}
