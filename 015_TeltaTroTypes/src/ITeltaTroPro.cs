using System;
using System.Collections.Generic;
using System.Windows;
using System.AddIn.Contract;
using System.Windows.Controls.Primitives;

namespace TeltaTro.Types
{
  /// <summary>
  /// Provides access to the TeltaTroPro object model.
  /// </summary>
  public interface ITeltaTroPro
  {
    /// <summary>
    /// Gets the main window handle.
    /// </summary>
    [MapBasicAlias("MainHwnd")]
    IntPtr MainHwnd { get;}

    /// <summary>
    /// Gets the windows collection.
    /// </summary>
    [MapBasicAlias("Windows")]
    IWindowList Windows { get; }

    /// <summary>
    /// Gets the table collection.
    /// </summary>
    [MapBasicExclude]
    TeltaTro.Types.Data.ICatalog Catalog { get; }

    /// <summary>
    /// Gets the maps collection
    /// </summary>
    [MapBasicExclude]
    TeltaTro.Types.Data.IMaps Maps { get; }

    /// <summary>
    /// Gets the list of available TeltaTro Pro scripts.
    /// </summary>
    [MapBasicAlias("Scripts")]
    [MapBasicExclude]
    ITeltaTroScripts Scripts { get; }

    /// <summary>
    /// Executes the script (after showing variable input dialog as appropriate).
    /// </summary>
    /// <param name="script">The script object to execute.</param>
	/// <param name="promptForVariables">Whether to prompt for variable input</param>
    [MapBasicExclude]
    TeltaTro.Types.Data.ITable ExecuteScript(ITeltaTroScript script, bool promptForVariables = true);

    /// <summary>
    /// Display a customized input dialog and input variables and set dialog properties
    /// </summary>
    /// <param name="title">The title of the dialog boxz.</param>
    /// <param name="variables">Collection of variable to be entered</param>
    /// <param name="dialogProperties">Collection of dialog properties to be entered</param>
    /// <returns></returns>
    [MapBasicExclude]
    bool Input(string title, IEnumerable<IDictionary<string, object>> variables, IDictionary<string, object> dialogProperties = null);

    /// <summary>
    /// Gets the ribbon interface.
    /// </summary>
    [MapBasicAlias("Ribbon")]
    IRibbon Ribbon { get; }

    /// <summary>
    /// Gets the object representing the application title bar.
    /// </summary>
    [MapBasicAlias("TitleBar")]
    ITitleBar TitleBar { get; }

    /// <summary>
    /// Gets the object representing the application status bar.
    /// </summary>
    [MapBasicAlias("StatusBar")]
    IStatusBar StatusBar { get; }

    /// <summary>
    /// Gets the ribbon back stage object.
    /// </summary>
    [MapBasicAlias("RibbonBackStage")]
    IRibbonBackStage BackStage { get; }

    /// <summary>
    /// Gets the ribbon Quick Access Toolbar object.
    /// </summary>
    IRibbonQuickAccessToolbar QuickAccessToolbar { get; }

    /// <summary>
    /// Gets the application docking manager.
    /// </summary>
    [MapBasicAlias("DockingManager")]
    IDockingManager DockingManager { get; }

    /// <summary>
    /// Gets the TeltaTro Pro context menus.
    /// </summary>
    [MapBasicAlias("ContextMenus")]
    IContextMenus ContextMenus { get; }

    /// <summary>
    /// Gets the Ribbon to display when a floating window is activated.
    /// </summary>
    /// <param name="window">The window info instance.</param>
    /// <returns>The ribbon</returns>
    IRibbon GetFloatingWindowRibbon(IWindowInfo window);

    /// <summary>
    /// Attempts to mark the given table as 'in use'.
    /// Notes: This method should never be used expliclity by an add-in.
    /// It is provided as an extensibility point for non TeltaTro Data management plugins.
    /// </summary>
    /// <param name="tableAlias">Table Alias</param>
    /// <param name="writeAccess">Write Access</param>
    /// <param name="inUse">if set to <c>true</c> [in use].</param>
    /// <param name="token">The token.</param>
    /// <returns></returns>
    [MapBasicExclude]
    bool MarkTableInUse(string tableAlias, bool writeAccess, bool inUse, string token);

