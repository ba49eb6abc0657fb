/*
 * Add-in entry point that puts a command search box in the host's title bar and keeps its search
 * data current. Initialize resolves the UI language and directories, subscribes to key and
 * program-change events, and adds two context-menu toggles, the search control and a hidden
 * shortcut button. It creates the help invoker last. Program changes queue a search-data rebuild,
 * and optionally a one-time marketplace load, on the highlight popup's dispatcher at background
 * priority. Chosen results are logged and executed, and Unload unsubscribes, saves settings and
 * removes the title-bar controls.
 */
using AutoCompleteTextBox;
using TeltaTro.Types;
using Teltatro.MiPro.Help;
using QuickSearchAddin.Properties;
using System;
using System.AddIn.Pipeline;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;

namespace QuickSearchAddin
{
	public class QuickSearchAddin : TeltaTroProAddInBase
	{
		/// <summary>
		/// Language folder used for localized help, such as "de", or "zh-CN" for that culture.
		/// </summary>
		public static string IsoLangcode = "en";
		/// <summary>
		/// Both flags start from saved settings and are flipped by the context-menu toggles.
		/// </summary>
		private bool _bEnableHighLight = Settings.Default.Enable_Command_Highlight;
		private bool _searchMarketplace = Settings.Default.Search_Marketplace;
		private ITeltaTroControl _customSearchBarControl;

		private static readonly string _versionString = typeof(QuickSearchAddin).Assembly.GetName().Version.ToString();

		/// <summary>
		/// Set in Initialize with a trailing backslash.
		/// </summary>
		internal static string AddInDirectory;

		public const string SearchDataFile = @"keyword_{0}.csv";

		public static string GetVersion()
		{
			return _versionString;
		}

		public const int HelpContextId = 101105;

		public static string ModuleDirectory;

		private HighLight _highLightPopup;


		private IContextMenuMenuItem _enableHighlightMenuItem;
		private IContextMenuMenuItem _searchMarketplaceMenuItem;
		private IRibbonButtonControl _dummyBtn;
		private SearchBarControl _cmdSearch;
		private HelpViewerInvoker _helpViewerInvoker;
		/// <summary>
		/// True while a search-data refresh is queued, so further program changes do not queue
		/// another one.
		/// </summary>
		private bool _pendingRefresh;
		/// <summary>
		/// Set once the marketplace load has run, whether or not it succeeded, so the load is
		/// attempted only once.
		/// </summary>
		private bool _marketPlaceDataFetched;

		/// <summary>
		/// Initialize our add-in
		/// </summary>
		/// <param name="teltaTroApplication"></param>
		/// <param name="mbxname"></param>
		public override void Initialize(ITeltaTroPro teltaTroApplication, string mbxname)
		{
			base.Initialize(teltaTroApplication, mbxname);
			// Two-letter code, except for zh-CN, which keeps the full name.
			IsoLangcode = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
			if (CultureInfo.CurrentUICulture.Name == "zh-CN")
				IsoLangcode = CultureInfo.CurrentUICulture.Name; //Keep the "-" function

			// Created before the events are subscribed, because refreshes are queued on its
			// dispatcher.
			_highLightPopup = new HighLight();

			// the directory where the add-in is located
			AddInDirectory = Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().CodeBase).LocalPath);
			AddInDirectory += @"\";

			// The base directory
			var process = System.Diagnostics.Process.GetCurrentProcess();

			// Directory of the host executable, used as the base for help files.
			ModuleDirectory = Path.GetDirectoryName(process.MainModule.FileName);

			//Listen to the key stroke of the tittle bar search box
			TeltaTroEvents.KeyPressed += Events_KeyPressed;
			TeltaTroEvents.ProgramsChanged += Events_ProgramsChanged;


			// test if our custom menu item is on the context menu
			_enableHighlightMenuItem = ThisApplication.Menu.Controls.Add("EnableHighlight", Properties.Resources.EnableHighlightMenuItem_Enabled_Text, ControlType.ContextMenuItem) as IContextMenuMenuItem;
			if (_enableHighlightMenuItem != null)
			{
				_enableHighlightMenuItem.IsChecked = _bEnableHighLight;
				_enableHighlightMenuItem.Command =
					CommandAdapters.ViewToContractAdapter(new DelegateCommand(OnHighLightEnabledClicked));
			}

