using System;
using System.Collections;
using System.Collections.Specialized;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using System.IO;

using TeltaTro.Mapping;
using TeltaTro.Windows.Forms;
using TeltaTro.Windows.Framework;
using TeltaTro.Windows.Controls;
using TeltaTro.Windows.Dialogs;
using TeltaTro.Windows.Commands;
using TeltaTro.Windows.StyleControls;
using TeltaTro.Windows.Extensions;
using TeltaTro.Windows.Application;
using TeltaTro.Data;
using TeltaTro.Engine;
using TeltaTro.Geometry;
using TeltaTro.Styles;
using TeltaTro.MIx;
using TeltaTro.DesktopApplication;

namespace TeltaTro.Windows.Application
{
	/// <summary>
	/// Desktop Application.
	/// </summary>
	public class Application : TeltaTro.Windows.Framework.Application, IApplication
	{
		private MruService              _mruService;

		private IPreferences			_preferences		=	null;
		TableManager										_tableManager		=	null;
		Resources				_resources			=	null;

		IMIx	_iMIx		=	null;

		/// <summary>
		/// Keeps track of the tool used before the currently active tool.
		/// Used to sync the tools state in the toolbar and the menu.
		/// </summary>
		private string									_previousActiveToolId				=	null;

		/// <summary>
		/// Statistics Window, also know as 'Info'
		/// </summary>
		private StatisticsForm							_statisticsForm						=	null;

		/// <summary>
		/// Layer Control Window
		/// </summary>
		private LayerControlForm						_layerControlForm					=	null;

		/// <summary>
		/// One possible way to keep track of who is acting on which layercontrol node
		/// in which map window. Two assumptions:
		/// 1. Aliases once set are never changed
		/// 2. No more than one layercontrol node for a given map is selected at a time
		/// 
		/// Keys will be map aliases.  Values will be the selected layer control objects.
		/// </summary>
		private Hashtable _htAliasToNode = null;

		public Application(IApplicationForm applicationForm, IWindowManager windowManager, IMenuManager menuManager) :
			base (applicationForm, windowManager, menuManager)
		{
			// Created first because the TableManager property hands out this instance and is read
			// through the application.
			_tableManager = new TableManager(TeltaTro.Engine.Session.Current.Catalog);

			// Look for 'Resource' dependencies in the assembly that holds Resources.
			// This means that any image or icon resources need to be embedded directly
			// into this dll.
			_resources = new Resources(Assembly.GetAssembly(typeof(Resources)));

			// Load the Default projection file to make map work
			Session.Current.CoordSysFactory.LoadDefaultProjectionFile(); 

			// The preferences are keyed by VendorName and AppName, so overriding either in a
			// subclass reads and writes a different settings store.
			_preferences = new Preferences(VendorName, AppName);

			_mruService = new MruService();
			// The saved file list seeds the "OpenedFiles" list; AppForm_Closed writes the same key
			// back, so the name must match in both places.
			MruList list = new MruList(PreferencesReader.FileMruList);
			_mruService.CreateList("OpenedFiles", list);

			// If no statusbar has been set for the appform, create a default
			// status bar.
			if (applicationForm != null && applicationForm.StatusBar == null)
			{
				applicationForm.StatusBar = new StatusBar(this, PreferencesReader.ShowStatusBar);
			}

			// Set before the form is positioned so the MDI layout comes from preferences rather
			// than the window manager default.
			WindowManager.TabbedMdi = PreferencesReader.TabbedMDI;

			if (ApplicationForm != null)
			{
				// Manual start position is required, otherwise Windows Forms ignores the saved
				// Location set below.
				ApplicationForm.StartPosition			=	FormStartPosition.Manual;
				ApplicationForm.Width					=	PreferencesReader.FormWidth;
				ApplicationForm.Height					=	PreferencesReader.FormHeight;
				ApplicationForm.Location				=	new System.Drawing.Point(PreferencesReader.FormLocationX, PreferencesReader.FormLocationY);
				ApplicationForm.Load					+=	new EventHandler(AppForm_Load);
				ApplicationForm.Closed					+=	new EventHandler(AppForm_Closed);
				if (ApplicationForm.StatusBar != null)
				{
					ApplicationForm.StatusBar.Visible	=	PreferencesReader.ShowStatusBar;
				}
			}

			// Each switch of active document refreshes the layer panel and the checked tool.
			WindowManager.ActiveDocumentViewChanged		+=	new EventHandler(WindowManager_ActiveDocumentViewChanged);

			// Created after the event subscription, so the map alias table exists before any
			// document can close.
			_htAliasToNode								=	new Hashtable();

			WindowManager.DocumentFormClosed			+=	new EventHandler(WindowManager_DocumentFormClosed);
		}

