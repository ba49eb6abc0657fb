using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows;
using System.Windows.Input;
using System.Windows.Markup;
using TeltaTro.Types.Data;

namespace TeltaTro.Types
{
    /// <summary>
    /// TeltaTro Application properties and methods.
    /// </summary>
    public interface ITeltaTroApplication
    {
        /// <summary>Get the main TeltaTro WPF Window</summary>
        Window MainWindow { get; }

        /// <summary>
        /// Gets the main application window handle that a user can parent their WinForm windows to from a VB, C# or C/C++ add-in in TeltaTro.
        /// </summary>
        IntPtr WinFormHandle { get; }

        /// <summary>
        /// Gets the MapBasic version of the HwndFrame on MainWindow.
        /// </summary>
        IntPtr MainHwnd { get; }

        /// <summary>
        /// Gets the application's events.
        /// </summary>
        IApplicationEvents Events { get; }

        /// <summary>
        /// Gives the list of windows currently open in the application.
        /// </summary>
        IWindowList Windows { get; }

        /// <summary>
        /// Gets the application's catalog.
        /// </summary>
        ICatalog Catalog { get; }

        /// <summary>Access to TeltaTro's script functionality</summary>
        [MapBasicAlias("Scripts")]
        ITeltaTroScripts Scripts { get; }

        /// <summary>
        /// Access to the maps currently open in TeltaTro
        /// </summary>
        [MapBasicAlias("Maps")]
        IMaps Maps { get; }

        /// <summary>
        /// Executes a script in TeltaTro and optionally (if required) prompts the user to enter the parameters
        /// required by the script.
        /// </summary>
        /// <param name="script">An object representing a valid TeltaTro script.</param>
        /// <param name="promptForVariables">If true then the user will be prompted for any parameters that the script requires.
        /// If false the script will run using the default parameters as defined within the script.</param>
        /// <returns>An ITable object representing table that may have been created by the script. The returned object
        /// will be null if the script execution did not produce a resulting table.</returns>
        ITable ExecuteScript(ITeltaTroScript script, bool promptForVariables = true);

        /// <summary>
        /// This method presents a dialog box with a response section constructed as a scrollable list of variables and data types.
        /// The user enters valid data for each of the variables defined as IN and OUT directly into the dialog box.
        /// Dictionary of valid variable names and data types to present to the user.
        /// The title of the dialog box which will be shown to the user.
        /// </summary>
        /// <param name="title">The title of the dialog box which will be shown to the user.</param>
        /// <param name="variables">Dictionary of valid variable names and data types to present to the user.</param>
        /// <param name="dialogProperties">Dictionary of valid TeltaTroDlg tags and values</param>
        bool Input(string title, IEnumerable<IDictionary<string, object>> variables,
                   IDictionary<string, object> dialogProperties = null);

        /// <summary>
        /// Returns a list representing a list of connections currently in TeltaTro.
        /// </summary>
        IList<IConnection> Connections { get; }

        
        /// <summary>
        /// Returns a list of TeltaTro.Types.IMapBasicApplication representing registered apps.
        /// </summary>
        IList<IMapBasicApplication> MapBasicApplications { get; }

        /// <summary>
        /// Returns a list of TeltaTro.Types.IMapBasicApplication representing
        /// add-ins that are registered AND enabled within TeltaTro.
        /// </summary>
        IList<IMapBasicApplication> RegisteredMapbasicApplication { get; }

        /// <summary>
        /// Provides access to the context menu system in TeltaTro
        /// </summary>
        INativeContextMenus ContextMenus { get; }

        /// <summary>
        /// Provides access to the current collection of BackgroundTasks.
        /// </summary>
        ITeltaTroTasks BackgroundTasks { get; }

        /// <summary>
        /// User:Provides access to various notification fucntionality.
        /// </summary>
        INotifications Notifications { get; }

        #region DockingManager 

        /// <summary>
        /// Adds WPF control to Docking Manager
        /// </summary>
        /// <param name="el">WPF control to be added to Docking Manager Window. UI element, which can be WPF usercontrol / Grid / WPF window
        /// Dockable WPF control</param>
        /// <param name="caption">The caption in string format to be displayed on the Docking Manager Window</param>
        /// <param name="properties">(Optional)Docking Manager window properties for the control.</param>
        /// <returns>Docking Window Info.</returns>
        IWindowInfo RegisterUserControl(FrameworkElement el, string caption, IEnumerable<KeyValuePair<string, string>> properties = null);

