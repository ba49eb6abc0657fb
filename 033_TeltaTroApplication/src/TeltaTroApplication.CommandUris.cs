using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using TeltaTro.Commands;
using TeltaTro.AddIns.Common;
using TeltaTro.Types;
using TeltaTro.Controls;
using TeltaTro.Application.Properties;
using Syncfusion.Windows.Tools.Controls;

namespace TeltaTro.Application
{
	/// <summary>
	/// Application object used by add-ins and by the integration with the main application.
	/// </summary>
	internal partial class TeltaTroApplication : TeltaTro.MelsaNex.ITeltaTroApplicationInternal, TeltaTro.Types.ITeltaTroApplication
	{
		private static readonly object MUTEX = new object();
		private static FrameworkElement _mdalFrameworkElement = null;
		private static ITeltaTroPro _mdalTeltaTroPro = null;
		private static List<Type> _sMbCommandList = null;


		#region ITeltaTroApplication implementation

		#region EventBroker Work Arounds

		/// <summary>
		/// This event broker event required on the double click event to make it work in New Pro
		/// as the TeltaTro.Types maps is differnent from TeltaTro.Engine Mapcollection
		/// </summary>
		public void EventBroker_LayoutFrameMouseDoubleClicked(object sender,
			TeltaTro.MelsaNex.FrameEventArgs args)
		{
			if (args != null)
			{
				IWindowInfo winInfo = (Windows.FromId(args.MapBasicWindowID));
				if (winInfo != null)
				{
					_applicationEventsImpl.OnLayoutFrameMouseDoubleClicked(new LayoutFrameChangedEventArgs(
						winInfo,
						args.FrameIndex + 1,
						args.LayoutPageIndex + 1,
						args.UniqueFrameId,
						args.EventType));
				}
			}
		}

		/// <summary>
		/// Forwards a layout zoom change to the application events.
		/// </summary>
		public void EventBroker_LayoutZoomChanged(object sender, TeltaTro.MelsaNex.LayoutEventArgs args)
		{
			if (args != null)
			{
				IWindowInfo winInfo = (Windows.FromId(args.MapBasicWindowID));
				if (winInfo != null)
				{
					_applicationEventsImpl.OnLayoutZoomChanged(new LayoutChangedEventArgs(winInfo, args.Scale));
				}
			}
		}

		public void EventBroker_ManagedSessionPreferenceChanged(object sender,
			TeltaTro.MelsaNex.ManagedSessionPreferencesChangedEventArgs args)
		{
			if (args != null)
			{
				_applicationEventsImpl.OnManagedSessionPreferencesChanged(
					new TeltaTro.Types.ManagedSessionPreferencesChangedEventArgs(args.PreferenceType));
			}
		}

		#endregion

		/// <summary>
		/// Finds a command id for the specified key (and modifier keys).
		/// </summary>
		/// <param name="windowType">integer window type</param>
		/// <param name="key">Printable character</param>
		/// <param name="control"> true if control is pressed</param>
		/// <param name="shift"> true if shift is pressed</param>
		/// <param name="commandId"> command id returned</param>
		public bool GetWindowShortcutCommand(int windowType, char key, bool control, bool shift, out int commandId)
		{
			bool found = false;
			commandId = 0;
			try
			{
				IDictionary<char, MappedKeyCommand> windowDictionary = WindowKeyShortcuts[(WindowType)windowType];
				if (windowDictionary != null)
				{
					MappedKeyCommand findItem;
					if (windowDictionary.TryGetValue(key, out findItem))
					{
						if (key >= ' ' && key <= 127) // Ignore "shift" status for printable ASCII keys (space -> ~)
						{
							if (findItem.Control == control)
							{
								commandId = findItem.Command;
								found = true;
							}
						}
						else
						{
							if (findItem.Control == control && findItem.Shift == shift)
							{
								commandId = findItem.Command;
								found = true;
							}
						}
					}
				}
			}
			catch
			{
			}
			return found;
		}

		public void NotifyUserInstallerBackup(string folder)
		{
			try
			{
				Notifications.AddNotification(new NotificationObject
				{
					AddToList = true,
					Title = Properties.Resources.UserInstaller_TaskName,
					Message = String.Format(Properties.Resources.UserInstaller_BackedupMessage, folder),
					CommandDescription = Properties.Resources.UserInstaller_TaskCommand,
					CommandUri = "TeltaTroPro://command:startProcess/" + folder,
					Owner = "TeltaTroPro",
					Image = "pack://application:,,,/TeltaTro.StyleResources;component/Images/Application/about_32x32.png"
				});
			}
			catch (Exception)
			{
				// Ignore notification exceptions
			}
		}

