using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;

using TeltaTro.Browser;
using TeltaTro.Browser.Windows.Application;
using TeltaTro.Data;
using TeltaTro.Engine;
using TeltaTro.L10N;
using TeltaTro.Mapping;
using TeltaTro.Persistence;
using TeltaTro.Windows.Application;
using TeltaTro.Windows.Forms;
using TeltaTro.Windows.Framework;
using TeltaTro.Windows.Dialogs;

namespace TeltaTro.Windows.Commands
{
	/// <summary>
	/// FileOpenCommand command for the application. This command displays
	/// the OpenFile Dialog, and based on the user selection, opens either
	/// a Map or a Browser window.
	/// </summary>
	public sealed class FileOpenCommand : CommandBase
	{
		/// <summary>
		/// Instance of the FileOpenCommand managed by the FileOpenCommand
		/// command
		/// </summary>
		private static FileOpenCommand _instance = null;

		/// <summary>
		/// A property to return the singleton instance of the FileOpenCommand
		/// command
		/// </summary>
		public static FileOpenCommand Instance
		{
			get
			{
				// The instance is created on first read and reused afterwards. The open dialog it
				// holds is therefore created only once.
				if (_instance == null)
				{
					_instance = new FileOpenCommand();
				}
				return _instance;
			}
		}

		OpenFileDlgExt _openFileDlg = null;
    	
		/// <summary>
		/// Private constructor for the singleton instance.
		/// </summary>
		private FileOpenCommand()
			:base(true, UndoStatus.Undoable)
		{
		}

		/// <summary>
		/// See base class
		/// </summary>

		public override void Execute()
		{
			IApplicationForm applicationForm = WindowsApplication.ApplicationForm;
			OpenFileDlgExt openDlg = this.OpenFileDlg;
			
			// Everything below runs only when the dialog is confirmed. Cancelling it opens nothing
			// and leaves the cursor untouched.
			if (openDlg.ShowDialog(applicationForm) == DialogResult.OK)
			{
				//Close any existing dialog - awkward 
				applicationForm.Invalidate();
				applicationForm.Update();

				// The finally block restores the cursor even when the open throws, for example
				// OperationCancelException from the batch loop.
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
				
				try
				{
					//  Convert openDlg.OpenOption to a PreferredView.
					PreferredView preferredView = PreferredView.Automatic;
					string option = openDlg.OpenOption;
					if (option.Length > 0)
					{
						for (int i = 0; i < openDlg.OpenOptions.Count; i++)
						{
							if (option == openDlg.OpenOptions[i])
							{
								// The option's position in OpenOptions is cast straight to
								// PreferredView, so that list must keep the same order as the enum
								// values. An option that is not in the list leaves the default in
								// place.
								preferredView = (PreferredView)i;
								break;
							}
						}
					}
					// Default is turned into replace here, and OpenFile does the same. Neither
					// caller ever hands Automatic to the open routines.
					preferredView = (preferredView == PreferredView.Automatic ? PreferredView.CurrentMapper : preferredView);

					// _openFileDlg is the same object as openDlg, because reading OpenFileDlg
					// above created it.
					if(_openFileDlg.DbmsSelected == true)
					{
                        OpenDbmsTable(openDlg.DbmsConnectionName,
							openDlg.DbmsOwnerName, openDlg.DbmsTableName, preferredView);
					}
					else
					{
						OpenTablesAndWorkspaces(openDlg.FileNames, openDlg.Directory, openDlg.FilterIndex, preferredView, true);
					}
				} // try
				finally
				{
					// hourglass off
					System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
				}
			} // if (openFileDlg.ShowDialog(ApplicationForm) == DialogResult.OK)
		} // Execute()
        

        /// <summary>
        /// Provides programmatic access to the Open file menu.
        /// </summary>
        /// <param name="fullpathName">The file to open</param>
        /// <param name="pv">The preferred view, table, map or wor.</param>
        public void OpenFile(string fullpathName, PreferredView pv, bool addToMru)
        {
            if (fullpathName == null)
            {
                throw new ArgumentNullException();
            }
            if (!File.Exists(fullpathName))
            {
                throw new ArgumentException();
            }
            string dir = Path.GetDirectoryName(fullpathName);
            string file = Path.GetFileName(fullpathName);
            // Path.GetDirectoryName returns null for a root path such as C:\, which leaves no
            // directory to combine with.
            if (dir == null || file == null)
            {
                throw new ArgumentException();
            }
            string[] fileNames = new string[1] { file };
            pv = pv == PreferredView.Automatic ? PreferredView.CurrentMapper : pv;
            // Filter index 1 is passed so that programmatic opens always get the extension-free
            // workspace fallback in OpenTablesAndWorkspaces.
            OpenTablesAndWorkspaces(fileNames, dir, 1, pv, addToMru);
        }