        /// <summary>
        /// Adds Control to Docking Manager
        /// </summary>
        /// <param name="hwndIntPtr">Gets the IWindowInfo associated with the spplied HWND(HwndIntPtr). This can return with window property set to CustomDockableWnd
        /// or WFControlDockableWnd depending on the nature of control associated with the HWND.
        /// HWND of WPF control to be associated to Docking Manager Window. Could be a UI element with well-defi ned HWND(such as Grid) / WPF window with HWND</param>
        /// <param name="caption">The caption in string format to be displayed on the Docking Manager Window</param>
        /// <param name="properties">(Optional) The Docking Manager window properties for the control. Supported Property Names are "CanAutoHide", "CanClose", 
        /// "CanDockLeft", "CanDockRight", "CanDockTop", "CanDockBottom", "CanShowMenu", "CanRename", 
        /// "DefaultDockLocation" (Values: "Top", "TopLeft", "TopRight", "Bottom", "BottomLeft", "BottomRight", "Left", "LeftTop", "LeftBottom",
        /// "Right", "RightTop" or "RightBottom)
        /// "MinWidth", "MinHeight", "MaxWidth", "MaxHeight", "IsIndependent" (Values true or false)  </param>
        /// <returns>Docking Window Info.</returns>
        IWindowInfo RegisterUserControl(IntPtr hwndIntPtr, string caption, IEnumerable<KeyValuePair<string, string>> properties = null);

        /// <summary>
        /// This overload takes content as a NativeHandleContractInsulator, so a control can be
        /// registered across the add-in boundary.
        /// </summary>
        IWindowInfo RegisterUserControl(NativeHandleContractInsulator elHandle, string caption, IEnumerable<KeyValuePair<string, string>> properties = null);
        #endregion

        /// <summary>
        /// Creates the window from a MapBasic statement instead of a control.
        /// </summary>
        IWindowInfo CreateUnattachedWindow(string mapBasicStatement);

        /// <summary>
        /// Marks the table in use
        /// </summary>
        /// <param name="tableAlias">The table alias to mark in use</param>
        /// <param name="writeAccess">true if we need write capabilities, false otherwise</param>
        /// <param name="inUse">Value to set the in use flag, true to set in use, false otherwise</param>
        /// <param name="token">A string that must be used when calling NotifyTableChanged and IsTableInUse.</param>
        bool MarkTableInUse(string tableAlias, bool writeAccess, bool inUse,string token);

        /// <summary>
        /// outFiles is supplied by the caller and receives the names of the files written; width
        /// and height are given with their own unit strings.
        /// </summary>
        bool ExportTimeSeriesImages(int winId, string fileName, int suffix, string dirLocation, string format, double width, string widthUnit, double height, string heightUnit, int resolution, bool exportTimeSlider, List<string> outFiles);

        /// <summary>
        /// This overload has no size arguments, unlike the one above.
        /// </summary>
        bool ExportTimeSeriesImages(int winId, string fileName, int suffix, string dirLocation, string format, bool exportTimeSlider, List<string> outFiles);

        /// <summary>
        /// Checks if the table is marked in use.
        /// </summary>
        /// <param name="tableAlias">The table alias to check</param>
        /// <returns>Returns true if the table is marked in use otherwise false</returns>
        bool IsTableInUse(string tableAlias);

        /// <summary>
        /// This method should be used after you are done using the table and before the table is closed.
        /// </summary>
        /// <param name="alias">The table alias which has been marked to be in use previously</param>
        bool NotifyTableChanged(String alias);

        ///<summary>
        ///Allows you to run an arbitrary MapBasic command. This will not send an error to MapBasic's error
        ///system. This can be used to change location or zoom.
        ///</summary>
        ///<param name="command">The MapBasic command to execute</param>
        ///<param name="echo">Whether to echo this command back to the MapBasic command window</param>
        ///<param name="reportErrorsToMapBasic">Whether or not errors should be reported to the MapBasic error handler.</param>
        ///<exception cref="TeltaTro.Types.NativeExecutionException"></exception>
        void RunMapBasicCommand(string command, bool echo = true, bool reportErrorsToMapBasic = true);