		/// <summary>
		/// Run a Pro command via URI
		/// </summary>
		/// <param name="command">command path, its parts delimited with '/'</param>
		private bool ProcessProCommand(string command)
		{
			bool msgProcessed = false;
			var args = command.Split(new[] { '/' });
			try
			{
				// The first argument is always the command
				var cmd = args[0].ToLowerInvariant();
				switch (cmd)
				{
					case "getliapikey":
						var apiKey = TeltaTro.MelsaNex.MiLiApiClient.LiApi.LiApiTokenAuthenticationHandler.GetLiApiNetworkCredential().ApiKey;
						var response = $"teltatropro://application:{args[1]};{args[2]}/{apiKey}";
						msgProcessed = ProcessCommandUri(response);
						break;
					// open one of the tool windows
					case "window":
						var action = args[1].ToLowerInvariant();
						switch (action)
						{
							case "tasks":
								if (args[2].ToLowerInvariant() == "show")
								{
									int taskId = Int32.Parse(args[3]);
									RunMapBasicCommand("open window TaskManager", false, true);
									var mainControl =
										(Windows.FirstOrDefault(x => x.WindowType == WindowType.TaskManager) as WindowInfo)
										?.UserControl as ToolWindowContainer;
									var taskManagerControl = mainControl?.DocumentContent as TaskManagerControl;
									if (taskManagerControl != null)
									{
										ITaskBase task = BackgroundTasks.GetTaskById(taskId);
										var idx = taskManagerControl.SpTaskList.Items.IndexOf(task);
										if (idx != -1)
										{
											taskManagerControl.SpTaskList.SelectedIndex = idx;
											var item = taskManagerControl.SpTaskList.SelectedItem;
											if (item != null)
											{
												taskManagerControl.SpTaskList.ScrollIntoView(item);
											}
											taskManagerControl.SpTaskList.Focus();
										}
									}
									msgProcessed = true;
								}
								break;
							case "notifications":
								if (args[2].ToLower() == "show")
								{
									RunMapBasicCommand("open window Notifications", false, true);
									msgProcessed = true;
								}
								break;
							case "python":
								if (args[2].ToLowerInvariant() == "edit")
								{
									try
									{
										RunMapBasicCommand("open window python", false, true);
										if (args.Length > 3)
										{
											var mainControl =
												(Windows.FirstOrDefault(x => x.WindowType == WindowType.PythonWindow) as WindowInfo)
												?.UserControl as ToolWindowContainer;
											if (mainControl?.DocumentContent is Controls.Controls.PythonEditorControl.PythonConsoleUserControl control)
											{
												string filename = args[3];
												if (!string.IsNullOrWhiteSpace(filename) && File.Exists(filename))
												{
													var script = File.ReadAllText(filename);
													if (!string.IsNullOrWhiteSpace(script))
													{
														control.SetText(script);
														msgProcessed = true;
													}
												}
											}
										}
										else
										{
											msgProcessed = true;
										}
									}
									catch
									{
									}
								}
								else if (args[2].ToLower() == "show")
								{
									RunMapBasicCommand("open window python", false, true);
									msgProcessed = true;
								}
								break;
							case "sql":
								if (args[2].ToLower() == "show")
								{
									try
									{
										RunMapBasicCommand("open window sql", false, true);
										if (args.Length > 3)
										{
											var mainControl =
												(Windows.FirstOrDefault(x => x.WindowType == WindowType.SqlWindow) as WindowInfo)
												?.UserControl as ToolWindowContainer;

											var control = mainControl?.DocumentContent as Controls.SqlQueryBuilder;
											if (control != null)
											{
												string name = args[3];
												var script = Scripts[name];
												if (script != null)
												{
													if (control.DataContext is Controls.ViewModels.SqlScriptBuilderViewModel)
													{
														var context = control.DataContext as Controls.ViewModels.SqlScriptBuilderViewModel;
														context.CurrentScript = script;
														msgProcessed = true;
													}
												}
											}
										}

										else
										{
											msgProcessed = true;
										}
									}
									catch
									{
									}
								}
								break;
						}
						break;
					/*
					 * teltatropro://command:startProcess/C:\Users\Public\Documents\TeltaTro\TeltaTro\Provisioning\Backup
					 */
					case "startprocess":
						if (Directory.Exists(args[1]))
						{
							Process.Start(args[1]);
						}
						break;
					case "editscript":
						{
							try
							{
								var vScript = Scripts[args[1]];
								if ((vScript != null) && (vScript.Application == "SelectByAttribute"))
								{
									ShowSelectByAttributeDialog(TeltaTroApplication.Instance.MainHwnd, false, vScript);
									msgProcessed = true;
								}
								else
								{
									TeltaTroApplication.Instance.ProcessCommandUri(
										$"TeltaTroPro://command:window/sql/show/{vScript.Name}");
									msgProcessed = true;
								}
							}
							catch (Exception e)
							{
								Console.WriteLine(e);
								throw;
							}
						}
						break;
				}
			}
			catch
			{
				msgProcessed = false;
			}
			return msgProcessed;
		}