        /// <summary>
        /// Opens files supplied
        /// </summary>
        /// <param name="FileNames">A list of the files to be opened</param>
        /// <param name="Directory">The directory from with the files will be opened</param>
        /// <param name="FilterIndex">The index into the list of filter available.</param>
        private void OpenTablesAndWorkspaces(string[] FileNames, string Directory, int FilterIndex,
            PreferredView pv, bool addToMru)
        {
            /*Need to count the number of Mappable and Browseable tables in the selection so that they can be
            * appened into Windows just as they are in versions of MapX.
            */
            ArrayList mapTableList = new ArrayList();
            ArrayList browserTableList = new ArrayList();

            /* Need to track the number of workspaces so that they can be sent to say that they've been
            * updated in the MRU (Most recently used)
            */
            ArrayList openedFiles = new ArrayList();

            // Set once for the whole batch. After the user chooses to ignore errors, later
            // failures are skipped silently.
            bool alwaysIgnoreErrors = false;

            // Do the open for all the selected workspaces and tables
            for (int i = 0; i < FileNames.Length; i++)
            {
                // Need to construct the fully-qualified path name
                // Each file (e.g. table) that is opened is opened in
                // this directory.
                string fullpathName = Path.Combine(Directory, FileNames[i]);

                try
                {
                    // Loaders are tried in a fixed order: table, .mws, .wor, .gst and .mlt by
                    // extension, then the extension-free fallbacks. An earlier match stops later
                    // attempts, so reordering changes how ambiguous files are opened.
                    bool opened = TryOpenAsTable(fullpathName, mapTableList, browserTableList);
                    if (!opened)
                    {
                        opened = TryOpenAsWorkspace(fullpathName, false);
                    }

                    // Is the wor a real wor file?
                    if (!opened)
                    {
                        opened = TryOpenAsWorFile(fullpathName, false);
                    }

                    if (!opened)
                    {
                        opened = TryOpenAsGeoset(fullpathName, false);
                    }

                    if (!opened)
                    {
                        opened = TryOpenAsLayoutTemplate(fullpathName, false);
                    }

                    // add umbrella here in case there is a problem and all file types fail to open
                    if (!opened)
                    {
                        // The workspace fallback ignoring the extension applies only for filter
                        // index 1 or 4.
                        if (FilterIndex == 4 || FilterIndex == 1)
                        {
                            opened = TryOpenAsWorkspace(fullpathName, true);
                        }
                    } // if (opened == false)

                    // If the all the other checks fail, try as geoset, ignoring extension
                    if (!opened)
                    {
                        // This is the last resort. Any file still unopened is loaded as a geoset,
                        // and a load failure throws into the catch below rather than returning
                        // false.
                        opened = TryOpenAsGeoset(fullpathName, true);
                    }

                    // Only files whose loader returned true without throwing reach the
                    // recent-files list, and that includes .tab tables.
                    if (addToMru)
                    {
                        if (opened)
                        {
                            openedFiles.Add(fullpathName);
                        }
                    }
                } // try
                catch(Exception e)
                {
                    if (!alwaysIgnoreErrors)
                    {
                        // The Yes/No/Cancel prompt appears only while more files follow. The last
                        // file gets an informational message with no choice.
                        if (i < FileNames.Length - 1)
                        {
                            DialogResult result = MessageBox.Show(
                                string.Format(CommandUtilities.Resources.GetString("FileOpenCommand.UnableToOpen_Ask"),
                                FileNames[i]) + "\n\n" + e.Message,
                                MessageBoxButtons.YesNoCancel);
                            // Yes suppresses the prompt for all remaining failures, and No just
                            // moves on to the next file.
                            if (result == DialogResult.Yes)    // "No to All"
                            {
                                alwaysIgnoreErrors = true;
                            }
                            else if (result == DialogResult.Cancel)
                            {
                                // Cancelling leaves the loop by exception. openPreferredView and
                                // AddToMruList are skipped, so tables already opened in this batch
                                // get no window and nothing is added to the recent-files list.
                                throw new OperationCancelException();
                            }
                        }
                        else // last or only name in string
                        {
                            MessageBox.Show(
                                string.Format(CommandUtilities.Resources.GetString("FileOpenCommand.UnableToOpen_Tell"),
                                FileNames[i]) + "\n\n" + e.Message);
                        }
                    }
                } // catch(…)
            } // for (…)

            // This runs after the loop so that every mappable table in the batch can share one map
            // window.
            openPreferredView(pv, mapTableList, browserTableList);

            if (addToMru)
            {
                // Add the opened wor files to the MRU
                AddToMruList(openedFiles);
            }
        } // OpenTablesAndWorkspaces(…)


