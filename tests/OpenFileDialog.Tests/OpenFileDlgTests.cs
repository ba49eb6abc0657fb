using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TeltaTro.Windows;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace OpenFileDialog.Tests
{
	/// <summary>The open-file dialog (029) on Windows Forms: the file types it is given, the files chosen; runs under Xvfb.</summary>
	public class OpenFileDlgTests : IDisposable
	{
		private readonly string _dir = Path.Combine(Path.GetTempPath(), "ofd-" + Guid.NewGuid().ToString("N"));
		private readonly OpenFileDlg _dlg = new OpenFileDlg();

		public OpenFileDlgTests()
		{
			System.IO.Directory.CreateDirectory(_dir);
			foreach (string name in new[] { "a.tab", "b.tab", "w.mws" })
				File.WriteAllText(Path.Combine(_dir, name), "");
			_dlg.Filters.Add("Tables (*.tab)|*.tab");
			_dlg.Filters.Add("Workspaces (*.mws)|*.mws");
			_dlg.OpenOptions.Add("Automatic");
			_dlg.OpenOptions.Add("Browser");
			_dlg.MultiSelect = true;
			_dlg.CheckFileExists = true;
			_dlg.Directory = _dir;
		}

		public void Dispose()
		{
			System.IO.Directory.Delete(_dir, true);
		}

		/// <summary>Shows the dialog and, once it is up, chooses a file type and types the file names as a user would.</summary>
		private DialogResult Choose(int fileType, string fileNames, Action<ComboBox> seeTypes = null)
		{
			Timer timer = new Timer { Interval = 100 };
			timer.Tick += (s, e) =>
			{
				Form form = System.Windows.Forms.Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
				if (form == null)
					return;
				timer.Stop();
				// Mono's look-in box is a ComboBox subclass; the file type and file name boxes are plain ones.
				ComboBox[] combos = form.Controls.OfType<ComboBox>().Where(c => c.GetType() == typeof(ComboBox)).ToArray();
				ComboBox types = combos.First(c => c.Items.Count == _dlg.Filters.Count);
				if (seeTypes != null)
					seeTypes(types);
				types.SelectedIndex = fileType;
				combos.First(c => c != types).Text = fileNames;
				form.Controls.OfType<Button>().First(b => b.Text == "Open").PerformClick();
			};
			timer.Start();
			try { return _dlg.ShowDialog(null); }
			finally { timer.Dispose(); }
		}

		[Fact]
		public void ShowsTheGivenFileTypesAndHandsBackTheChosenFiles()
		{
			_dlg.OpenOptionsIndex = 1;
			bool typeChanged = false;
			_dlg.FileTypeChange += (s, e) => typeChanged = true;
			string[] shown = null;

			DialogResult result = Choose(0, "\"a.tab\" \"b.tab\"", types => shown = types.Items.Cast<object>().Select(i => i.ToString()).ToArray());

			Assert.Equal(DialogResult.OK, result);
			Assert.Equal(new[] { "Tables (*.tab)", "Workspaces (*.mws)" }, shown);
			Assert.Equal(_dir, _dlg.Directory);
			Assert.Equal(new[] { "a.tab", "b.tab" }, _dlg.FileNames.OrderBy(n => n).ToArray());
			Assert.Equal(1, _dlg.FilterIndex);
			Assert.Equal("Tables (*.tab)", _dlg.FileTypeValue);
			Assert.Equal("Browser", _dlg.OpenOption);
			Assert.False(typeChanged);
			Assert.False(_dlg.DbmsSelected);
		}

		[Fact]
		public void AnotherFileTypeChosenRaisesFileTypeChange()
		{
			string typeSeen = null;
			// As the application's dialog does for workspaces: no open options for this type.
			_dlg.FileTypeChange += (s, e) => { typeSeen = _dlg.FileTypeValue; _dlg.OpenOptionsEnabled = false; };

			Assert.Equal(DialogResult.OK, Choose(1, "w.mws"));

			Assert.Equal("Workspaces (*.mws)", typeSeen);
			Assert.Equal(2, _dlg.FilterIndex);
			Assert.Equal(new[] { "w.mws" }, _dlg.FileNames);
			Assert.Equal("", _dlg.OpenOption);
		}
	}
}
