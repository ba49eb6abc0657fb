using System;
using System.ComponentModel;
using System.Windows.Forms;
using TeltaTro.Browser;
using TeltaTro.Windows.Controls;
using Xunit;

namespace Browser.Tests
{
	public class KeyPagesTests
	{
		[Fact]
		public void BrowserReadsOnlyThePageOfRowsItShows()
		{
			MemoryData source = new MemoryData(5000, "Name", "Kind");
			CachedBrowserData data = new CachedBrowserData(source, CacheType.RangeOfInterest);
			using (Form form = new Form { Width = 400, Height = 300 })
			{
				BrowserControl browser = new BrowserControl(data) { Dock = DockStyle.Fill };
				form.Controls.Add(browser);
				form.Show();
				Application.DoEvents();

				BrowserDataRange page = Assert.Single(data.RangeOfInterest);
				Assert.Equal(BrowserDataRange.RangeType.Row, page.Type);
				Assert.True(page.Contains(BrowserDataRange.Row(0)));
				Assert.False(page.Contains(BrowserDataRange.Row(4999)));
				Assert.Contains(0, source.RowsRead);
				Assert.True(source.RowsRead.Count < 100, source.RowsRead.Count + " rows read");

				// A row of the page comes from the cache; a row off the page is read through.
				source.RowsRead.Clear();
				Assert.Equal("Kind 0", data.Rows[0, 1]);
				Assert.Empty(source.RowsRead);
				Assert.Equal("Name 4000", data.Rows[4000, 0]);
				Assert.Contains(4000, source.RowsRead);
			}
		}

		[Fact]
		public void KeyListWorkerReportsTheEnginesRefusalOnTheWindowThread()
		{
			// The key list is read by the worker thread's own engine connection, which the licence check refuses;
			// the answer comes back to this thread through the key-list task's message pump.
			GenerateKeyListTask task = new GenerateKeyListTask("select mi_key from \"T\"", null, 500);
			Exception reported = null;
			int reportThread = -1;
			task.ExceptionResponse += delegate(object sender, GenerateKeyListExceptionResponseEventArgs e)
			{
				reported = e.Exception;
				reportThread = System.Threading.Thread.CurrentThread.ManagedThreadId;
			};
			TaskManager worker = new TaskManager("T");
			try
			{
				worker.Push(new SynchronizedTask(task, true));
				task.WaitForFirstResponse();
				Assert.IsType<LicenseException>(reported);
				Assert.Equal(System.Threading.Thread.CurrentThread.ManagedThreadId, reportThread);
			}
			finally
			{
				worker.Dispose(true);
				task.Dispose();
			}
		}

		[Fact]
		public void CacheKeepsRowsAcrossColumnMovesAndDropsThemOnSortChanges()
		{
			MemoryData source = new MemoryData(10, "A", "B", "C");
			CachedBrowserData data = new CachedBrowserData(source, CacheType.All);
			Assert.Equal("A 3", data.Rows[3, 0]);

			source.ColumnList.Move(0, 1, 2);
			source.Data[3] = new object[] { "B 3", "C 3", "A 3" };
			source.RowsRead.Clear();
			Assert.Equal("A 3", data.Rows[3, 2]);
			Assert.Empty(source.RowsRead);

			source.ColumnList[0].SortDirection = SortDirection.Descending;
			Assert.Equal("B 3", data.Rows[3, 0]);
			Assert.Contains(3, source.RowsRead);
		}

		[Fact]
		public void RangeOfInterestTakesRowAndTableRangesOnly()
		{
			CachedBrowserData data = new CachedBrowserData(new MemoryData(3, "A"));
			Assert.Throws<InvalidEnumArgumentException>(() => data.RangeOfInterest = new[] { BrowserDataRange.Column(0) });
		}
	}
}
