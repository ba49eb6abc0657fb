using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TeltaTro.Layout.Windows.Application;
using Xunit;

namespace Layout.Tests
{
	/// <summary>
	/// Choosing a layout template for a new layout window and naming one to save, in a template folder.
	/// </summary>
	public class TemplateTests : IDisposable
	{
		private readonly string _folder = Path.Combine(Path.GetTempPath(), "LayoutTemplates" + Guid.NewGuid().ToString("N"));

		public TemplateTests()
		{
			Directory.CreateDirectory(_folder);
			File.WriteAllText(Path.Combine(_folder, "Plan.mlt"), "plan");
			File.WriteAllText(Path.Combine(_folder, "Site.mlt"), "site");
			File.WriteAllText(Path.Combine(_folder, "notes.txt"), "not a template");
			File.SetAttributes(Path.Combine(_folder, "Site.mlt"), FileAttributes.ReadOnly);
		}

		public void Dispose()
		{
			foreach (string file in Directory.GetFiles(_folder))
				File.SetAttributes(file, FileAttributes.Normal);
			Directory.Delete(_folder, true);
		}

		private static T Find<T>(Form form, string name) where T : Control
		{
			return (T)form.Controls.Find(name, true)[0];
		}

		private static void Select(ListView list, string text)
		{
			// A click selects one item only.
			list.SelectedItems.Clear();
			list.Items.Cast<ListViewItem>().First(item => item.Text == text).Selected = true;
		}

		[Fact]
		public void NewLayoutWindow_OffersTheEmptyLayoutFirstThenTheTemplates()
		{
			using (CreateNewLayoutDlg dlg = new CreateNewLayoutDlg())
			{
				dlg.PrimaryTemplateDirectory = _folder;
				dlg.Show();
				ListView list = Find<ListView>(dlg, "userTemplateListView");

				Assert.Equal("Empty Layout", list.Items[0].Text);
				Assert.Equal(new[] { "Plan", "Site" }, list.Items.Cast<ListViewItem>().Skip(1).Select(item => item.Text).OrderBy(text => text));
				Assert.True(dlg.NoSelectedTemplate);
				Assert.Null(dlg.SelectedTemplateFileName);

				Select(list, "Plan");
				Assert.False(dlg.NoSelectedTemplate);
				Assert.Equal(Path.Combine(_folder, "Plan.mlt"), dlg.SelectedTemplateFileName);
			}
		}

		[Fact]
		public void DeleteKey_DeletesAWritableTemplateOnly()
		{
			using (CreateNewLayoutDlg dlg = new CreateNewLayoutDlg())
			{
				dlg.PrimaryTemplateDirectory = _folder;
				dlg.Show();
				ListView list = Find<ListView>(dlg, "userTemplateListView");
				Action pressDelete = () => typeof(Control).GetMethod("OnKeyDown", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
					.Invoke(list, new object[] { new KeyEventArgs(Keys.Delete) });

				Select(list, "Site");
				pressDelete();
				Assert.True(File.Exists(Path.Combine(_folder, "Site.mlt")));

				Select(list, "Plan");
				int index = list.SelectedIndices[0];
				pressDelete();
				Assert.False(File.Exists(Path.Combine(_folder, "Plan.mlt")));
				Assert.DoesNotContain(list.Items.Cast<ListViewItem>(), item => item.Text == "Plan");
				Assert.True(list.Items[index - 1].Selected);
			}
		}

		[Fact]
		public void SaveAsTemplate_NamesTheFileInTheTemplateFolder()
		{
			using (SaveLayoutTemplateDlg dlg = new SaveLayoutTemplateDlg())
			{
				dlg.PrimaryTemplateDirectory = _folder;
				dlg.Show();
				Control name = Find<Control>(dlg, "textboxSaveAsTemplateName");
				// The first template listed is selected, and its name offered.
				Assert.Contains(name.Text, new[] { "Plan", "Site" });

				name.Text = "Town plan";
				Assert.Empty(Modals.Close(() => Find<Button>(dlg, "buttonAccept").PerformClick()));
				Assert.Equal(DialogResult.OK, dlg.DialogResult);
				Assert.Equal(Path.Combine(_folder, "Town plan.mlt"), dlg.SaveAsTemplateFileName);
			}
		}

		[Fact]
		public void SaveAsTemplate_RefusesToOverwriteAReadOnlyTemplate()
		{
			using (SaveLayoutTemplateDlg dlg = new SaveLayoutTemplateDlg())
			{
				dlg.PrimaryTemplateDirectory = _folder;
				dlg.Show();
				Find<Control>(dlg, "textboxSaveAsTemplateName").Text = "Site";

				Assert.Equal(new[] { "The template Site is read-only and cannot be overwritten." },
					Modals.Close(() => Find<Button>(dlg, "buttonAccept").PerformClick()));
				Assert.Equal(DialogResult.None, dlg.DialogResult);
			}
		}

		[Fact]
		public void SaveAsTemplate_KeepsTheDialogOpenForAnEmptyNameOrForbiddenCharacters()
		{
			using (SaveLayoutTemplateDlg dlg = new SaveLayoutTemplateDlg())
			{
				dlg.PrimaryTemplateDirectory = _folder;
				dlg.Show();
				Control name = Find<Control>(dlg, "textboxSaveAsTemplateName");

				name.Text = "";
				Assert.Empty(Modals.Close(() => Find<Button>(dlg, "buttonAccept").PerformClick()));
				Assert.Equal(DialogResult.None, dlg.DialogResult);

				// As pasted: typing refuses these characters.
				name.Text = "Town/plan";
				Assert.Equal(new[] { "A template name cannot hold any of these characters: \\ / : * ? < > | \"" },
					Modals.Close(() => Find<Button>(dlg, "buttonAccept").PerformClick()));
				Assert.Equal(DialogResult.None, dlg.DialogResult);
			}
		}

		// A click beside the items leaves none selected; Delete then deletes no file, in either dialog.
		[Fact]
		public void DeleteKey_WithNothingSelected_KeepsTheTemplates()
		{
			Action<Form> selectPlanThenNothingAndPressDelete = dlg =>
			{
				ListView list = Find<ListView>(dlg, "userTemplateListView");
				Select(list, "Plan");
				list.SelectedItems.Clear();
				typeof(Control).GetMethod("OnKeyDown", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
					.Invoke(list, new object[] { new KeyEventArgs(Keys.Delete) });
			};
			using (CreateNewLayoutDlg dlg = new CreateNewLayoutDlg())
			{
				dlg.PrimaryTemplateDirectory = _folder;
				dlg.Show();
				selectPlanThenNothingAndPressDelete(dlg);
			}
			using (SaveLayoutTemplateDlg dlg = new SaveLayoutTemplateDlg())
			{
				dlg.PrimaryTemplateDirectory = _folder;
				dlg.Show();
				selectPlanThenNothingAndPressDelete(dlg);
			}
			Assert.True(File.Exists(Path.Combine(_folder, "Plan.mlt")));
		}
	}
}