		/// <summary>
		/// With no form, window manager or menu manager, the form-related setup in the main
		/// constructor is skipped.
		/// </summary>
		public Application() : this(null, null, null)
		{
		}

		/// <summary>
		/// The given main form, with the default window and menu managers.
		/// </summary>
		public Application(IApplicationForm applicationForm) : this(applicationForm, null, null)
		{
		}

		public override void Dispose()
		{
			base.Dispose();
		}

		public static new IApplication GetApplication()
		{
			return (IApplication)TeltaTro.Windows.Framework.Application.GetApplication();
		}

		#region Resources

		public TableManager TableManager
		{
			get { return _tableManager; }
		}

		public Resources Resources
		{
			get { return _resources; }
		}
		#endregion

		#region Version Information
		public virtual string VendorName
		{
			get { return "TeltaTro"; }
		}

		public virtual string AppName
		{
			get { return "DesktopApplication"; }
		}

		public virtual string MajorVersion
		{
			get { return AssemblyVersionInfo.MajorVersion; }
		}

		public virtual string MinorVersion
		{
			get { return AssemblyVersionInfo.MinorVersion; }
		}

		public virtual string BuildNumber
		{
			get { return AssemblyVersionInfo.BuildNumber; }
		}

		public virtual string Revision
		{
			get { return AssemblyVersionInfo.Revision; }
		}

		public string AppVersion
		{
			get { return string.Format("{0}.{1}.{2}.{3}", MajorVersion, MinorVersion, BuildNumber, Revision); }
		}

		public string SimpleAppVersion
		{
			// Plain concatenation with no separator: major "0" and minor "3" give "030".
			get { return MajorVersion + MinorVersion + "0"; }
		}
		#endregion

		#region IMapBasic stuff

		public TeltaTro.MIx.IMIx MapBasicInterface
		{
			get
			{
				// Loaded on first use only; if the load finds no matching type, _iMIx stays null
				// and the load is tried again on the next read.
				if (_iMIx == null)
					InitIMIx();
				return _iMIx;
			}
		}
		#endregion

		#region Preferences

		internal IPreferences Preferences
		{
			get { return _preferences; }
		}

		public IPreferencesReader PreferencesReader
		{
			get { return _preferences; }
		}

		public IPreferencesWriter PreferencesWriter
		{
			get { return _preferences; }
		}

		public void SetCustomPreference(string ownerName, string name, object val)
		{
			_preferences.SetCustomPreference(ownerName, name, val);
		}

		public object GetCustomPreference(string ownerName, string name)
		{
			return _preferences.GetCustomPreference(ownerName, name);
		}

		public bool HasCustomPreference(string ownerName, string name)
		{
			return _preferences.HasCustomPreference(ownerName, name);
		}
		#endregion

		#region Application Services

		public StatisticsForm StatisticsForm
		{
			get
			{
				// Created on first use and registered once, so every caller shares one floating
				// window.
				if (_statisticsForm == null)
				{
					_statisticsForm = new StatisticsForm();
					WindowManager.RegisterFloatingForm(_statisticsForm);
				}
				return _statisticsForm;
			}
		}