        /// <summary>
        /// Allows you to run an arbitrary MapBasic command or function. This will not send an error to MapBasic's error
        ///system. This can be used to change location or zoom.
        /// </summary>
        ///<param name="command">The MapBasic command to execute</param>
        /// <param name="reportErrorsToMapBasic">Whether or not errors should be reported to the MapBasic error handler.</param>
        /// <returns>the results from the MapBasic command(s) executed. Do not execute *any* commands that may
        /// alter or change the TeltaTro environment. </returns>
        string EvalMapBasicCommand(string command, bool reportErrorsToMapBasic = true);

        /// <summary>
        /// Method to create smart text adornment in map using MapBasic command. 
        /// Multiple adornment if user tries to add mutiple.
        /// Smart map text adornment is text that shows environmental information on the map Name and other details in session.
        /// </summary>
        /// <param name="relativePos">Adornment Relative Position tokens, left top 0, left bottom 1, right top 2, right bottom 3. Use default=1 if other input values are undefined</param>
        /// <param name="border">To have a background border boxing the smarttext adornment on the map. Use default=false if other input values are undefined</param>
        /// <param name="fontClause">Font MapBasic clause, e.g "Font(“Arial”, 1, 12, 0, 16777215)". Use default=“” if other input values are undefined </param>
        /// <param name="smartText">SmartText text can be formatted with special tokens.
        /// ': $Scale': $mapper().Scale
        /// ': $CoordSys Name': CoordSys Name
        /// ': $Now': Time().DateTimeFormat(“yyyymmdd”)
        /// ': $GPS Position': $g.Position.Latitude $g.Position.Longitude
        /// ': $Utm Zone': $g.Position.ZoneNumber $g.Position.Band
        /// ': $LAT/LONG': Latitude xx³yy.yyy' Longitude xx³yy.yyy' with “³” symbol included
        /// ': $LAT/LONG Min': Latitude xx.ffffff' Longitude xx.ffffff' in decimal degrees
        /// ': $MGRS': $g.Position.MgrsIdentifier easting (5 digits) northing (5 digits)
        /// ': $Frame Millimeters': Maps.Frame.ReturnSizeUnit($ft, $d1, $d2 , “mm”)
        /// ': $Frame Centimeters': Maps.Frame.ReturnSizeUnit($ft, $d1, $d2 , “cm”)
        /// ': $Frame Inches': Maps.Frame.ReturnSizeUnit($ft, $d1, $d2 , “in”)
        /// ': $Frame Points': Maps.Frame.ReturnSizeUnit($ft, $d1, $d2 , “pt”)
        /// </param>
        /// <param name="windowId">MIWindow(0) to get window number. Use MapperInfo(0, MAPPER_INFO_FRONTWINDOW) if other input values are undefined</param>
        void CreateSmartTextAdornment(string smartText, int windowId, AdornmentRelativePosition relativePos, bool border, string fontClause);

        /// <summary>
        /// Method is to replace the smarttext message of the adornment text, if smart text adornment exists. 
        /// Error if no smart text adornment present
        /// </summary>
        /// <param name="windowId">MIWindow(0) to get window number. Use MapperInfo(0, MAPPER_INFO_FRONTWINDOW) if other input values are undefined</param>
        /// <param name="smartText">SmartText text can be formatted with special tokens.
        /// ': $Scale': $mapper().Scale
        /// ': $CoordSys Name': CoordSys Name
        /// ': $Now': Time().DateTimeFormat(“yyyymmdd”)
        /// ': $GPS Position': $g.Position.Latitude $g.Position.Longitude
        /// ': $Utm Zone': $g.Position.ZoneNumber $g.Position.Band
        /// ': $LAT/LONG': Latitude xx³yy.yyy' Longitude xx³yy.yyy' with “³” symbol included
        /// ': $LAT/LONG Min': Latitude xx.ffffff' Longitude xx.ffffff' in decimal degrees
        /// ': $MGRS': $g.Position.MgrsIdentifier easting (5 digits) northing (5 digits)
        /// ': $Frame Millimeters': Maps.Frame.ReturnSizeUnit($ft, $d1, $d2 , “mm”)
        /// ': $Frame Centimeters': Maps.Frame.ReturnSizeUnit($ft, $d1, $d2 , “cm”)
        /// ': $Frame Inches': Maps.Frame.ReturnSizeUnit($ft, $d1, $d2 , “in”)
        /// ': $Frame Points': Maps.Frame.ReturnSizeUnit($ft, $d1, $d2 , “pt”)</param>
        void SetSmartTextAdornmentText(int windowId, String smartText);