    /// <summary>
    /// Determines if a table is 'In Use'.
    /// Notes: This method is used by the Preferences Window to prevent table edits if the table is 'In Use'.
    /// </summary>
    /// <param name="tableAlias">The table alias.</param>
    /// <returns></returns>
    [MapBasicExclude]
    bool IsTableInUse(string tableAlias);

    /// <summary>
    /// Notifies Teltatro Pro That Styles (or Tooltips) Have Changed on a table
    /// </summary>
    /// <param name="alias"></param>
    /// <returns></returns>
    bool NotifyTableChanged(string alias);

    /// <summary>
    /// Gets the embedded MapBasic applications.
    /// </summary>
    [MapBasicAlias("MapBasicApplications")]
    IList<IMapBasicApplication> MapBasicApplications { get; }

    /// <summary>
    /// Gets the embedded MapBasic application object on the given name.
    /// </summary>
    /// <param name="applicationName">Name of the mapbasic application</param>
    /// <returns></returns>
    [MapBasicAlias("MapBasicApplication")]
    IMapBasicApplication GetMapBasicApplication(string applicationName);

    /// <summary>
    /// Executes a MapBasic statement.
    /// </summary>
    /// <param name="command">The statement.</param>
    /// <param name="echo">Set to <c>true</c> to echo statement to the Command window.</param>
    /// <param name="raiseExceptionOnError">Set to <c>false</c> to disable raising an exception if there is a MapBasic error.</param>
    [MapBasicAlias("RunMapBasicCommandEx")]
    [MapBasicExclude]
    void RunMapBasicCommandEx(string command, bool echo = true, bool raiseExceptionOnError = true);


    /// <summary>
    /// Executes a MapBasic expression.
    /// </summary>
    /// <param name="command">The expression.</param>
    /// <param name="raiseExceptionOnError">Set to <c>false</c> to disable raising an exception if there is a MapBasic error.</param>
    [MapBasicAlias("EvalMapBasicCommandEx")]
    [MapBasicExclude]
    string EvalMapBasicCommandEx(string command, bool raiseExceptionOnError = true);

    /// <summary>
    /// Executes a MapBasic statement supressing any errors.
    /// </summary>
    /// <param name="command">The statement.</param>
    /// <param name="echo">Set to <c>true</c> to echo statement to the Command window.</param>
    [MapBasicAlias("RunMapBasicCommand")]
    void RunMapBasicCommand(string command, bool echo = true);

    /// <summary>
    /// Executes a MapBasic expression supressing any errors.
    /// </summary>
    /// <param name="command">The expression.</param>
    [MapBasicAlias("EvalMapBasicCommand")]
    string EvalMapBasicCommand(string command);

    /// <summary>
    /// Shows the notification.
    /// </summary>
    /// <param name="notification">The notification object. use to show notification corners.</param>
    [MapBasicAlias("ShowNotification")]
    void ShowNotification(NotificationObject notification);

    /// <summary>
    /// Create a new window that is not attached to the main window. This is a convenience function and up to the add-in
    /// to set up the window and populate its content.
    /// </summary>
    /// <param name="mapBasicStatement">The create window statement i.e. "Create Browser..."</param>
    /// <param name="windowId">Returns the new window Id.</param>
    /// <returns>The native window handle or null if it failed to create
    /// the window.</returns>
    [MapBasicAlias("CreateUnattachedWindow")]
    INativeHandleContract CreateUnattachedWindow(string mapBasicStatement, out int windowId);

    /// <summary>
    /// Gets the background tasks.
    /// </summary>
    [MapBasicExclude]
    ITeltaTroTasks BackgroundTasks { get; }

    /// <summary>
    /// Gets the notifications.
    /// </summary>
    [MapBasicExclude]
    INotifications Notifications { get; }

