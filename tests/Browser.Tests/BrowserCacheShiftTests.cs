using System.Reflection;
using TeltaTro.Browser;
using Xunit;

namespace Browser.Tests
{
	/// <summary>
	/// The browser's cache over a source whose rows or columns change: the rows that move answer with their
	/// new values, and a new column takes a place of its own in the cache.
	/// </summary>
	public class BrowserCacheShiftTests
	{
		// The source tells of its row changes through its Inserted and Removed events, as the key-fetched
		// table data does when the table's rows change.
		private static void Raise(MemoryData source, string rowsEvent, int from, int to)
		{
			BrowserDataRowsEventHandler handler = (BrowserDataRowsEventHandler)typeof(MemoryData)
				.GetField(rowsEvent, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(source);
			handler(source, new BrowserDataRowsEventArgs(from, to));
		}

		[Fact]
		public void RowsAfterAnInsertOrARemovalAnswerWithTheirNewValues()
		{
			MemoryData source = new MemoryData(5, "A");
			CachedBrowserData data = new CachedBrowserData(source, CacheType.All);
			Assert.Equal("A 3", data.Rows[3, 0]);

			source.Data.Insert(1, new object[] { "A new" });
			Raise(source, "Inserted", 1, 1);
			Assert.Equal("A 2", data.Rows[3, 0]);

			source.Data.RemoveAt(1);
			Raise(source, "Removed", 1, 1);
			Assert.Equal("A 3", data.Rows[3, 0]);
		}

		[Fact]
		public void AColumnAddedAfterARemovalIsRead()
		{
			MemoryData source = new MemoryData(2, "A", "B", "C");
			CachedBrowserData data = new CachedBrowserData(source, CacheType.All);

			source.ColumnList.RemoveAt(0);
			source.ColumnList.Add(new BrowserDataColumn("D", null, typeof(string), 20, 0, SortDirection.None));
			source.Data[1] = new object[] { "B 1", "C 1", "D 1" };

			Assert.Equal("D 1", data.Rows[1, 2]);
		}
	}
}
