using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Data;

namespace TeltaTro.Windows.Controls
{
	/// <summary>
	/// A tab control that shows one tab page per properties user control.
	/// </summary>
	public class PropertiesTabControl : TabControl
	{
		#region Constructor

		/// <summary>
		/// The blank "no active map" page is built once and re-added by Setup whenever no control
		/// is to be shown.
		/// </summary>
		public PropertiesTabControl() : base()
		{
			_blankPage = new TabPage(GetResources().GetString("TabCategory.NoActiveMap"));
			_label = new Label();
			_label.Location = new System.Drawing.Point(8, 8);
			_label.Name = "label1";
			_label.Size = new System.Drawing.Size(195, 90);
			_label.TabIndex = 0;
			_label.Text = GetResources().GetString("TabMessage.NoActiveMap");
			_blankPage.Controls.Add(_label);
			this.TabPages.Add(_blankPage);
		}

		#endregion

		#region Members

		//Holds the collection of user controls.
		IList<PropertiesUserControl> _mruControls;  

		//Provides access to the resource class
		private static TeltaTro.Windows.Resources _resources;

		TabPage _blankPage;
		Label _label;

		#endregion

		#region Supported API

		/// <summary>
		/// Returns the selected user control.
		/// </summary>
		public PropertiesUserControl SelectedUserControl 
		{
			// Expects the properties control to be the first child of the page. Returns null for
			// the blank page, whose first child is a label.
			get
			{
				PropertiesUserControl c = null;
				TabPage tp = this.SelectedTab;
				if (tp != null)
					c = tp.Controls[0] as PropertiesUserControl;
				return c;
			}
		}

		/// <summary>
		/// Call this method to edit a property set.
		/// </summary>
		/// <param name="controls">The array of user controls to use.</param>
		public void Setup(IList<PropertiesUserControl> controls)
		{
			//Store off the category we are currently on so we can restore it afterwards.
			PropertiesCategory oldCategory = PropertiesCategory.Visibility;
			TabPage selectedPage = null;
			// Remembers the category on screen so the rebuilt tabs can reopen the same category.
			// Falls back to Visibility when nothing suitable is selected.
			if (this.TabCount > 0 && this.SelectedIndex != -1)
			{
				selectedPage = this.SelectedTab;
				PropertiesUserControl oldControl = selectedPage.Controls[0] as PropertiesUserControl;
				if (oldControl != null)
					oldCategory = oldControl.Category;
			}

			//Use an empty list when no controls are given.
			if (controls == null)
				controls = new List<PropertiesUserControl>();

			// Pages are rebuilt unless the very same list instance comes back with a matching
			// shown count. An equal but new list, or null (which becomes a new empty list each
			// time), always rebuilds.
			bool bChanged = false;
			int propertyCount = 0;
			foreach (PropertiesUserControl ctrl in controls)
			{
				if (ctrl.ShowInTabControl)
					propertyCount++;
			}

			//If we have a different tab count or different tab collection then we will need to change SelectedTab.
			if (this.TabCount != propertyCount || controls != _mruControls)
				bChanged = true;
			else //If the control arrays are identical we don't need to do anything and can return.
				return;

			_mruControls = controls;

			if (bChanged)
			{
				try
				{
					// If clearing throws, Setup returns without adding pages, but the new list has
					// already been stored.
					this.TabPages.Clear();
				}
				catch(IndexOutOfRangeException)
				{
					//Some JIT issue with calling TabPage.Clear().
					//When we call that method, the rendering attempts to get the width or height of the current tab.
					//However somehow during the init of a tab the sender Tab Index is 0 when the length of the TabCollection is 0.
					return;
				}

				//Create the tab pages for each of the user controls.
				selectedPage = null;
				foreach (PropertiesUserControl ctrl in controls)
				{
					if (ctrl.ShowInTabControl)
					{
						// Controls whose category has no resource string, such as Custom, are
						// titled with their own Text.
						string tabText = GetCategoryString(ctrl.Category);
						if (tabText == null)
							tabText = ctrl.Text;
						TabPage tabPage = new TabPage(tabText);
						tabPage.Controls.Add(ctrl);
						this.Controls.Add(tabPage);
						ctrl.Dock = DockStyle.Fill;
						// When several controls share the remembered category, the last one wins.
						if (ctrl.Category == oldCategory)
							selectedPage = tabPage;
					}
				}
			
				//Set tab page to that of the selected control
				if (selectedPage != null)
					this.SelectedTab = selectedPage;

				//Give us a blank page.
				if (this.TabPages.Count == 0)
					this.TabPages.Add(_blankPage);
			}
		}
		#endregion