		/// <summary>
		/// Retrieve the Layer Control form.
		/// </summary>
		public LayerControlForm LayerControlForm
		{
			get
			{
				if (_layerControlForm == null)
				{
					// Created lazily; the first read from SyncLayerControlForm creates it even
					// when the panel was never opened.
					_layerControlForm = new LayerControlForm();
					WindowManager.RegisterFloatingForm(_layerControlForm);
					_layerControlForm.DockProperties.Text = "Layer Control";

					///////////////////////////
					// BEGIN HACK FOR P1
					// If any code can Set the Visible property directly on the LayerControlForm,
					// this hack won't work
					///////////////////////////
					_layerControlForm.VisibleChanged += new EventHandler(_layerControlForm_VisibleChanged);
					///////////////////////////
					// END HACK FOR P1
					///////////////////////////
				}
				return _layerControlForm;
			}
		}
		#endregion

		#region Mru
		/// <summary>
		/// Gets the MRU Service object
		/// </summary>
		public MruService MruService
		{
			get
			{
				return _mruService;
			}
		}
		#endregion

		void InitIMIx()
		{
			// The scripting assembly is looked for beside the engine assembly, not beside this
			// application.
			string filename = Path.Combine(Path.GetDirectoryName(Assembly.GetAssembly(typeof(TeltaTro.Engine.Session)).Location), "TeltaTro.MIx.dll");	
			if (File.Exists(filename))
			{
				try
				{
					Assembly asm = Assembly.LoadFrom(filename);
					Type[] types = asm.GetTypes();

					// The first type implementing IMIx wins, and it must have a constructor that
					// takes the application.
					foreach (Type t in types)
					{
						foreach (Type theType in t.GetInterfaces())
						{
							if (theType == typeof(IMIx))
							{
								_iMIx = Activator.CreateInstance(t, new object[] {this}) as IMIx;
								return;
							}
						}
					}
				}
				catch (Exception ex)
				{
					// Load, type-scan and construction failures are all wrapped with the file
					// name, keeping the original as the inner exception.
					throw new ApplicationException(string.Format(@"Cannot access the contents of {0}.", filename), ex);
				}
			}
			else
			{
				throw new ApplicationException(string.Format(@"Cannot find the MIx Assembly at {0}.", filename));
			}
		}

		#region EventHandlers

		private void WindowManager_ActiveDocumentViewChanged( object sender, System.EventArgs e )
		{
			// Layer panel first, then tool state; the two steps do not depend on each other.
			SyncLayerControlForm();
			SyncActiveTool();
		}

		/// <summary>
		/// Perform clean up, when documents are closed.  Currently this is simply
		/// removing the map's alias from the alias-to-node hashtable.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void WindowManager_DocumentFormClosed( object sender, System.EventArgs e )
		{
			IMapDocumentView view = sender as IMapDocumentView;
			// Each link is checked because a closing view may have no map or alias yet.
			if (view != null && view.MapControl != null && view.MapControl.Map != null && view.MapControl.Map.Alias != null)
				_htAliasToNode.Remove(view.MapControl.Map.Alias);
		}

		/// <summary>
		/// Handles the Form Load event
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="eventArgs"></param>
		private void AppForm_Load(object sender, EventArgs eventArgs)
		{
			// Applied on Load, after size and location, so restoring from maximized returns to the
			// saved normal bounds.
			ApplicationForm.WindowState = PreferencesReader.Maximized ? FormWindowState.Maximized : FormWindowState.Normal;
		}