		/// <summary>
		/// Enables an commandUri to be sent to the TeltaTroPro application. This will cause the action to occur.
		/// </summary>
		/// <example>
		/// ProcessCommandUri("TeltaTroPro://application:Conf;Window/ChangedCommand");
		/// </example>
		/// <param name="commandUri">Uri containing command for registered application</param>
		/// <returns>true if command was processed</returns>
		public bool ProcessCommandUri(string commandUri)
		{
			if (string.IsNullOrWhiteSpace(commandUri))
			{
				return false;
			}

			int idx = "TeltaTroPro://".Length;

			// Command URIs for running applications must be of the form 
			// TeltaTroPro://application:AppName;CommandMessage
			if (!commandUri.ToLowerInvariant().StartsWith("TeltaTroPro://".ToLowerInvariant()))
			{
				return false;
			}

			int commandIdx = commandUri.IndexOf(':', idx);
			if (commandIdx == -1)
			{
				return false;
			}

			string command = commandUri.Substring(idx, commandIdx - idx);
			try
			{
				// Extract the command message part of the URI before matching the application registered
				var cmdString = commandUri.Substring(commandIdx + 1);

				// command = 'application'
				// cmdString = 'AppName;CommandMessage'

				switch (command)
				{
					case "application":
						try
						{
							int pathIdx = cmdString.IndexOf(';');
							if (pathIdx == -1)
							{
								return false;
							}

							string vApplication = cmdString.Substring(0, pathIdx);

							var vMbx = FindMapBasicApplication(vApplication, true);
							if (vMbx != null)
							{
								string vCommand = cmdString.Substring(pathIdx + 1);
								vMbx.ProcessCommandUri(vCommand);
								return true;
							}
						}
						catch (System.Exception ex)
						{
							MICore.Instance.CoreController.SetError(Constants.ConstantsC.ERRLEVEL_SEVERE(),
							Constants.ConstantsC.STR_ERR_RUN_URI(),
							ex.Message, null);
						}
						break;
					case "mapbasic":
						{
							try
							{
								RunMapBasicCommand(cmdString, false, true);
								return true;
							}
							catch (System.Exception ex)
							{
								MICore.Instance.CoreController.SetError(Constants.ConstantsC.ERRLEVEL_SEVERE(),
								Constants.ConstantsC.STR_ERR_RUN_URI(),
								ex.Message, null);
							}
						}
						break;
					case "command":
						try
						{
							return ProcessProCommand(cmdString);
						}
						catch (System.Exception ex)
						{
							MICore.Instance.CoreController.SetError(Constants.ConstantsC.ERRLEVEL_SEVERE(),
							Constants.ConstantsC.STR_ERR_RUN_URI(),
							ex.Message, null);
						}
						break;
				}
			}
			catch (ArgumentOutOfRangeException ex)
			{
				MICore.Instance.CoreController.SetError(Constants.ConstantsC.ERRLEVEL_SEVERE(),
				Constants.ConstantsC.STR_ERR_RUN_URI(),
				ex.Message, null);
			}
			return false;
		}