    /// <summary>
    /// Open Help file at the specified context Id.
    /// </summary>
    /// <param name="contextId">The context identifier.</param>
    void OpenHelp(int contextId);

    /// <summary>
    /// Registers a TeltaTro Pro Tool.
    /// </summary>
    /// <param name="action">The action.</param>
    /// <param name="actionParam">The action parameter.</param>
    /// <param name="drawMode">The draw mode.</param>
    /// <param name="cursodId">The curso identifier.</param>
    /// <param name="bModifierKey">if set to <c>true</c> [b modifier key].</param>
    /// <returns>The Tool Id.</returns>
    [MapBasicAlias("RegisterCustomToolFiringCommand")]
    int RegisterCustomTool(ICommandContract action, object actionParam, int drawMode = 33, string cursodId = "-1", bool bModifierKey = false);

    /// <summary>
    /// Registers a TeltaTro Pro Tool.
    /// </summary>
    /// <param name="teltaTroCmdId">The TeltaTro commmand identifier.</param>
    /// <param name="drawMode">The draw mode.</param>
    /// <param name="cursodId">The curso identifier.</param>
    /// <param name="bModifierKey">if set to <c>true</c> [b modifier key].</param>
    /// <returns>The Tool Id.</returns>
    [MapBasicAlias("RegisterCustomToolFiringCmdId")]
    int RegisterCustomTool(int teltaTroCmdId, int drawMode = 33, string cursodId = "-1", bool bModifierKey = false);

    /// <summary>
    /// Registers a TeltaTro Pro Tool.
    /// </summary>
    /// <param name="callingHandler">Mapbasic MessgeHandler</param>
    /// <param name="drawMode">The draw mode.</param>
    /// <param name="cursodId">The curso identifier.</param>
    /// <param name="bModifierKey">if set to <c>true</c> [b modifier key].</param>
    /// <returns>The Tool Id.</returns>
    [MapBasicAlias("RegisterCustomToolFiringMbHandler")]
    int RegisterCustomTool(string callingHandler, int drawMode = 33, string cursodId = "-1", bool bModifierKey = false);

    /// <summary>
    /// Unregister a Teltatro Pro Tool.
    /// </summary>
    /// <param name="toolId">The tool identifier.</param>
	void UnRegisterCustomTool(int toolId);

    /// <summary>
    /// Set the current custom tool.
    /// </summary>
    /// <param name="toolId">The tool identifier.</param>
	void SetCurrentCustomTool(int toolId);

    /// <summary>
    /// Gets or sets the add-in icon.
    /// </summary>
    Uri Icon { set; }

    /// <summary>
    /// Reset the help button with new command and tooltip
    /// </summary>
    /// <param name="helpButtonCommand">Help button command.</param>
    /// <param name="helpButtonToolTip">Help Button Tooltip.</param>
    [MapBasicAlias("SetHelpButtonCommand")]
	void SetHelpButtonCommand(ICommandContract helpButtonCommand = null, string helpButtonToolTip = null);

	/// <summary>
	/// Gets if a user is logged into Commerce Cloud.
	/// </summary>
	/// <returns>true if user logged in successfully else false.</returns>
	bool IsUserLoggedIntoCommerceCloud();

	/// <summary>
	/// Gets the LiApi access token..
	/// </summary>
	/// <returns>The token. null if the authentication was cancelled.</returns>
	/// <param name="parentWindow">The parent windows for the login dialog.</param>
	[MapBasicExclude]
	string GetLiApiAccessToken(Window parentWindow = null);

    /// <summary>
    /// Save the SymbolSet Icon 
    /// </summary>
    /// <param name="symbolSetName">Name of the SymbolSet to save</param>
    /// <param name="filepath">the filepath </param>
    void SaveSymbolsetIcon(string symbolSetName, string filepath);

    /// <summary>
    /// Set the workspace dirty flag (will prompt for save on exit)
    /// </summary>
    /// <param name="dirty">True to set as dirty</param>
    void SetWorkspaceDirty(bool dirty);