        /// <summary>
        /// Method to replace smarttext adornment position, if smart text adornment exists.
        /// Error if no smart text adornment is found.
        /// </summary>
        /// <param name="windowID">MIWindow(0) to get window number. Use MapperInfo(0, MAPPER_INFO_FRONTWINDOW) if other input values are undefined</param>
        /// <param name="relativePos">Adornment Relative Position tokens, left top 0, left bottom 1, right top 2, right bottom 3. Use default=1 if other input values are undefined</param>
        void SetSmartTextAdornmentPosition(int windowID, AdornmentRelativePosition relativePos);

        /// <summary>
        /// Method to replace existing smarttext adornment border, if smartext adornment exists.
        /// Error if no smart text adornment is found.
        /// </summary>
        /// <param name="windowID">MIWindow(0) to get window number. Use MapperInfo(0, MAPPER_INFO_FRONTWINDOW) if other input values are undefined</param>
        /// <param name="border">To have a background border boxing the smarttext adornment on the map. Use default=false if other input values are undefined</param>
        void SetSmartTextAdornmentBorder(int windowID, bool border);

        /// <summary>
        /// Method to replace exsiting smarttext adornment font, if smarttext adornment exists.
        /// Make no changes, if Otherwise.
        /// </summary>
        /// <param name="windowID">MIWindow(0) to get window number. Use MapperInfo(0, MAPPER_INFO_FRONTWINDOW) if other input values are undefined</param>
        /// <param name="fontClause">Font MapBasic clause, e.g "Font(“Arial”, 1, 12, 0, 16777215)". Use default=“” if other input values are undefined</param>
        void SetSmartTextAdornmentFont(int windowID, string fontClause);

        /// <summary>
        /// Initializes an instance of CommandBindings. Usefull for WPF windows. If not working with WPF simply use new CommandBindings() to create your object.
        /// </summary>
        /// <param name="exec">the executing command</param>
        /// <param name="canExec">the can execute command</param>
        /// <returns>a new instance of a CommandBindings object.</returns>
        CommandBindingCollection InitializeCommandBindings(ExecutedRoutedEventHandler exec, CanExecuteRoutedEventHandler canExec);        

        /// <summary>
        ///  Call this method to register a custom tool with your command 
        /// </summary>
        /// <param name="ctrl">On WPF Control's loaded event handler,usually a WPF Button</param>
        /// <param name="command">Command param that will be called when custom tool is being used on map (mouse down and move)</param>
        /// <param name="commandParam">command param to be passed when Command param executes</param>
        /// <param name="drawMode">set of TeltaTro integer DRAWMODE_xxx constants (raster output and rubber draw modes) that your custom tool supports. 
        //  Use DRAW_MODE_xxx, where xxx can be DEFAULT, LAYER, TRANSPARENT, TRANSLUCENT, RUBBER_ELLIPSE, RUBBER_LINE, RUBBER_POINT, RUBBER_RECT, RUBBER_ROUND_RECT</param>
        /// <param name="cursodId">resource id of the custom cursor, that will be used when custom tool becomes active and Cursor param is not used. Pass "-1" for default pointer</param>
        /// <returns>unique custom tool id</returns>
        int RegisterCustomTool(System.Windows.Controls.Control ctrl, ICommand command, object commandParam, int drawMode = 33, string cursodId = "-1",bool bModifierKey=false);

        /// <summary>
        /// Call this method to disable the custom tool with specified id.
        /// </summary>
        /// <param name="toolId">that was returned by previously called RegisterCustomTool</param>
        void UnRegisterCustomTool(int toolId);