		void AppForm_Closed(object sender, EventArgs e)
		{
			// Save the window position so we can reopen to the same place
			if (_preferences != null)
			{
				Form theForm = sender as Form;
				if(theForm != null)
				{
					// Save the states so the next user experience brings you back to the same place
					if (theForm.WindowState != FormWindowState.Minimized)
					{
						// When maximized only the flag is stored, keeping the last normal size and
						// position.
						if (theForm.WindowState == FormWindowState.Maximized)
						{
							PreferencesWriter.Maximized		=	true;
						}
						else
						{
							PreferencesWriter.Maximized		=	false;
							PreferencesWriter.FormWidth		=	theForm.Width;
							PreferencesWriter.FormHeight	=	theForm.Height;
							PreferencesWriter.FormLocationX	=	theForm.Location.X;
							PreferencesWriter.FormLocationY	=	theForm.Location.Y;
						}				
					}
				}
				if (ApplicationForm.StatusBar != null)
				{
					PreferencesWriter.ShowStatusBar			=	ApplicationForm.StatusBar.Visible;
				}

				MruList list = MruService["OpenedFiles"];
				if (list != null)
				{
					// The MRU list is copied into a StringCollection because that is the type the
					// preferences writer takes.
					StringCollection sc = new StringCollection();
					foreach (string str in list)
					{
						sc.Add(str);
					}	
					PreferencesWriter.FileMruList		=	sc;
				}

				// Everything above only stages values; nothing is persisted until this call.
				_preferences.Save();

			}
		}


		///////////////////////////
		// BEGIN HACK FOR P1
		// If any code can Set the Visible property directly on the LayerControlForm,
		// this hack won't work
		///////////////////////////
		private void _layerControlForm_VisibleChanged(object sender, EventArgs e)
		{
			// When the panel becomes visible it is pointed at the active map, because
			// SyncLayerControlForm skips hidden panels.
			if (LayerControlForm.Visible && WindowManager.ActiveDocumentView != null)
			{
				IMapDocumentView view = WindowManager.ActiveDocumentView as IMapDocumentView;
				if (view != null && !Object.ReferenceEquals(LayerControlForm.LayerControl.Map, view.MapControl.Map))
				{
					LayerControlForm.LayerControl.Map = view.MapControl.Map;
				}
			}
		}

		private void SyncLayerControlForm()
		{
			// Even before we check anything we should be storing what the last Layer Control
			// TreeView state is
			if (LayerControlForm.LayerControl.Map != null)
				_htAliasToNode[LayerControlForm.LayerControl.Map.Alias] =	LayerControlForm.LayerControl.SelectedObject;

			if (WindowManager.ActiveDocumentView == null)
			{
				LayerControlForm.LayerControl.Map = null;
				return;
			}

			IMapDocumentView view = WindowManager.ActiveDocumentView as IMapDocumentView;
			// So... currently we don't synch post-and-hide overlapping
			if (view != null)
			{
				// A hidden or auto-hidden panel is left alone; the VisibleChanged handler catches
				// it up when it is shown.
				if (LayerControlForm.DockProperties.Visible && !(LayerControlForm.DockProperties.AutoHidden))
				{
					LayerControlForm.LayerControl.Map = view.MapControl.Map;

					object selNode = _htAliasToNode[view.MapControl.Map.Alias];

					// Set the selection
					if (selNode != null)
						LayerControlForm.LayerControl.SelectedObject = selNode;
				}
			}
			else
				LayerControlForm.LayerControl.Map = null;
		}

		private void SyncActiveTool()
		{
			// The group of the previous tool is cleared, so no tool stays checked when the new
			// view has none.
			if (_previousActiveToolId != null)
			{
				TeltaTro.Windows.Framework.MenuItem toolItem = MenuManager.GetToolItem(_previousActiveToolId);
				if (toolItem != null)
				{
					MenuManager.UnCheckItemsByGroup(toolItem.GroupNumber);
				}
			}
			_previousActiveToolId = null;

			if (WindowManager.ActiveDocumentView != null)
			{
				string toolId = null;
				// Only feature viewer views have tools; any other view leaves every tool
				// unchecked.
				IFeatureViewerDocumentView featureView = WindowManager.ActiveDocumentView as IFeatureViewerDocumentView;
				if (featureView != null)
				{
					toolId = featureView.Tools.LeftButtonTool;

					TeltaTro.Windows.Framework.MenuItem toolItem = MenuManager.GetToolItem(toolId);
					if (toolItem != null)
					{
						MenuManager.SelectItem(toolItem);
					}
					_previousActiveToolId = toolId;
				}
			}
		}
		#endregion
	}
}