    /// <summary>
    /// Gets the LiApi access token..
    /// </summary>
    /// <returns>The token. null if the authentication was cancelled.</returns>
    /// <param name="parentWindowHandle">The parent window handle.</param>
    string GetLiApiAccessToken(IntPtr parentWindowHandle);

    /// <summary>
    /// Gets the LiApi subscription information.
    /// </summary>
    /// <returns>The subscription info.</returns>
    /// <param name="parentWindowHandle">The parent window handle.</param>
    LiApiSubscriptionInfo GetLiApiSubscriptionInfo(IntPtr parentWindowHandle);

    /// <summary>
    /// Gets the physical ID.
    /// </summary>
    /// <returns>The pb identifier.</returns>
    /// <param name="parentWindow">The parent window.</param>
    [MapBasicExclude]
    string GetPbId(Window parentWindow = null);

    /// <summary>
    /// Gets the physical ID.
    /// </summary>
    /// <returns>The pb identifier.</returns>
    /// <param name="parentWindowHandle">The parent window handle.</param>
    string GetPbId(IntPtr parentWindowHandle);

    /// <summary>
    /// Gets the pb identifier and miutil 2 token.
    /// </summary>
    /// <returns>The pb identifier token.</returns>
    /// <param name="parentWindow">The parent window.</param>
    [MapBasicExclude]
    string GetPbIdToken(Window parentWindow = null);

    /// <summary>
    /// Gets the pb identifier and miutil 2 token.
    /// </summary>
    /// <returns>The pb identifier token.</returns>
    /// <param name="parentWindowHandle">The parent window handle.</param>
    string GetPbIdToken(IntPtr parentWindowHandle);

    /// <summary>
    /// Logs an event.
    /// </summary>
    /// <param name="mbxName">Mbx name</param>
    /// <param name="eventType">Event type</param>
    /// <param name="eventDetails">list of event details</param>
    [MapBasicExclude]
    void LogEvent(string mbxName, string eventType, Dictionary<string, string> eventDetails);

	/// <summary>
	/// Gets a list of mapbasic applications registered.
	/// </summary>
	/// <value>The registered mapbasic application.</value>
	[MapBasicExclude]
	IList<IMapBasicApplication> RegisteredMapbasicApplication { get; }

	/// <summary>
	/// Processes the URI request for teltatro pro.
	/// </summary>
	/// <returns><c>true</c>, if URI request is valid and has been processed<c>false</c></returns>
	/// <param name="commandUri">Command URI.</param>
	[MapBasicExclude]
	bool ProcessCommandUri(string commandUri);

    /// <summary>
    /// Determines whether the specified feature is licensed.
    /// </summary>
    /// <returns><c>true</c> if the specified feature is licensed; otherwise, <c>false</c>.</returns>
    /// <param name="feature">Feature.</param>
	bool IsFeatureLicensed(string feature);

	/// <summary>
	/// Gets the window key shortcuts.
	/// </summary>
	[MapBasicExclude]
	IDictionary<WindowType, IDictionary<Char, MappedKeyCommand>> WindowKeyShortcuts { get;  }

    /// <summary>
    /// Executes the Python code in TeltaTro Pro embedded Python engine
    /// </summary>
    /// <param name="pythonCode">The python code.</param>
    /// <param name="modulePath">The module path.</param>
    void ExecutePythonCode(string pythonCode, string modulePath = null);

    /// <summary>
    /// Gets the Python Execution Scope interface so that variables can be set and code executed in state.
    /// </summary>
    /// <param name="scopeName">Name of the scope</param>
    [MapBasicExclude]
    ITeltaTroPythonScope GetPythonScope(string scopeName);

    /// <summary>
    /// Opens the workspace.
    /// </summary>
    /// <param name="workspacePath">The workspace path.</param>
    /// <param name="noMru">if set to <c>true</c> [no MRU].</param>
    [MapBasicExclude]
    void OpenWorkspace(string workspacePath, bool noMru = true);