			// test if our custom menu item is on the context menu
			_searchMarketplaceMenuItem = ThisApplication.Menu.Controls.Add("SearchMarketplace", Properties.Resources.SearchMarketplaceMenuItem_Text, ControlType.ContextMenuItem) as IContextMenuMenuItem;
			if (_searchMarketplaceMenuItem != null)
			{
				_searchMarketplaceMenuItem.IsChecked = _searchMarketplace;
				_searchMarketplaceMenuItem.Command =
					CommandAdapters.ViewToContractAdapter(new DelegateCommand(OnSearchMarketplaceClicked));
			}

			//add the search bar to the title bar controls
			_customSearchBarControl = teltaTroApplication.TitleBar.Controls.Insert(0, "CommandSearch", null, ControlType.CustomControl);
			if (_customSearchBarControl != null)
			{
				_customSearchBarControl.RightMargin = 2;
				_customSearchBarControl.Height = 20; //to fit better the CommandSearch Box
				// NaN lets WPF size the width to the content.
				_customSearchBarControl.Width = double.NaN;
				//Create an instance of the user control 
				_cmdSearch =
					new SearchBarControl
					{
						CommitCommand = new DelegateCommand(CmdSearch_CommandExecute, CmdSearch_CommandCanExecute),
						OpenToolHelpCommand =  new DelegateCommand( o =>
						{
							TeltaTroApplication?.OpenHelp(HelpContextId);    
						}),
						GetHelpCommand = new DelegateCommand(o =>
						{
							var helpTag = o?.ToString();
							if(!string.IsNullOrWhiteSpace(helpTag))
							{
								// Localized help is looked for in
								// ModuleDirectory\<lang>\TeltaTroPro.qhc. If it is missing, the
								// file in ModuleDirectory itself is used. The invoker is assigned
								// at the end of Initialize, and the null check covers calls made
								// before then.
								String content = ModuleDirectory + @"\" + IsoLangcode + @"\TeltaTroPro.qhc";
								if (File.Exists(content))
								{
									_helpViewerInvoker?.InvokeHelp(content, null,
										string.Format(@"{0}", o));
								}
								else
								{
									_helpViewerInvoker?.InvokeHelp((ModuleDirectory + @"\TeltaTroPro.qhc"), null,
										string.Format(@"{0}", o));
								}
							}
						})
					};
				
				var viewcontrol = _customSearchBarControl as IRibbonCustomControl;
				// The WPF control crosses the add-in boundary as a contract wrapped in an
				// insulator; nothing is shown if the title-bar control is not a custom control.
				viewcontrol?.SetContent(new NativeHandleContractInsulator(FrameworkElementAdapters.ViewToContractAdapter(_cmdSearch)));
			}
			//create a helper button to focus the commandSearch from the keyboard
			_dummyBtn = teltaTroApplication.TitleBar.Controls.Insert(1, "CommandSearchDummyButton", null, 
				ControlType.Button) as IRibbonButtonControl;
			if(_dummyBtn != null)
			{
				_dummyBtn.Width = 0;
				_dummyBtn.Height = 0;
				_dummyBtn.Command = CommandAdapters.ViewToContractAdapter(new DelegateCommand(FocusToSearch));
				_dummyBtn.KeyGesture = Resources.CommandSearchBox_Keyboard_Shortcut;
			}
							