		internal IMapBasicApplication FindMapBasicApplication(string application, bool start = false)
		{
			bool absolutePath = System.IO.Path.IsPathRooted(application);

			var vMbx = MapBasicApplications.FirstOrDefault(mbx2 => string.Compare(mbx2.MbxPath, application, StringComparison.OrdinalIgnoreCase) == 0);
			if ((vMbx == null) && (!absolutePath))
			{
				vMbx = MapBasicApplications.FirstOrDefault(mbx2 => string.Compare(mbx2.MbxFileName, application, StringComparison.OrdinalIgnoreCase) == 0);
			}

			// If there is no MBX loaded try for a internally running AddIn
			if ((vMbx == null) && (!absolutePath))
			{
				var registeredTools = (MapBasicCommand.CommandController as TeltaTroPro.ICoreController)?.GetRegisteredTools();

				foreach (var tool in registeredTools)
				{
					if (string.Compare(Path.GetFileName(tool.Location), application, StringComparison.OrdinalIgnoreCase) == 0)
					{
						application = tool.Location;
						absolutePath = true;
						break;
					}
				}
			}

			// If no AddIn and no MBX - start MBX if we have the absolute path
			if ((vMbx == null) && start && absolutePath)
			{
				RunMapBasicCommand($"run application \"{application}\"", false, true);
				vMbx = MapBasicApplications.FirstOrDefault(mbx2 => string.Compare(mbx2.MbxPath, application, StringComparison.OrdinalIgnoreCase) == 0);
			}
			return vMbx;
		}

		private bool IsDocumentWindow(IEnumerable<KeyValuePair<String, String>> properties)
		{
			if (properties != null)
			{
				foreach (var kvp in properties)
				{
					if (kvp.Key.ToLower() == "isdocument")
					{
						if (kvp.Value.ToLower() == "true")
						{
							return true;
						}
					}
				}
			}
			return false;
		}

		private IWindowInfo AddToWindowList(int winId, int winType, String caption, FrameworkElement el, IEnumerable<KeyValuePair<String, String>> properties)
		{
			WindowInfo winInfo = new WindowInfo(winId, winType, caption, el);

			if ((winType == (int)WindowType.ViewAdornmentWindow) || (winType == (int)WindowType.Metadata))
			{
				if (properties != null)
				{
					foreach (var kvp in properties)
					{
						if (kvp.Key.ToLower() == "isdocument")
						{
							if (kvp.Value.ToLower() == "true")
							{
								winInfo.IsDocumentWindow = true;
								winInfo.IsHideOnCloseButton = false;
							}
						}
						else if (kvp.Key.ToLower() == "mbxname")
						{
							winInfo.MbxName = kvp.Value;
						}
					}
				}
			}

			// NOTE: We cannot use InternalWindowList.Add because this will raise our event and initiate an event loop
			((Collection<IWindowInfo>)InternalWindowList).Add(winInfo);

			KeyValuePair<string, string>[] properitiesArray = null;
			if (properties != null)
			{
				properitiesArray = properties as KeyValuePair<string, string>[] ?? properties.ToArray();
			}
			try
			{
				_integratedMappingApplication.WindowCreated(winInfo, properitiesArray);
			}
			catch (Exception)
			{
				// Do nothing
			}

			return winInfo;
		}

		/// <summary>
		/// Sets the dialog centered parent to the parent window. This should only be set when we create
		/// a dialog from an event (StoreInfo) that might not be the parent window.
		/// </summary>
		private void SetDialogCenteredParent(bool bSet)
		{
			if (_sIsTeltaTroPro)
			{
				TeltaTroPro.ICoreController ctrl = MapBasicCommand.CommandController as TeltaTroPro.ICoreController;
				try
				{
					if (bSet && !_fromMainProRibbon)
					{
						// Get parent window of selected current window, this will be document window
						WindowInfo wndInfo = Windows.FromId(GetActiveWindow()) as WindowInfo;
						if ((ctrl != null) && (wndInfo != null) && wndInfo.IsDocumentWindow && !wndInfo.IsReparented)
						{
							if (wndInfo.IsEmbedded)
							{
								wndInfo = Windows.FromId(wndInfo.EmbeddedParentWindowId) as WindowInfo;
							}
							if ((wndInfo != null) && (wndInfo.UserControl != null))
							{
								if (GetWindowProperty<DockState>(wndInfo.WindowId, (int)TeltaTro.Types.WindowProps.WindowDockState) == DockState.Float)
								{
									NativeFloatWindow newMapFloatWindow =
										wndInfo.UserControl.FindParent<NativeFloatWindow>();
									if (newMapFloatWindow != null)
									{
										IntPtr handle = new System.Windows.Interop.WindowInteropHelper(newMapFloatWindow).Handle;
										ctrl.SetDialogCenteredParent(handle);
										return;
									}
								}
							}
						}
					}
					// Reset Dialog centered parent to main application if bSet is false or it's a main pro ribbon event
					if (ctrl != null)
					{
						ctrl.SetDialogCenteredParent(IntPtr.Zero);
					}
				}
				catch
				{
					// Reset Dialog centered parent to main application if bSet is false or it's a main pro ribbon event
					if (ctrl != null)
					{
						ctrl.SetDialogCenteredParent(IntPtr.Zero);
					}
				}
			}
		}