        /// <summary>
        /// Activates custom tool with specified id and deactivates others.
        /// </summary>
        /// <param name="toolId">of the registered custom tool, that will be used when you need to set current custom tool without user interaction</param>
        void SetCurrentCustomTool(int toolId);

        /// <summary>
        /// Registers your custom command to TeltaTro command with specified id. 
        /// Your command becomes an item in Run Menu command list 
        /// </summary>
        /// <param name="commandId">API command id less than TeltaTro.Framework.Commands.CommonCommandIds.UnknownCommand </param>
        /// <param name="command">command, that must implement ICommand interface</param>
        void RegisterRunMenuCommand(int commandId, ICommand command);

        /// <summary>
        /// Unregisters custom command from TeltaTro run command list
        /// </summary>
        /// <param name="commandId">specified at registration time</param>
        void UnregisterRunMenuCommand(int commandId);

        /// <summary>
        /// Sets Icon as Uri format
        /// </summary>
        Uri Icon { set; }

        /// <summary>
        /// Returns window id of the Active window.
        /// </summary>
        /// <returns>windows id</returns>
        int GetActiveWindow();

        /// <summary>
        /// Sets teltatro window active to window id specified
        /// </summary>
        /// <param name="windowId">that will become active.</param>
        /// <returns>the active window windows id</returns>
        int SetActiveWindow(int windowId);
        
        /// <summary>
        /// Process a TeltaTro Command URI.
        /// </summary>
        /// <param name="commandUri">string to be parsed.</param>
        bool ProcessCommandUri(string commandUri);

        /// <summary>
        /// Gets a diction of keyboard shortcuts per window type
        /// </summary>
        IDictionary<WindowType, IDictionary<char, MappedKeyCommand>> WindowKeyShortcuts { get; }

        /// <summary>
        /// Allows the contract between AddIn & Application to open a workspace
        /// </summary>
        /// <param name="workspacePath">path to a workspace to open</param>
        /// <param name="noMru">opens the passed in workspace without adding it to the MRU.</param>
        void OpenWorkspace(string workspacePath, bool noMru = true);

        /// <summary>
        /// Current workspace.
        /// </summary>
        string CurrentWorkspace { get; }

        /// <summary>
        /// Contract command to close All
        /// </summary>
        /// <param name="interactive">Whether a user can interact or not on Closing</param>
        void CloseAll(bool interactive = false);

        /// <summary>
        /// Contract method to save the Icon of the symbolset specified with the symbolset name
        /// </summary>
        /// <param name="symbolSetName">symbolset name used to identify symbols in a symbol set
        /// Found in DisplayOptions.SymbolSets [Idx].Name </param>
        /// <param name="filepath">file path to save the icon to</param>
        void SaveSymbolsetIcon(string symbolSetName, string filepath);

        /// <summary>
        /// Flag the current workspace "dirty". 
        /// When the workspace is flagged as dirty closing TeltaTro will prompt the user with the "In Use" dialog
        /// whether or not to save the workspace.
        /// </summary>
        /// <param name="dirty">sets the dirty state of the workspace</param>
        void SetWorkspaceDirty(bool dirty);

        /// <summary>
        /// Returns the access token to access the licence information in the Location Intelligence cloud service
        /// </summary>
        /// <returns>access_token (if available else null)</returns>
        string GetLiApiAccessToken(Window parentWindow = null);

        /// <summary>
        /// Returns the global unique identifier tied to the user's account.
        /// </summary>
        /// <returns>pb_id (if available else null)</returns>
        string GetPbId(Window parentWindow = null);

        /// <summary>
        /// Returns the global unique identifier token for the user's account.
        /// </summary>
        /// <returns>pb_id_token (if available else null)</returns>
        string GetPbIdToken(Window parentWindow = null);

        /// <summary>
        /// Checks if the feature is licensed or not for the current user
        /// </summary>
        /// <returns> true if the feature is licensed for the current user, else false</returns>
        bool IsFeatureLicensed(string feature);
        /// <summary>
        /// Notifies TeltaTro Pro when the Subscription has changed.
        /// </summary>
        void NotifySubscriptionChanged();
    }    
}