			// Help viewer files are looked up under the QT folder of the host directory.
			var helpPath = @ModuleDirectory + @"\QT\";
			_helpViewerInvoker = new HelpViewerInvoker(helpPath);
		}

		/// <summary>
		/// Clears the pending flag first so the call below always queues a rebuild.
		/// </summary>
		public void Refresh()
		{
			_pendingRefresh = false;
			Events_ProgramsChanged(this, null);
		}

		private void Events_ProgramsChanged(object sender, ProgramsChangedEventArgs e)
		{
			//Avoid refreshing twice the datafactory
			//If there is an already pending refresh just requeue the task
			if (!_pendingRefresh)
			{
				// The application lists are read now, when the change is raised, and passed into
				// the queued rebuild.
				var runningMbApps = TeltaTroApplication.MapBasicApplications;
				var registeredMbApps = TeltaTroApplication.RegisteredMapbasicApplication;
				// Queued at background priority on the popup's dispatcher; the finally block
				// clears the flag even when the rebuild throws.
				_highLightPopup?.Dispatcher?.InvokeAsync(() =>
				{
					try
					{
						SearchDataFactory.RefreshSearchData(TeltaTroApplication.Ribbon, TeltaTroApplication.BackStage,
							_bEnableHighLight,
							_highLightPopup, runningMbApps, registeredMbApps);
					}
					finally 
					{
						_pendingRefresh = false;
					}
				}, DispatcherPriority.Background);
			}

			// Set after queuing, so later changes are skipped until the queued rebuild has run.
			_pendingRefresh = true;
			LoadMarketplaceSearchDataAsync();
		}

		private void LoadMarketplaceSearchDataAsync()
		{
			// Runs only when marketplace search is on and no earlier load has run.
			if (_searchMarketplace && !_marketPlaceDataFetched)
			{
				_highLightPopup?.Dispatcher?.InvokeAsync(() =>
				{
					try
					{
						SearchDataFactory.LoadMarketplaceSearchData(TeltaTroApplication);
					}
					finally
					{
						_marketPlaceDataFetched = true;
					}
				}, DispatcherPriority.Background);
			}
		}

		/// <summary>
		/// When any element has keyboard focus, the host's key is marked handled and routed to that
		/// element. Ctrl+X, C and V cut, copy and paste, Ctrl+U undoes and Ctrl+R redoes, and F1
		/// opens help. Editing and caret keys are raised as KeyDown, and Return, Up and Down as
		/// PreviewKeyDown. All other keys are left unhandled for the host.
		/// </summary>
		private void Events_KeyPressed(object sender, KeyBoardEventArgs e)
		{
			var focused = Keyboard.FocusedElement;

			//Route clipboard and cursor keys to title bar search box
			if (focused != null)
			{
				e.Handled = true;
				if (e.Key == Key.X)//Cut
				{
					if (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl))
					{
						ApplicationCommands.Cut.Execute(null, focused);
						return;
					}
				}
				if (e.Key == Key.C)//Copy
				{
					if (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl))
					{
						ApplicationCommands.Copy.Execute(null, focused);
						return;
					}
				}
				if (e.Key == Key.V)//Paste
				{
					if (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl))
					{
						ApplicationCommands.Paste.Execute(null, focused);
						return;
					}
				}
				if (e.Key == Key.U)//Undo
				{
					if (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl))
					{
						ApplicationCommands.Undo.Execute(null, focused);
						return;
					}
				}
				if (e.Key == Key.R)//Redo
				{
					if (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl))
					{
						ApplicationCommands.Redo.Execute(null, focused);
						return;
					}
				}
				if (e.Key == Key.F1)//Open help
				{
					TeltaTroApplication?.OpenHelp(HelpContextId);
					return;
				}
				if (e.Key == Key.Left || e.Key == Key.Right || e.Key == Key.Home || e.Key == Key.End || e.Key == Key.Home || e.Key == Key.Delete || e.Key == Key.Back)
				{
					var visual = focused as Visual;
					if (visual != null)
					{
						var ps = PresentationSource.FromVisual(visual);
						if (ps != null)
						{
							// New key arguments for the focused element's presentation source,
							// with timestamp 0, let WPF handle the key as if it had been typed
							// there.
							var args = new KeyEventArgs(Keyboard.PrimaryDevice,
										   ps, 0, e.Key);
							args.RoutedEvent = Keyboard.KeyDownEvent;
							focused.RaiseEvent(args);
						}
					}
				}
				else if (e.Key == Key.Return || e.Key == Key.Up || e.Key == Key.Down)
				{
					var vis = focused as Visual;
					if (vis != null)
					{
						var ps = PresentationSource.FromVisual(vis);
						if (ps != null)
						{
							var args = new KeyEventArgs(Keyboard.PrimaryDevice,
												ps, 0, e.Key);
							args.RoutedEvent = Keyboard.PreviewKeyDownEvent;

							focused.RaiseEvent(args);
						}
					}
				}
				else
				{
					e.Handled = false;
				}
			}
		}

		private void OnHighLightEnabledClicked(object param)
		{
			// The new value goes into the settings object here and is written to disk in Unload.
			_bEnableHighLight = !_bEnableHighLight;

			Settings.Default.Enable_Command_Highlight = _bEnableHighLight;

			// update our menu state - we don't want to depend on selection change or events if our menu is off the main menu
			_enableHighlightMenuItem.IsChecked = _bEnableHighLight;
			((IRibbonItem) _enableHighlightMenuItem).Caption = Properties.Resources.EnableHighlightMenuItem_Enabled_Text;
		}

		private void OnSearchMarketplaceClicked(object param)
		{
			_searchMarketplace = !_searchMarketplace;

			Settings.Default.Search_Marketplace = _searchMarketplace;

			// update our menu state - we don't want to depend on selection change or events if our menu is off the main menu
			_searchMarketplaceMenuItem.IsChecked = _searchMarketplace;
			((IRibbonItem)_searchMarketplaceMenuItem).Caption = Properties.Resources.SearchMarketplaceMenuItem_Text;

			
			// Switching on starts the one-time marketplace load if it has not run yet.
			if (_searchMarketplace) 
				LoadMarketplaceSearchDataAsync();
		}

		private void FocusToSearch(object param)
		{
			if(_cmdSearch != null && _customSearchBarControl != null)
			{ 
				// Sets logical focus within the control's focus scope, then keyboard focus, so the
				// box receives typing.
				FocusManager.SetFocusedElement(_cmdSearch,_cmdSearch.CommandSearchBox);
				Keyboard.Focus(_cmdSearch.CommandSearchBox);
			}
		}

		private bool CmdSearch_CommandCanExecute(Object param)
		{
			var exeFlag = true;
			// Anything that is not a SearchData, including null, is treated as executable.
			if (param is SearchData sd)
			{
				exeFlag = sd.CanExecute;
			}          
			return exeFlag;
		}

		private void CmdSearch_CommandExecute(Object param)
		{

			try
			{
				if (param is SearchData caller)
				{
					// The caption is logged before running, so failed runs are logged too;
					// exceptions from either step are swallowed.
					TeltaTroApplication.LogEvent(ThisApplication.Name, "SearchCommandExecuted",
						new Dictionary<string, string> {
							{"SearchedItem", caller.Caption }
						} );
					caller.Execute(TeltaTroApplication);
				}
			}
			catch (Exception)
			{
			}
		}

		// retrieve and format an MB string
		public static string GetMbResString(string stringDefine)
		{
			// Looks up "MB_" plus the name (for example, "Foo" reads "MB_Foo") and returns an
			// empty string when there is no such resource.
			return Properties.Resources.ResourceManager.GetString("MB_" + stringDefine) ?? string.Empty;
		}

		// this is called when TeltaTro Pro is being shut down
		public override void Unload()
		{
			// Handlers are removed first so no new refresh is queued during shutdown.
			TeltaTroEvents.ProgramsChanged -= Events_ProgramsChanged;
			TeltaTroEvents.KeyPressed -= Events_KeyPressed;

			try
			{
				// Save failures are ignored so the remaining cleanup still runs.
				Settings.Default.Save();
			}
			catch
			{
			}

			SearchDataFactory.DisposeSearchData();
			if (_customSearchBarControl != null)
			{
				TeltaTroApplication.TitleBar.Controls.Remove(_customSearchBarControl);
			}

			if (_dummyBtn != null)
			{
				TeltaTroApplication.TitleBar.Controls.Remove(_dummyBtn);
			}

			_dummyBtn = null;
			_cmdSearch = null;
			_customSearchBarControl = null;
		}
	}
}