        private bool TryOpenAsTable(string filename, ArrayList mapTableList, ArrayList browserTableList)
        {
            // The extension test is case-insensitive because of ToLower.
            if (filename.ToLower().EndsWith(".tab"))
            {
                UITable uiTable = TableManager.OpenTable(filename);
                if (uiTable != null)
                {
                    // A table that is neither mappable nor browsable returns false and falls
                    // through to the other loaders, including the geoset last resort.
                    if (uiTable.Mappable) // table can be opened in a mapwindow
                    {
                        mapTableList.Add(uiTable);
                        return true;
                    }
                    else if (uiTable.Browsable) // only return true if table can be opened in a browserwindow
                    {
                        browserTableList.Add(uiTable);
                        return true;
                    }
                }
            }
            return false;
        }

        private bool TryOpenAsWorFile(string filename, bool bIgnoreExtension)
        {
            if (bIgnoreExtension || filename.ToLower().EndsWith(".wor"))
            {
                Application.Application app = Application.Application.GetApplication() as Application.Application;
                if (app != null)
                {
                    //success, try to run the .wor file
                    try
                    {
                        app.MapBasicInterface.RunWorkspace(filename);
                    }
                    catch (Exception e)
                    {
                        MessageBox.Show(
                            string.Format(CommandUtilities.Resources.GetString("FileOpenCommand.ErrorLoadingWorkspace"), 
                            filename + System.Environment.NewLine + System.Environment.NewLine + e.Message)); 
                    }
                    // This returns true even when RunWorkspace failed, because the error was
                    // already reported here. The file then counts as opened and is added to the
                    // recent-files list.
                    return true;
                }
            }
            return false;
        }

        private bool TryOpenAsWorkspace(string filename, bool bIgnoreExtension)
        {
            if (bIgnoreExtension || filename.ToLower().EndsWith(".mws"))
            {
                // try to open as a mws file
                TeltaTro.Persistence.ApplicationWorkSpaceLoader loader = new TeltaTro.Persistence.ApplicationWorkSpaceLoader(filename);
                // Load exceptions are not caught here. They reach the per-file handler in
                // OpenTablesAndWorkspaces.
                loader.Load();
                loader.ShowAllForms(this.WindowManager);
                return true;
            }
            return false;
        }

        private bool TryOpenAsGeoset(string filename, bool bIgnoreExtension)
        {
            if (bIgnoreExtension || filename.ToLower().EndsWith(".gst"))
            {
                // The empty map gets a fixed 300 x 300 size before the geoset is loaded and any
                // form exists.
                Map map = TeltaTro.Engine.Session.Current.MapFactory.CreateEmptyMap(
                    new System.Drawing.Size(300, 300));

                MapLoader loader = new MapGeosetLoader(filename);
                loader.Load(map);
                MapForm mapForm = new MapForm(map);
                WindowManager.RegisterDocumentForm(mapForm);
                mapForm.Show();
                return true;
            }
            return false;
        }
        private bool TryOpenAsLayoutTemplate(string filename, bool bIgnoreExtension)
        {
            if (bIgnoreExtension || filename.ToLower().EndsWith(".mlt"))
            {
                TeltaTro.Persistence.LayoutTemplateLoader loader = 
                    new TeltaTro.Persistence.LayoutTemplateLoader(filename);

                TeltaTro.Layout.Windows.Application.LayoutForm layoutForm = loader.LoadLayout();
                WindowManager.RegisterDocumentForm(layoutForm);
                layoutForm.Show();
                return (layoutForm != null);
            }
            return false;
        }
    