		/// <summary>
		/// Gets information about an running application based from it's handle.
		/// </summary>
		/// <param name="handle">The handle.</param>
		/// <param name="id">The id.</param>
		/// <param name="isAppRegistered">The is app registered.</param>
		/// <param name="image">The image.</param>
		/// <param name="name">The name.</param>
		private void GetRunningAppInfo(UIntPtr handle, out string id, out bool isAppRegistered, out string image, out string name)
		{
			IEnumerable<TeltaTroPro.RegisteredToolInfo> tools = MICore.Instance.CoreController.GetRegisteredTools();

			id = "-1";
			isAppRegistered = false;
			image = null;
			name = null;

			foreach (TeltaTroPro.RegisteredToolInfo toolInfo in tools)
			{
				if (toolInfo.Handle == handle)
				{
					id = toolInfo.Id;
					isAppRegistered = true;
					image = toolInfo.ImageUri;
					name = toolInfo.Title;
					break;
				}
			}
		}

		private void SuspendLayerEvents(bool bSuspend)
		{
			if (bSuspend)
			{
				MICore.Instance.EventBroker.LayerAdded -= new TeltaTro.MelsaNex.LayerEventHandler(EventBroker_LayerUpdate);
				MICore.Instance.EventBroker.LayerRemoved -= new TeltaTro.MelsaNex.LayerEventHandler(EventBroker_LayerUpdate);
				MICore.Instance.EventBroker.LayerChanged -= new TeltaTro.MelsaNex.LayerEventHandler(EventBroker_LayerUpdate);
				MICore.Instance.EventBroker.LayerFilterChanged -= new TeltaTro.MelsaNex.LayerEventHandler(EventBroker_LayerUpdate);
				MICore.Instance.EventBroker.GroupLayerChanged -= new TeltaTro.MelsaNex.LayerEventHandler(EventBroker_LayerUpdate);
				MICore.Instance.EventBroker.GroupLayerRemoved -= new TeltaTro.MelsaNex.LayerEventHandler(EventBroker_LayerUpdate);
				MICore.Instance.EventBroker.MapOpened -= new TeltaTro.MelsaNex.LayerEventHandler(EventBroker_MapOpened);
				MICore.Instance.EventBroker.MapTimeSettingsChanged -= new TeltaTro.MelsaNex.MapTimeSettingsChangedEventHandler(EventBroker_MapTimeSettingsChanged);
			}
			else
			{
				MICore.Instance.EventBroker.LayerAdded += new TeltaTro.MelsaNex.LayerEventHandler(EventBroker_LayerUpdate);
				MICore.Instance.EventBroker.LayerRemoved += new TeltaTro.MelsaNex.LayerEventHandler(EventBroker_LayerUpdate);
				MICore.Instance.EventBroker.LayerChanged += new TeltaTro.MelsaNex.LayerEventHandler(EventBroker_LayerUpdate);
				MICore.Instance.EventBroker.LayerFilterChanged += new TeltaTro.MelsaNex.LayerEventHandler(EventBroker_LayerUpdate);
				MICore.Instance.EventBroker.GroupLayerChanged += new TeltaTro.MelsaNex.LayerEventHandler(EventBroker_LayerUpdate);
				MICore.Instance.EventBroker.GroupLayerRemoved += new TeltaTro.MelsaNex.LayerEventHandler(EventBroker_LayerUpdate);
				MICore.Instance.EventBroker.MapOpened += new TeltaTro.MelsaNex.LayerEventHandler(EventBroker_MapOpened);
				MICore.Instance.EventBroker.MapTimeSettingsChanged += new TeltaTro.MelsaNex.MapTimeSettingsChangedEventHandler(EventBroker_MapTimeSettingsChanged);
			}
		}

		#endregion


		#region Normal Windows Application internall stuff

		/// <summary>
		/// Registers any MBX Commands as TeltaTroPro commands. This is only used 
		/// if we are running within a standalone Window Application.
		/// </summary>
		internal void RegisterMenuCommand(int id, TeltaTro.Commands.TeltaTroCommand command)
		{
			_runMenuCommands.Add(id, command);
		}