    /// <summary>
    /// Gets the currently loaded workspace as file path.
    /// </summary>
    /// <value>The workspace path.</value>
    [MapBasicExclude]
    string CurrentWorkspace { get; }

    /// <summary>
    /// Closes all tables and documents. Same action as Close All Command from ribbon.
    /// </summary>
    /// <param name="interactive">Interactive should be false</param>
    [MapBasicExclude]
    void CloseAll(bool interactive = false);

    /// <summary>
    /// Closes all open TeltaTro Pro Documents and prompts for any unsaved work.
    /// </summary>
    /// <param name="interactive">Always set this to false.</param>
    [MapBasicExclude]
    void EndTeltaTro(bool interactive = false);
  }

    /// <summary>
    /// Host provided UI interface.  Not used by 3rd party add-ins.
    /// </summary>
    internal interface ITeltaTroProHost
  {
    /// <summary>
    /// Host-side counterpart of ITeltaTroPro.Ribbon. The Host* members give the host UI objects that
    /// the public properties expose to add-ins.
    /// </summary>
    IRibbon HostRibbon { get; }

    ITitleBar HostTitleBar { get; }

    IStatusBar HostStatusBar { get; }

    IRibbonBackStage HostBackStage { get; }

    IRibbonQuickAccessToolbar HostQuickAccessToolbar { get; }

    IDockingManager HostDockingManager { get; }

		/// <summary>
		/// Same signature as ITeltaTroPro.GetFloatingWindowRibbon, so the public call can pass the
		/// window straight through.
		/// </summary>
		IRibbon GetFloatingWindowRibbon(IWindowInfo window);

    /// <summary>
    /// The parameter is named notify here and notification on ITeltaTroPro.ShowNotification; the type
    /// is the same.
    /// </summary>
    void ShowNotification(NotificationObject notify);

    /// <summary>
    /// The window events below are raised by the host. Handlers receive IWindowInfo or event args
    /// and not native handles.
    /// </summary>
    event EventHandler<WindowActivatedEventArgs> WindowActivated;

		event EventHandler<WindowStateChangedEventArgs> WindowStateChanged;

    event EventHandler<IWindowInfo> WindowShowing;

    event EventHandler<IWindowInfo> WindowClosed;

		/// <summary>
		/// Raised before WindowClosed. Listen here for a window that is about to close;
		/// WindowClosed is for one that is gone.
		/// </summary>
		event EventHandler<IWindowInfo> PreviewWindowClosing;

		event EventHandler<IWindowInfo> WindowCreated;

		/// <summary>
		/// The sender argument is the ITeltaTroControl whose help was executed.
		/// </summary>
		event EventHandler<ITeltaTroControl> HelpExecuted;

		event EventHandler<NotificationEventArgs> NotificationClicked;

    event EventHandler<KeyBoardEventArgs> KeyPressed;

    event EventHandler<string> SelectedRibbonTabChanged;

    event EventHandler<LiApiCredentialsEventArgs> LiApiCredentialsChanged;

    /// <summary>
    /// Raised when the application is exiting. The event args type carries the exit details.
    /// </summary>
    event EventHandler<TeltaTroProExitingEventArgs> TeltaTroProExiting;

		void OpenHelp(int contextId);

		/// <summary>
		/// Takes a WPF ICommand, while the public SetHelpButtonCommand takes an ICommandContract.
		/// Any adapter between the two sits outside this interface. Both parameters default to
		/// null.
		/// </summary>
		void SetHelpButtonCommand(System.Windows.Input.ICommand helpButtonCommand = null, string helpButtonToolTip = null);

    /// <summary>
    /// Passing true turns the topmost behaviour on and false turns it off.
    /// </summary>
    void ToggleWindowTopmostBehavior(bool toggleTopmostOn);

    /// <summary>
    /// Mirrors ITeltaTroPro.SetWorkspaceDirty. Passing true marks the workspace as needing a save
    /// prompt on exit.
    /// </summary>
    void SetWorkspaceDirty(bool dirty);
  }
}