        /// <summary>
        /// Open the selected Dbms table
        /// </summary>
        /// <param name="DbmsConnectionName">Dbms connection to open</param>
        /// <param name="DbmsOwnerName">Dbms owner of the table, optional</param>
        /// <param name="DbmsTableName">The name of the table in the Dbms</param>
        private void OpenDbmsTable(
            string DbmsConnectionName,
            string DbmsOwnerName,
            string DbmsTableName,
            PreferredView pv)
        {
            try
            {
                /*Need to count the number of Mappable and Browseable tables in the selection so that they can be
                 * appened into Windows just as they are in versions of MapX.
                 */
                ArrayList mapTableList = new ArrayList();
                ArrayList browserTableList = new ArrayList();

                // DBMS tables never touch the recent-files list. Every failure shows a single
                // message naming only the table.
                Table localTable = OpenDbmsTable(DbmsConnectionName, DbmsOwnerName, DbmsTableName);
                UITable tableToOpen = new UITable(localTable);

                if (tableToOpen != null)
                {
                    // As with files, a mappable table goes to the map list and a browsable-only
                    // table to the browser list, never to both.
                    if (tableToOpen.Mappable)
                    {
                        mapTableList.Add(tableToOpen);
                    }
                    else if (tableToOpen.Browsable)
                    {
                        browserTableList.Add(tableToOpen);
                    }
                    openPreferredView(pv, mapTableList, browserTableList);
                }
            }//try
            catch (Exception)
            {
                MessageBox.Show(string.Format(
                    CommandUtilities.Resources.GetString("FileOpenCommand.UnableToOpen_Tell"),
                    DbmsTableName));
            }
        }

        private void openPreferredView(PreferredView pv, ArrayList mapTableList, ArrayList browserTableList)
        {
            // A PreferredView value with no case here opens no windows at all.
            switch (pv)
            {
                case PreferredView.Automatic:
                    //  New maps and browsers consume system resources, the system resources consumed must be kept to a
                    //  minimum - so open maps and browsers only once when operating in default mode.
                    MakeMapFromTables(mapTableList);
                    MakeBrowserFromTables(browserTableList);
                    break;
                case PreferredView.Browser:
                    // In browser mode the mappable tables also get browse windows, one window per
                    // table.
                    MakeBrowserFromTables(browserTableList);
                    //  Browser behaviour: Open record info for primary tables in their own browse windows.
                    MakeBrowserFromTables(mapTableList);
                    break;
                case PreferredView.CurrentMapper:
                    //  Pull a document and replace the table(s) in it - otherwise treat as NewMapper.
                    Map map = null;
                    // Replace targets the active document view if it is a map view. Otherwise it
                    // uses the active MapForm.
                    IDocumentView documentView = WindowManager.ActiveDocumentView;
                    MapForm mapForm = null;
                    if (documentView != null)
                    {
                        IMapDocumentView imdv = documentView as IMapDocumentView;
                        if (imdv != null)
                        {
                            map = imdv.MapControl.Map;
                        }
                    }
                    if (map == null)
                    {
                        //  Somehow the active window was not a map window.
                        IDocumentForm form = WindowManager.GetActiveDocumentForm(typeof(MapForm));
                        mapForm = form as MapForm;
                        if (mapForm != null)
                        {
                            map = mapForm.MapControl.Map;
                        }
                    }
                    //  If there is not a candidate for replacement - display as a new window.
                    if ((map != null) && (mapTableList.Count > 0))
                    {
                        //  Add to the first map - each of the subsequent map opens will then have the initial table
                        //  already available in the document,
                        foreach (UITable uiTable in (UITable[])mapTableList.ToArray(mapTableList[0].GetType()))
                        {
                            //  Add throws exceptions if the table is not mappable
                            FeatureLayer fl = new FeatureLayer(uiTable.Table);
                            map.Layers.Add(fl);
                        }
                    }
                    else
                    {
                        MakeMapFromTables(mapTableList);
                    }
                    // Browsable-only tables still open in new browser windows in replace mode.
                    MakeBrowserFromTables(browserTableList);
                    break;
                case PreferredView.NewMapper:
                    MakeMapFromTables(mapTableList);
                    MakeBrowserFromTables(browserTableList);
                    break;
            }
        }

