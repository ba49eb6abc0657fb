using System;
using System.IO;
using System.Linq;
using TeltaTro.Mapping;
using TeltaTro.Windows.Application;
using Xunit;

namespace Desktop.Tests
{
	/// <summary>The application layer's rules that the start and the File commands rest on.</summary>
	public class ApplicationLayerTests
	{
		private static string Preference(string name, string type, string category, params string[] values)
		{
			return string.Format("<Preference type=\"{0}\" category=\"{1}\"><Name>{2}</Name>{3}</Preference>", type, category, name,
				string.Concat(values.Select(v => "<Value>" + v + "</Value>")));
		}

		private static void Write(string folder, string file, params string[] preferences)
		{
			Directory.CreateDirectory(folder);
			File.WriteAllText(Path.Combine(folder, file), "<?xml version=\"1.0\"?><Preferences>" + string.Concat(preferences) + "</Preferences>");
		}

		[Fact]
		public void PreferencesComeFromTheDefaultsThenTheRoamingFileThenTheLocalFile()
		{
			string vendor = "DesktopTests" + Guid.NewGuid().ToString("N");
			string roaming = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), vendor);
			string local = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), vendor);
			try
			{
				Write(Path.Combine(roaming, "App"), "Preferences.xml",
					Preference("tabbedMDI", "Boolean", "system", "false"),
					Preference("formWidth", "Int", "systemlocal", "640"),
					Preference("mapResizeMethod", "ResizeMethod", "system", "PreserveScale"));
				Write(Path.Combine(local, "App"), "LocalPreferences.xml",
					Preference("formWidth", "Int", "systemlocal", "800"),
					Preference("openedFiles", "StringCollection", "systemlocal", "a.tab", "b.mws"));

				Preferences preferences = new Preferences(vendor, "App");
				Assert.False(preferences.TabbedMDI);
				Assert.True(preferences.ShowStatusBar);
				Assert.Equal(800, preferences.FormWidth);
				Assert.Equal(ResizeMethod.PreserveScale, preferences.MapResizeMethod);
				Assert.Equal(new[] { "a.tab", "b.mws" }, preferences.FileMruList.Cast<string>().ToArray());

				// A roaming file that does not read is passed over; the local one still counts.
				File.WriteAllText(Path.Combine(roaming, "App", "Preferences.xml"), "<Preferences><Preference");
				preferences = new Preferences(vendor, "App");
				Assert.True(preferences.TabbedMDI);
				Assert.Equal(ResizeMethod.PreserveZoom, preferences.MapResizeMethod);
				Assert.Equal(800, preferences.FormWidth);
			}
			finally
			{
				if (Directory.Exists(roaming))
					Directory.Delete(roaming, true);
				if (Directory.Exists(local))
					Directory.Delete(local, true);
			}
		}

		[Fact]
		public void TheRecentFilesListKeepsTheLatestFirstAndDropsTheOldest()
		{
			MruList list = new MruList(new[] { "b.tab", "a.tab" });
			int changes = 0;
			list.Changed += (s, e) => changes++;

			list.Add("A.TAB");
			Assert.Equal(new[] { "A.TAB", "b.tab" }, list.ToArray());
			list.Add("A.TAB");
			Assert.Equal(1, changes);

			list.AddRange(Enumerable.Range(0, MruList.MIN_ITEMS).Select(i => i + ".mws").ToArray());
			Assert.Equal(MruList.MIN_ITEMS, list.Count);
			Assert.Equal((MruList.MIN_ITEMS - 1) + ".mws", list[0]);
			Assert.False(list.Contains("b.tab"));
			Assert.Throws<ArgumentOutOfRangeException>(() => list.MaxItems = MruList.MIN_ITEMS - 1);
		}
	}
}
