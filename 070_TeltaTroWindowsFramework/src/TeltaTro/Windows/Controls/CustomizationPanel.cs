/*
 * Adjusts the inherited menu and toolbar customization panel. The constructor resizes and moves
 * the base class's controls. OnLoad widens two columns of the menu grid on the second tab page,
 * and each visibility change of the dialog puts CategoryText, when set, on the first tree node.
 * Both hooks find controls by fixed child indexes, so they depend on the base panel's control
 * layout.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Reflection;
using Syncfusion.Windows.Forms.Tools.XPMenus;

namespace TeltaTro.Windows.Controls
{
	/// <summary>
	/// Customization panel for menus and toolbars.
	/// </summary>
	public class CustomizationPanel : Syncfusion.Windows.Forms.Tools.XPMenus.CustomizationPanel
	{
		private System.ComponentModel.IContainer components = null;
		private string _categoryText;

		public CustomizationPanel()
		{
			InitializeComponent();
		}
		/// <summary>
		/// Simplify the Customization Pane to just show the Buttons.
		/// </summary>
		public void Simplify()
		{
			// Remove the Commands Tab
			tabControl.TabPages.RemoveAt(2);
		}

		/// <summary>
		/// Replacement for the category text as defined by Syncfusion.
		/// </summary>
		public string CategoryText
		{
			get
			{
				return _categoryText;
			}
			set
			{
				_categoryText = value;
			}
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad (e);

			// The grid is the first child of the first child on tabPage2, and the cast throws if
			// that nesting differs.
			Syncfusion.Windows.Forms.Tools.XPMenus.MenuGridControlCustomizable g = (Syncfusion.Windows.Forms.Tools.XPMenus.MenuGridControlCustomizable) tabPage2.Controls[0].Controls[0];

			SetIntProperty(g, "TextColumnWidth", 125);
			SetIntProperty(g, "ShortcutColumnWidth", 75);
		}

		protected override void OnDialogVisibiltyChanged()
		{
			base.OnDialogVisibiltyChanged ();

			TreeView c = (TreeView)tabPage2.Controls[6];

			// Rename the "MenuBar" to what the user wants
			// or just leave it alone if there's no name.
			TreeNode t = c.Nodes[0];
			if(_categoryText != null && _categoryText.Length > 0)
				t.Text = _categoryText;
		}

		/// <summary>
		/// Writes a non-public instance field declared on MenuGridControlBase itself, so the name
		/// must match a field of that exact type, not a property.
		/// </summary>
		static private void SetIntProperty(MenuGridControlBase menuGrid, string property, int intVal)
		{
			System.Type t = typeof(MenuGridControlBase);
			
			FieldInfo info = t.GetField(property, BindingFlags.Instance | BindingFlags.NonPublic);

			info.SetValue(menuGrid, intVal);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) {components.Dispose();}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.tabControl.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.tabPage2.SuspendLayout();
			this.tabPage3.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabControl
			// 
			this.tabControl.Name = "tabControl";
			this.tabControl.Size = new System.Drawing.Size(495, 226);
			// 
			// tabPage1
			// 
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Size = new System.Drawing.Size(503, 198);
			// 
			// tabPage2
			// 
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Size = new System.Drawing.Size(487, 198);
			// 
			// tabPage3
			// 
			this.tabPage3.Name = "tabPage3";
			this.tabPage3.Size = new System.Drawing.Size(527, 198);
			// 
			// label1
			// 
			this.label1.Name = "label1";
			// 
			// newButton
			// 
			this.newButton.Name = "newButton";
			// 
			// deleteButton
			// 
			this.deleteButton.Name = "deleteButton";
			// 
			// resetButton
			// 
			this.resetButton.Name = "resetButton";
			// 
			// closeButton
			// 
			this.closeButton.Location = new System.Drawing.Point(400, 240);
			this.closeButton.Name = "closeButton";
			// 
			// label2
			// 
			this.label2.Name = "label2";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(352, 8);
			this.label3.Name = "label3";
			// 
			// cmdModify
			// 
			this.cmdModify.Location = new System.Drawing.Point(416, 6);
			this.cmdModify.Name = "cmdModify";
			// 
			// toolbarList
			// 
			this.toolbarList.Name = "toolbarList";
			// 
			// catView
			// 
			this.catView.Name = "catView";
			this.catView.Scrollable = true;
			// 
			// catMoveDown
			// 
			this.catMoveDown.Name = "catMoveDown";
			// 
			// catMoveUp
			// 
			this.catMoveUp.Name = "catMoveUp";
			// 
			// gridHostPanel
			// 
			this.gridHostPanel.Name = "gridHostPanel";
			this.gridHostPanel.Size = new System.Drawing.Size(272, 137);
			// 
			// alwaysFullMenus
			// 
			this.alwaysFullMenus.Name = "alwaysFullMenus";
			// 
			// label4
			// 
			this.label4.Name = "label4";
			// 
			// expandAfterDelay
			// 
			this.expandAfterDelay.Name = "expandAfterDelay";
			// 
			// label5
			// 
			this.label5.Name = "label5";
			// 
			// largeIcons
			// 
			this.largeIcons.Name = "largeIcons";
			// 
			// resetPartialMenusBtn
			// 
			this.resetPartialMenusBtn.Name = "resetPartialMenusBtn";
			// 
			// label6
			// 
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(474, 2);
			// 
			// label7
			// 
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(338, 2);
			// 
			// resetCustomizationButton
			// 
			this.resetCustomizationButton.Name = "resetCustomizationButton";
			// 
			// CustomizationPanel
			// 
			this.Name = "CustomizationPanel";
			this.Size = new System.Drawing.Size(512, 264);
			this.tabControl.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.tabPage2.ResumeLayout(false);
			this.tabPage3.ResumeLayout(false);
			this.ResumeLayout(false);

		}
	}
}