        /// <summary>
        /// Add the files opened to the MRU list
        /// </summary>
        /// <param name="openedFiles">A collection of opened files</param>
        private void AddToMruList(ArrayList openedFiles)
        {
            // This may receive an empty list when nothing opened.
            MruList mruList = CommandUtilities.MruService["OpenedFiles"];
            mruList.AddRange(openedFiles);
        }

        /// <summary>
        /// Instance of the file open dialog. Delay creation until required - otherwise application can spend considerable time
        /// in directory searching when open dialog is not used.
        /// </summary>
        public OpenFileDlgExt OpenFileDlg
        {
            get
            {
                // The dialog is built on first use and then kept for every later Execute.
                if (_openFileDlg == null)
                {
                    InitOpenFileDlg();
                }
                return _openFileDlg;
            }
        }

        /// <summary>
        /// Make a map from the list of mappable tables
        /// </summary>
        /// <param name="mapTableList">A list of tables</param>
        private void MakeMapFromTables(ArrayList mapTableList)
        {
            if (mapTableList.Count > 0)
            {
                UITable[] mapTableArray = (UITable[])(mapTableList.ToArray(mapTableList[0].GetType()));
                // All mappable tables go into a single map window, which takes its resize method
                // from the application preferences.
                MapForm mapForm = new MapForm(mapTableArray);
                mapForm.MapControl.Map.ResizeMethod =
                    Application.Application.GetApplication().PreferencesReader.MapResizeMethod;
                WindowManager.RegisterDocumentForm(mapForm);
                mapForm.Show();
            }
        }

        /// <summary>
        /// Make a browser for each of the tables in the list
        /// </summary>
        /// <param name="browserTableList">A list of tables</param>
        private void MakeBrowserFromTables(ArrayList browserTableList)
        {
            if (browserTableList.Count > 0)
            {
                UITable[] browserTableArray = (UITable[])(browserTableList.ToArray(browserTableList[0].GetType()));
                foreach (UITable uiTable in browserTableArray)
                {
                    // Each table gets its own browser window. In browser mode several tables mean
                    // several windows.
                    BrowserForm browserForm = new BrowserForm(BrowserDataFactory.Create(uiTable.Table));
                    WindowManager.RegisterDocumentForm(browserForm);
                    browserForm.Show();
                }
            }
        }

        /// <summary>
        /// Open the Dbms Table based on info supplied
        /// </summary>
        private Table OpenDbmsTable(
            string DbmsConnectionName,
            string DbmsOwnerName,
            string DbmsTableName)
        {
            DbmsConnection conn = FindConnection(DbmsConnectionName);
            if (conn != null)
            {
                string name = DbmsTableName;
                // The connection builds the qualified name. If it returns null, this falls back to
                // owner.table.
                string resolvedTableDesc = conn.BuildFullTableName(DbmsOwnerName, DbmsTableName);
                if (resolvedTableDesc == null)
                {
                    resolvedTableDesc = DbmsOwnerName + "." + name;
                }
                // The query selects every row and column of the resolved table.
                TableInfoServer tableinfo = new TableInfoServer(name, conn, "select * from " + resolvedTableDesc);
                return Session.Current.Catalog.OpenTable(tableinfo);
            }
            // Null means no catalog connection has a matching DSName.
            return null;
        }

        /// <summary>
        /// Find the connection given a name
        /// </summary>
        /// <param name="connection">A Dbms connection</param>
        private static DbmsConnection FindConnection(string connection)
        {
            DbmsConnectionEnumerator it = TeltaTro.Engine.Session.Current.Catalog.DbmsConnections.GetEnumerator();
            while (it.MoveNext())
            {
                DbmsConnection conn = it.Current;
                // The match is exact and case-sensitive, and the first matching connection wins.
                if (conn.DSName == connection)
                {
                    return conn;
                }
            }
            return null;
        }

        /// <summary>
        /// Prepare dialog for Dbms usage
        /// </summary>
        private void InitOpenFileDlg()
        {
            _openFileDlg = new OpenFileDlgExt();
            // MultiSelect allows a batch, which OpenTablesAndWorkspaces processes file by file.
            // CheckFileExists limits the dialog to existing files.
            _openFileDlg.MultiSelect = true;
            _openFileDlg.CheckFileExists = true;
        }
	}
}