		#region Private Methods

		/// <summary>
		/// You need this function because 
		/// _resources is NOT defined (and when you initialized in the Resources declaration
		/// you end up w/ IN error
		/// </summary>
		/// <returns></returns>
		protected TeltaTro.Windows.Resources GetResources()
		{
			// The cache is static, so one Resources object serves every tab control.
			if ( _resources == null )
				_resources = TeltaTro.Windows.Resources.GetResources();
			return _resources;
		}

		/// <summary>
		/// Returns null for any category not listed here, which makes the caller fall back to the
		/// control's Text.
		/// </summary>
		private string GetCategoryString(PropertiesCategory category)
		{
			if (category == PropertiesCategory.Visibility)
			{
				return GetResources().GetString("TabCategory.Visibility");
			}
			if (category == PropertiesCategory.Style)
			{
				return GetResources().GetString("TabCategory.Style");
			}
			if (category == PropertiesCategory.Position)
			{
				return GetResources().GetString("TabCategory.Position");
			}
			if (category == PropertiesCategory.Information)
			{
				return GetResources().GetString("TabCategory.Information");
			}
			if (category == PropertiesCategory.Options)
			{
				return GetResources().GetString("TabCategory.Options");
			}
			if (category == PropertiesCategory.Properties)
			{
				return GetResources().GetString("TabCategory.Properties");
			}
			if (category == PropertiesCategory.CoordSys)
			{
				return GetResources().GetString("TabCategory.CoordSys");
			}
			if (category == PropertiesCategory.Text)
			{
				return GetResources().GetString("TabCategory.Text");
			}
			if (category == PropertiesCategory.Expression)
			{
				return GetResources().GetString("TabCategory.Expression");
			}
			if (category == PropertiesCategory.Extents)
			{
				return GetResources().GetString("TabCategory.Extents");
			}
			if (category == PropertiesCategory.View)
			{
				return GetResources().GetString("TabCategory.View");
			}
			if (category == PropertiesCategory.Rules)
			{
				return GetResources().GetString("TabCategory.Rules");
			}
			if (category == PropertiesCategory.Theme)
			{
				return GetResources().GetString("TabCategory.Theme");
			}
			if (category == PropertiesCategory.Labels)
			{
				return GetResources().GetString("TabCategory.Labels");
			}
			if (category == PropertiesCategory.Table)
			{
				return GetResources().GetString("TabCategory.Table");
			}
			if (category == PropertiesCategory.Data)
			{
				return GetResources().GetString("TabCategory.Data");
			}
			if (category == PropertiesCategory.Metadata)
			{
				return GetResources().GetString("TabCategory.Metadata");
			}
			if (category == PropertiesCategory.About)
			{
				return GetResources().GetString("TabCategory.About");
			}
			if (category == PropertiesCategory.Projection)
			{
				return GetResources().GetString("TabCategory.Projection");
			}
			if (category == PropertiesCategory.Tools)
			{
				return GetResources().GetString("TabCategory.Tools");
			}
			if (category == PropertiesCategory.Editing)
			{
				return GetResources().GetString("TabCategory.Editing");
			}
			if (category == PropertiesCategory.Drawing)
			{
				return GetResources().GetString("TabCategory.Drawing");
			}
			if (category == PropertiesCategory.AutoLabel)
			{
				return GetResources().GetString("TabCategory.AutoLabel");
			}
			if (category == PropertiesCategory.Reprojection)
			{
				return GetResources().GetString("TabCategory.Reprojection");
			}
            if (category == PropertiesCategory.Hillshade)
            {
                return GetResources().GetString("TabCategory.Hillshade");
            }
			return null;
		}
		#endregion
	}
}