		/// <summary>
		/// Handles InternalTaskCollection events.
		/// </summary>
		/// <param name="sender">Object sending event.</param>
		/// <param name="e">Event arguments.</param>
		void InternalTaskCollection_ItemPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "CurrentStatus")
			{
				if (sender is ITaskBase)
				{
					ITaskBase tsk = sender as ITaskBase;

					try
					{
						if (tsk.CurrentStatus == TaskStatus.Completed)
						{
							if (MainWindow != null)
							{
								MainWindow.Dispatcher.InvokeAsync(() =>
								{
									_applicationEventsImpl.OnTaskCompleted(new NotificationObject
									{
										Title = string.Format(Properties.Resources.TeltaTroApplication_Task_Completed, tsk.Name),
										Message = tsk.Description,
										Type = NotificationType.Succeeded,
										TimeToShow = 5000
									});
								});
							}
							else
							{
								_applicationEventsImpl.OnTaskCompleted(new NotificationObject
								{
									Title = string.Format(Properties.Resources.TeltaTroApplication_Task_Completed, tsk.Name),
									Message = tsk.Description,
									Type = NotificationType.Succeeded,
									TimeToShow = 5000
								});
							}
						}
					}
					catch (System.Runtime.Remoting.RemotingException)
					{
						// Property Changed being invoked after combined process has exited, remove from list
						// and ignore raising event.
						TeltaTro.Types.TeltaTroTasks.InternalTaskCollection.Remove(tsk);
					}
				}
			}
		}
		#endregion


		#region ITeltaTroApplication Training Program Members

		public void PrintTimeSlider(Int32 windowId, Double hRes, Double vRes, string path, Int32 imageFormat)
		{
			try
			{
				TeltaTro.Types.Data.Map map = Maps.GetMapByWindowId(windowId) as TeltaTro.Types.Data.Map;
				if (map != null)
				{
					if (!map.WindowInfo.IsEmbedded)
					{
						if (map.TimePeriodCount > 0)
						{// 0 means no sliders

							if (map.PlaybackSliderPoppedOut)
							{
								WindowInfo wndInfo = map.WindowInfo as WindowInfo;
								if (wndInfo != null)
								{
									DocumentWindowContainer dwc = wndInfo.UserControl as DocumentWindowContainer;
									if (dwc != null)
									{
										dwc.PrintTimeSlider(hRes, vRes, path, (TeltaTro.Types.Data.ImageFormat)imageFormat);
									}
								}
							}
						}
					}
				}
			}
			catch { }
		}
		#endregion
	}
	#region DELEGATE COMMAND


	/// <summary>
	/// Delegate Command
	/// </summary>
	internal class DelegateCommand : ICommand
	{
		/// <summary>
		/// Default constructor
		/// </summary>
		public DelegateCommand() { }

		#region Constructors


		/// <summary>
		/// Execute
		/// </summary>
		/// <param name="execute"></param>
		public DelegateCommand(Action<object> execute)
			: this(execute, null)
		{
		}

		/// <summary>
		/// Execute & Command Enabled.
		/// </summary>
		/// <param name="execute">Action</param>
		/// <param name="canExecute">Can Execute</param>
		public DelegateCommand(Action<object> execute, Predicate<object> canExecute)
		{
			_execute = execute;
			_canExecute = canExecute;
		}

		#endregion

		#region ICommand Members

		/// <summary>
		/// Can currently execute this command.
		/// </summary>
		/// <param name="parameter">Parameter to test</param>
		public bool CanExecute(object parameter)
		{
			if (_canExecute == null)
			{
				return true;
			}

			return _canExecute(parameter);
		}

		/// <summary>
		/// Changed occured
		/// </summary>
		public event EventHandler CanExecuteChanged;

		/// <summary>
		/// Execute the associated command.
		/// </summary>
		/// <param name="parameter">parameter ot pass</param>
		public void Execute(object parameter)
		{
			_execute(parameter);
		}

		#endregion

		/// <summary>
		/// Raise the "CanExecute" evnt changed boolean.
		/// </summary>
		public void RaiseCanExecuteChanged()
		{
			if (CanExecuteChanged != null)
			{
				CanExecuteChanged(this, EventArgs.Empty);
			}
		}


		#region Private Attributes
		/// <summary>
		/// Decides whether the command can currently execute.
		/// </summary>
		readonly Predicate<object> _canExecute;
		/// <summary>
		/// Executes a command object.
		/// </summary>
		readonly Action<object> _execute;
		#endregion
	}

	#endregion
}
