using System;
using System.Collections;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using ListBox = System.Windows.Forms.ListBox;
using TabControl = System.Windows.Forms.TabControl;
using TeltaTro.Windows.Controls;
using TeltaTro.Windows.Dialogs;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Controls.Tests
{
	/// <summary>
	/// The layer control, theme wizard and style dialogs behind the engine's licence check (the
	/// session always refuses it); runs under Xvfb.
	/// </summary>
	public class ControlsTests
	{
		/// <summary>Shows a form, lets it lay out, runs the check and closes it.</summary>
		internal static void WithShown(Form form, Action check)
		{
			form.StartPosition = FormStartPosition.Manual;
			form.Show();
			Application.DoEvents();
			try { check(); }
			finally { form.Close(); form.Dispose(); }
		}

		private static void Click(System.Windows.Forms.Button button)
		{
			button.PerformClick();
			Application.DoEvents();
		}

		private static System.Windows.Forms.Button ButtonWithText(Control parent, string text)
		{
			return parent.Controls.OfType<System.Windows.Forms.Button>().Single(b => b.Text == text);
		}

		[Fact]
		public void LayerControl_OpensWithoutAMap_WithItsMapMenuAndNoMapPage()
		{
			Form host = new Form();
			LayerControl layerControl = new LayerControl();
			layerControl.Dock = DockStyle.Fill;
			host.Controls.Add(layerControl);
			WithShown(host, () =>
			{
				Assert.Null(layerControl.Map);
				var mapMenu = layerControl.GetLayerTypeMenuItems(typeof(TeltaTro.Mapping.Map));
				Assert.Equal(new[] { "Open Tables...", "Insert Layers...", "Insert Group...", "Insert Label Layer...", "Insert Graticule Layer..." },
					mapMenu.Take(5).Select(m => m.Text).ToArray());
				Assert.Same(layerControl.GetMenuItem(LayerControl.LayerControlMenuItem.InsertLayers), mapMenu[1]);
				Assert.Contains(layerControl.GetLayerTypeControls(typeof(TeltaTro.Mapping.FeatureLayer)), c => c is FeatureLayerVisibilityControl);

				// With nothing to show, the property tabs hold the one "no map" page and the tool
				// strip's buttons are all off.
				TabControl tabs = FindAll<TabControl>(layerControl).Single();
				Assert.Equal("No map", tabs.TabPages.Cast<TabPage>().Single().Text);
				ToolStrip strip = FindAll<ToolStrip>(layerControl).Single();
				Assert.All(strip.Items.OfType<ToolStripItem>().Where(i => !(i is ToolStripSeparator)), i => Assert.False(i.Enabled));
			});
		}

		internal static System.Collections.Generic.IEnumerable<T> FindAll<T>(Control parent) where T : Control
		{
			foreach (Control c in parent.Controls)
			{
				if (c is T)
					yield return (T)c;
				foreach (T inner in FindAll<T>(c))
					yield return inner;
			}
		}

		[Fact]
		public void ThemeWizardStepOne_OffersTheThemesOfTheMapsLayers_AndGoesOnWithTheChoice()
		{
			SelectThemeDlg step = new SelectThemeDlg(true, false);
			WithShown(step, () =>
			{
				ListBox themes = step.Controls.OfType<ListBox>().Single();
				Assert.Equal(6, themes.Items.Count);
				step.ThemeType = ThemeType.Bar;
				Click(ButtonWithText(step, "Next >"));
				Assert.Equal(WizardStepResult.Next, step.WizardStepResult);
				Assert.Equal(DialogResult.OK, step.DialogResult);
				Assert.Equal(ThemeType.Bar, step.ThemeType);
				Assert.True(step.FeatureLayerTheme);
				// The wizard looks its steps up by their names.
				Assert.Equal("SelectThemeDlg", step.Name);
			});
		}

		[Fact]
		public void ThemeWizardStepOne_ForLabelLayers_OffersLabelThemes_AndCancelEndsTheWizard()
		{
			SelectThemeDlg step = new SelectThemeDlg(false, true);
			WithShown(step, () =>
			{
				Assert.False(step.FeatureLayerTheme);
				Assert.Equal(ThemeType.RangedLabel, step.ThemeType);
				Click(ButtonWithText(step, "Cancel"));
				Assert.Equal(WizardStepResult.Cancel, step.WizardStepResult);
			});
		}

		[Fact]
		public void ThemeList_PicksTheThemeToModify_AndNeedsAChoiceWhenTold()
		{
			ListDlg list = new ListDlg();
			list.MustSelect = true;
			list.Items = new ArrayList { "Ranged by POP", "Pie of AGES" };
			list.SelectedIndex = 1;
			WithShown(list, () =>
			{
				Assert.Equal(new object[] { "Pie of AGES" }, list.SelectedItems.ToArray());
				ListBox box = list.Controls.OfType<ListBox>().Single();
				box.ClearSelected();
				Assert.Null(list.SelectedItems);
				Assert.False(ButtonWithText(list, "OK").Enabled);
			});
		}

		[Fact]
		public void StyleDialogs_StopAtTheEnginesLicenceCheck()
		{
			// The style sample is drawn by the engine, whose session refuses its licence.
			Assert.Throws<LicenseException>(() => new LineStyleDlg());
			Assert.Throws<LicenseException>(() => new TextStyleDlg());
			Assert.Throws<LicenseException>(() => new SymbolStyleDlg());
			Assert.Throws<LicenseException>(() => new AreaStyleDlg());
		}
	}
}
