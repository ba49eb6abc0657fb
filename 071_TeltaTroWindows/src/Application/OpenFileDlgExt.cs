/*
 * Sets up the open-file dialog with five file-type filters and five view options, with the first
 * option selected. It then keeps the view options in step with the chosen file type. When the file
 * type changes, the handler compares the selected value with each filter resource, cut off at its
 * first '|'. That match decides whether the options list is rebuilt or disabled.
 */
using System;
using TeltaTro.Windows.Dialogs;

namespace TeltaTro.Windows.Application {

	/// <summary>
	/// This opens all recognized files, workspaces, .mws and .gst
	/// </summary>
	public class OpenFileDlgExt : OpenFileDlg {

		public OpenFileDlgExt() {
			this.Filters.Add(this.Resources.GetString("FileDialog.Filter_AllMap"));
			this.Filters.Add(this.Resources.GetString("FileDialog.Filter_Tab"));
			this.Filters.Add(this.Resources.GetString("FileDialog.Filter_Gst"));
			this.Filters.Add(this.Resources.GetString("FileDialog.Filter_Mws"));
			this.Filters.Add(this.Resources.GetString("FileDialog.Filter_Wor"));

			this.OpenOptions.Add(this.Resources.GetString("FileDialog.PrefView_Auto"));
			this.OpenOptions.Add(this.Resources.GetString("FileDialog.PrefView_Browser"));
			this.OpenOptions.Add(this.Resources.GetString("FileDialog.PrefView_CurrentMapper"));
			this.OpenOptions.Add(this.Resources.GetString("FileDialog.PrefView_NewMapper"));
			this.OpenOptions.Add(this.Resources.GetString("FileDialog.PrefView_NoView"));
			// Index 0 selects the first option added, the PrefView_Auto entry.
			this.OpenOptionsIndex = 0;
			// Until this event fires, all five options stay listed, including PrefView_NoView.
			this.FileTypeChange += new System.EventHandler(this.DoFileTypeChange);
		}

		protected virtual void DoFileTypeChange(object sender, System.EventArgs e)
		{
			string select = this.FileTypeValue;

			//remove all the extraneous file extension stuff that just confuses matters

			string filter = this.Resources.GetString("FileDialog.Filter_AllMap");
			cleanFilterString(ref filter);

			// The all-map filter rebuilds the list without PrefView_NoView. Every branch that
			// rebuilds the list also re-enables it, because an earlier choice of a workspace-style
			// type may have disabled it.
			if ( select.CompareTo(filter) == 0 )
			{
				this.OpenOptionsEnabled = true;
				this.OpenOptions.Clear();
				this.OpenOptions.Add(this.Resources.GetString("FileDialog.PrefView_Auto"));
				this.OpenOptions.Add(this.Resources.GetString("FileDialog.PrefView_Browser"));
				this.OpenOptions.Add(this.Resources.GetString("FileDialog.PrefView_CurrentMapper"));
				this.OpenOptions.Add(this.Resources.GetString("FileDialog.PrefView_NewMapper"));
				return;
			}

			// The Tab filter is the only match that offers all five options, including
			// PrefView_NoView.
			filter = this.Resources.GetString("FileDialog.Filter_Tab");
			cleanFilterString(ref filter);

			if ( select.CompareTo(filter) == 0 ) 
			{
				this.OpenOptionsEnabled = true;
				this.OpenOptions.Clear();
				this.OpenOptions.Add(this.Resources.GetString("FileDialog.PrefView_Auto"));
				this.OpenOptions.Add(this.Resources.GetString("FileDialog.PrefView_Browser"));
				this.OpenOptions.Add(this.Resources.GetString("FileDialog.PrefView_CurrentMapper"));
				this.OpenOptions.Add(this.Resources.GetString("FileDialog.PrefView_NewMapper"));
				this.OpenOptions.Add(this.Resources.GetString("FileDialog.PrefView_NoView"));
				return;
			}

			filter = this.Resources.GetString("FileDialog.Filter_Mws");
			cleanFilterString(ref filter);

			// The Mws, Gst and Wor types leave the list contents untouched and only disable it. A
			// selection matching no filter changes nothing, so the previous state remains.
			if ( select.CompareTo(filter) == 0 ) 
			{
				this.OpenOptionsEnabled = false;
				return;
			}

			filter = this.Resources.GetString("FileDialog.Filter_Gst");
			cleanFilterString(ref filter);
			
			if ( select.CompareTo(filter) == 0 ) 
			{
				this.OpenOptionsEnabled = false;
				return;
			}

			filter = this.Resources.GetString("FileDialog.Filter_Wor");
			cleanFilterString(ref filter);
			
			if ( select.CompareTo(filter) == 0 ) 
			{
				this.OpenOptionsEnabled = false;
				return;
			}
		}

		/// <summary>
		/// Truncates in place at the first '|'. For example, "Name|*.ext" becomes "Name". A string
		/// with no '|' is left as it is.
		/// </summary>
		private void cleanFilterString(ref string scratch)
		{
			int pos = scratch.IndexOf('|');
			if ( pos != -1 )
				scratch = scratch.Remove(pos, scratch.Length - pos);
		}

	}
}
