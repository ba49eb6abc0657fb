using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TeltaTro.Mapping;
using TeltaTro.Persistence;

namespace TeltaTro.Windows.Dialogs
{
	/// <summary>
	/// Handles the errors of layers that could not be loaded.
	/// </summary>
	public delegate void LoadMapWizardErrorEventHandler(object sender, LoadMapWizardErrorEventArgs e);

	/// <summary>
	/// Asks for tables, geosets or workspaces and loads them into a map.
	/// </summary>
	public class LoadMapWizard
	{
		/// <summary>Raised before the first file is loaded.</summary>
		public event EventHandler PreLoadMap;
		/// <summary>Raised after the last file is loaded.</summary>
		public event EventHandler PostLoadMap;
		/// <summary>Raised after loading when some files could not be loaded.</summary>
		public event LoadMapWizardErrorEventHandler LoadMapWizardErrorEvent;

		/// <summary>
		/// Whether database tables are offered besides files. This build's file dialog lists files only.
		/// </summary>
		public bool ShowDbms { get; set; }

		/// <summary>
		/// Shows the file dialog and loads the chosen files into <paramref name="map"/>.
		/// </summary>
		public void Run(IWin32Window owner, Map map)
		{
			Resources res = Resources.GetResources();
			string[] files;
			using (OpenFileDialog dlg = new OpenFileDialog())
			{
				dlg.Title = res.GetString("LoadMapWizard.Title");
				dlg.Filter = res.GetString("LoadMapWizard.Filter");
				dlg.Multiselect = true;
				if (dlg.ShowDialog(owner) != DialogResult.OK)
					return;
				files = dlg.FileNames;
			}
			Load(map, files);
		}

		/// <summary>
		/// Loads each file into the map; a file that fails is reported with its reason.
		/// </summary>
		public void Load(Map map, string[] files)
		{
			List<Tuple<string, string>> errors = new List<Tuple<string, string>>();
			if (PreLoadMap != null)
				PreLoadMap(this, EventArgs.Empty);
			try
			{
				foreach (string file in files)
				{
					try
					{
						MapLoader loader = MapLoader.CreateFromFile(file);
						if (loader == null)
							errors.Add(Tuple.Create(file, Resources.GetResources().GetString("LoadMapWizard.UnknownFileType")));
						else
							map.Load(loader);
					}
					catch (Exception e)
					{
						errors.Add(Tuple.Create(file, e.Message));
					}
				}
			}
			finally
			{
				if (PostLoadMap != null)
					PostLoadMap(this, EventArgs.Empty);
			}
			if (errors.Count > 0 && LoadMapWizardErrorEvent != null)
				LoadMapWizardErrorEvent(this, new LoadMapWizardErrorEventArgs(errors));
		}
	}
}
