using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Drawing;
using System.ComponentModel;
using System.Xaml;

namespace TeltaTro.MelsaNex
{
    // Structure to interface with MapBasic custom functions

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct MBFcnInfo
    {
    /// the name of the MapBasic Function
        [MarshalAs(UnmanagedType.LPStr)]
        public String name;
    /// the description of the MapBasic Function
        [MarshalAs(UnmanagedType.LPStr)]
        public String description;
    /// the return type of the MapBasic Function
        public int returnType;
    /// Total number of paramters in execution statement
        public int numParameters;
    }
    /// <summary>
    /// Contract the host implements so add-ins can build button pads, menus and ribbons;
    /// identifiers such as tab and pad names are passed as strings and matched by the host.
    /// </summary>
    public interface ITeltaTroExtensibility {

        #region "Button Pad"
        /// <param name="btnPad">buttonPadParam will have Floating Pos in ScreenSpace as input,it will be the out bounds + header.width + handle around it in WorldSpace, App will subtract headerWidth accordingly when asked</param>
        bool CreateButtonPad(UIntPtr handle, TeltaTro.MelsaNex.ButtonPadParam btnPad);

        /// <summary>
        /// When bResetAll is true the pad is recreated in its default state; the return value
        /// reports whether the pad could be created.
        /// </summary>
        bool CreateDefaultButtonPad(string name, Int32 id, bool bResetAll, string tabName);

        void AlterButtonPadShow(string tabName, string name, bool bShow);

        void AlterButtonPadModify(string tabName, string name, string caption);

        bool AlterButtonPadDestroy(string tabName, string name);

        /// <summary>
        /// The handle identifies the calling MapBasic application, so the added button can be tied
        /// to that caller.
        /// </summary>
        void AlterButtonPadAdd(UIntPtr handle, string tabName, string name, TeltaTro.MelsaNex.ButtonDefinition btn);

        void AlterButtonPadRemove(string tabName, string name, Int32 id);

        #endregion

        #region "Menus"
        /// <summary>
        /// The list order is the order in which the entries are handed to the host.
        /// </summary>
        void CreateMenuBar(List<TeltaTro.MelsaNex.ContextMenuStruct> menuBar);

        bool AlterMenuAdd(int menuId, Int32 mode, TeltaTro.MelsaNex.ContextMenuStruct menu);

        bool AlterMenuRemove(Int32 fromMenuId, Int32 mode, Int32 whichId);

        void AlterMenuItemCaption(Int32 id, bool isUser, string newCaption);

        void AlterMenuItemCommand(Int32 id, bool isUser, string newCommand);

        void CreateMenu(int menuId, Int32 mode, List<TeltaTro.MelsaNex.ContextMenuStruct> menu);

        void MenuBarCommand(bool bShow);

        /// <summary>
        /// menuInfo is passed by ref so the host can fill it in; its contents are meaningful only
        /// when the call returns true.
        /// </summary>
        bool MenuItemInfo(Int32 id, ref TeltaTro.MelsaNex.ContextMenuStruct menuInfo);

        Int32 GetButtonPadId(Int32 id);
        #endregion

        #region Ribbon

        //create ribbons
        bool CreateRibbonTab(IDictionary<string, object> ribbon, bool create, IDictionary<string, Tuple<object, object>> controlMap);

        /// <summary>
        /// The controlMap pairs each control name with two objects and is shared by the create,
        /// attach, clear and handler methods so they work on the same control set.
        /// </summary>
        bool CreateRibbonContextualTabGroup(IDictionary<string, object> dictionary, bool create, IDictionary<string, Tuple<object, object>> controlMap);

        //attach/detach ribbons
        bool SetRibbonControl(
            object control,
            IDictionary<string, object> controlDictionary,
            IDictionary<string, Tuple<object, object>> controlMap);

        //get ribbon control properties
        bool GetRibbonControlProperty(string name, object control, string property, out object result);

        /// <summary>
        /// The indexer is typed as object so that either a position or a key can select an item in
        /// the named collection.
        /// </summary>
        bool GetRibbonControlItemProperty(object control, string collection, string property, object indexer, out object result);

        //remove ribbons
        bool ClearRibbon(IDictionary<string, object> ribbonDict, IDictionary<string, Tuple<object, object>> controlMap);

        //create builtin controls
        void InitBuiltInControls(IDictionary<string, object> controlMap, int windowId = -1);

        /// <summary>
        /// Returns whether the objects held in the map could be released.
        /// </summary>
        bool ClearObjectsInMap(IDictionary<string, Tuple<object, object>> map);

        bool GetTaskProperty(int taskId, string property, out object result);

        bool ExecuteTaskOperation(int taskId, string operation);

        object GetQualifiedNameControl(string fullName);

        bool ExecuteRibbonControlHandler(object control, IDictionary<string, object> controlDictionary);
        #endregion
    }

    /// <summary>
    /// Host-side services used inside the application; the members hidden with EditorBrowsable
    /// Never stay callable but are kept out of IntelliSense.
    /// </summary>
    public interface ITeltaTroApplicationInternal {

        #region Show App Dialog From Here, Let Application handle events accordingly

        bool ShowSelectByLocationDialog(IntPtr owner, string strDistanceUnits, bool initWithSelection);

        bool ShowSelectByAttributeDialog(IntPtr owner, bool initWithSelection);

        /// <summary>
        /// executingMB is passed by ref so the dialog can hand back the MapBasic statement it
        /// built; with bReturnMBOnly set, only the statement is returned. A layerId of -1 means no
        /// specific layer.
        /// </summary>
        bool ShowLayerTimeDialog(IntPtr owner, int mapWin, ref string executingMB, int layerId = -1, bool bReturnMBOnly = false);

        bool ShowExportTimeSeriesDialog(IntPtr owner, IntPtr mapWin);

        /// <summary>
        /// Shows the Symbol Editor
        /// </summary>
        /// <param name="owner">parent window to the dialog</param>
        /// <param name="prop">properties to initialize dialog with</param>
        /// <param name="mixedToolName">map tool name</param>
        /// <param name="changedToolName">new map tool name</param>
        /// <returns>true for OK false for cancel</returns>
        bool ShowSymbolDialog(IntPtr owner, ref object prop, UInt32 mixedToolName, ref UInt32 changedToolName);

        void OpenPreferenceManagedDialog(int commandId);

        #endregion

        #region Create App User Controls

        /// <summary>
        /// isWindowReparented reports whether the host moved the window under a new parent; hwnd
        /// defaults to IntPtr.Zero when no native window is supplied.
        /// </summary>
        void CreateUserControl(int winType, int windowId, DockingWindowState state, System.Drawing.Rectangle position, bool behind, out bool isWindowReparented, IntPtr hwnd = default(IntPtr));

        /// <summary>
        /// Both out parameters are returned together so the caller gets the two explorer controls
        /// in one call.
        /// </summary>
        void CreateWorkspaceExplorer(int winType, int windowId, DockingWindowState state, System.Drawing.Rectangle position, out FrameworkElement lcControl, out FrameworkElement tlControl, IntPtr hwnd = default(IntPtr));

        void DestroyWorkspaceExplorerContent();

        void CreateWorkspaceExplorerContent(out FrameworkElement lcControl, out FrameworkElement tlControl);

        #endregion

        #region context menu

        void EmbeddedWindowCreated(int winId, int winType, int intoWinId, bool activatable);

        void CloseContextMenu(int winId, int winType, int menuId);

        void OpenContextMenuOrRePositionContextMenu(int winType, int menuId, double x, double y);

        void OpenMapperWpfContextMenu(double x, double y);

        ContextMenu GetContextMenu(int menuId);
        #endregion

        #region windows

        int GetCurrentDocumentWindowId();

        void SetCurrentDocumentWindowId(int windowId);

        /// <summary>
        /// The window given here is excluded when the next document window is chosen.
        /// </summary>
        void SetNextDocumentWindowId(int ignoreWindowId); //Next Active MapperWindow after this window is closed

        int GetActiveWindow();

        int SetActiveWindow(int windowId);

        bool ShowWindow(int windowId, bool show);

        bool IsWindowShown(int windowId);

        void CloseWindow(int windowId);

        void PreviewCloseWindow(int windowId);
        #endregion

        #region status bar
        void SetStatusFieldText(int nField, string statusBarFieldText);

        void SetStatusFieldVisibility(int nField, bool bShow);

        void ConfigureStatusField(int windowId, int winType);

        /// <summary>
        /// A field of -1 means no single field is chosen; the result is an array so that more than
        /// one field's text can be returned.
        /// </summary>
        string[] GetStatusFieldText(int field = -1);
        #endregion

        #region commands
        void PostCommand(string command);
        #endregion

        #region notifications

        void NotifyWinChanged(int win);

        void NotifyWorkspaceOpening(String path);

        void NotifyWorkspacesOpened(String path, bool bAutoLoad);

        void NotifyMultipleWorkspaceAsUntitled(bool value);

        void NotifyStartupWorkspace(bool value);

        void NotifyWorkspaceSaved(String path, List<int> worWinList, bool bChangeCurrentWorkspace);

        bool NotifyPreviewWorkspaceOpening(String path);

        bool NotifyCloseAllForWorkspace(bool bInteractive);

        void NotifyMruChanged();

        void NotifyConnectionsChanged();

        void NotifyProgramsChanged();

        void NotifyPreferencesChanged();

        void NotifyToolAdded();

        void NotifySelectionChanged(Int16 selectionType, int rowId, bool bInt);

        void NotifyLayerSelectionChanged(IEnumerable<KeyValuePair<Int32, Int32>> mapLayerPairs);

        /// <summary>
        /// The handle and object map let the host release what the terminating MapBasic application
        /// created.
        /// </summary>
        void NotifyMbApplicationTerminating(UIntPtr handle, IDictionary<String, Tuple<object, object>> objectMap);

        void NotifyWorkspaceDirtyEvents(bool bIgnore);
        #endregion

        #region notification toast
        /// <summary>
        /// timeToShow sets how long the bubble stays up; with addToList set, the message is also
        /// kept in the notification list.
        /// </summary>
        void ShowNotificationBubble(string message, System.Windows.Point location, int timeToShow, bool addToList = false);
        #endregion

        #region ribbons

        void InvalidateRequery(int commandId);

        void SetChecked(int commandId, bool bChecked);

        bool IsChecked(int commandId);

        void EnableControl(Int32 id, bool bEnabled);

        void InvokeCommandById(Int32 id);

        void InvokeCustomToolCommand(Int32 id);

        #endregion

        #region Docking Window
        void EnterModal(bool bModal);

        int GetWindowDockState(int winId);

        void SetFrontDropTargetWindow(int winId);

        void SetNextActiveWindow();

        void SetApplicationTitle(string title);

        void SetWindowProperty(int windowId, int property, string value);

        /// <summary>
        /// The caller picks the return type; it must match the type the host stores for that
        /// property.
        /// </summary>
        TReturnType GetWindowProperty<TReturnType>(int windowId, int property);

        bool IsWindowInDefaultState(int windowId);
        #endregion

        #region Workspace
        void NotifyResetWorkspaceStatus();

        void NotifyWorkSpaceLocationChanged(String path);
        #endregion

        #region MB-Commands

        /// In case of Native Mdi, Rect is relative to Client Area of the window
        Rect GetApplicationClientRect();

        [EditorBrowsable(EditorBrowsableState.Never)]
        void HandleMruPick(Int32 id, Int16 flag);

        [EditorBrowsable(EditorBrowsableState.Never)]
        void HandleConnectionPick(String connectionName);

        [EditorBrowsable(EditorBrowsableState.Never)]
        bool ShowLayerTabs();

        [EditorBrowsable(EditorBrowsableState.Never)]
        string GetMapBasicVariable(UIntPtr handle, String name);

        [EditorBrowsable(EditorBrowsableState.Never)]
        void SetMapBasicVariable(UIntPtr handle, String name, String value);

        [EditorBrowsable(EditorBrowsableState.Never)]
        bool IsApplicationActive(String name);

        [EditorBrowsable(EditorBrowsableState.Never)]
        void EndApplication(String applicationName);

        bool IfEventSuspended(int whichEvent);

        [EditorBrowsable(EditorBrowsableState.Never)]
        void HideRibbon();
        #endregion

        bool IsTeltaTroApplication { get; }

        ITeltaTroExtensibility TeltaTroExtensibility { get; }

        bool IsMiniToolBarDropDownOpened { get; set; }

        void NotifyToolChanged(int toolId, int drawMode);

        bool IsAppInitialized { get; }

        Int16 ShowPreferredViewDialog();

        bool IsWindowSelectedTab(int windowId);

        bool IsWindowTopmost(int windowId);

        void ToggleWindowTopmostBehavior(bool toggleTopmost);

        /// <summary>
        /// commandId is valid only when the method returns true.
        /// </summary>
        bool GetWindowShortcutCommand(int windowType, char key, bool control, bool shift, out Int32 commandId);

        void NotifyUserInstallerBackup(string folder);

        bool ProcessCommandUri(string commandUri);

        /// <summary>
        /// Only sql is required; by default the script is just recorded as recent, with no browse,
        /// map or find.
        /// </summary>
        void AddScript(
            string sql,
            string application = null,
            bool browse = false,
            bool map = false,
            bool find = false,
            bool markRecent = true);

        bool RunScript(string file);

        bool RunPythonScript(string file);

        bool PreProcessPyFile(string file);

        bool InputDialog(string caption, string prompt, ref string value, string type = "string", string properties = null, string valuesExpr = null);

        bool OgrOptionsDialog(IDictionary<string, object> dictionary, bool showOnlyDriverOptions = false);

        bool SaveCopyAsMultiTableDialog(IDictionary<string, object> dictionary);

        /// <summary>
        /// blockSize defaults to 16384; the optional csys and OGR strings may be null, and prefView
        /// -1 means no preferred view is requested.
        /// </summary>
        int BackgroundMDALSaveCopyAs(string inputTab, string outputTab, string type, int charset,
            string csys = null, short prefView = -1, ushort blockSize = 16384,
            string callingMBSub = null, UIntPtr callingMBSubHandle = default(UIntPtr),
            string ogrDriver = null, string ogrLayerCreateOptions = null, string ogrDriverCreateOptions = null);

        /// <summary>
        /// The three lists are filled by the call; by default read-only drivers are included and
        /// the result is ordered.
        /// </summary>
        bool GetAllOgrFilters(List<string> ogrFilters, List<string> ogrDrvName, List<string> ogrDrvExtension, bool excludeReadOnly = false, bool ordered = true);

        bool OgrDriverAlwaysOpenAsMITab(string driver);

        bool ExportAsMultiTableDialog(IDictionary<string, object> dictionary, UIntPtr ptr);

        /// <summary>
        /// Every argument is passed by ref so the dialog can return the edited text, position,
        /// border and font together.
        /// </summary>
        bool ShowSmartTextDialog(ref string smartText, ref int relativePos, ref bool positionedRelatively, ref bool border, ref string txtFont);

        void PrintTimeSlider(int windowId, double hRes, double vRes, string path, int imageFormat);

        bool IsTimeSeriesPlaying(int windowId);

        void SetWorkspaceClean();
    }
}

namespace TeltaTro.MelsaNex.Controllers
{
    /// <summary>
    /// Implement this interface to control the behavior of your modal dialogs.
    /// </summary>
    /// <remarks>
    /// <para>
    /// The interface is mainly used by the class <see cref="TeltaTro.MiPro.Controllers.ModalDialog"/>.
    /// Use the method <see cref="TeltaTro.MiPro.Controllers.ModalDialog.Invoke(System.Windows.Controls.UserControl)">
    /// ModalDialog.Invoke</see> to display a modal dialog.
    /// </para>
    /// <para>
    /// If your <see cref="System.Windows.Controls.UserControl"/> implements this interface
    /// it will be notified using the methods <see cref="OnBeforeInvoked(ref IntPtr)"/> and
    /// <see cref="OnAfterDismissed"/>. These methods can be used to suspend / restore events as well as timers.
    /// </para>
    /// </remarks>
    public interface IModalDialogController
    {
        /// <summary>
        /// This method is called immediately before a modal dialog is displayed.
        /// </summary>
        /// <param name="owner">The owning window for the modal dialog.</param>
        void OnBeforeInvoked(ref IntPtr owner);

        /// <summary>
        /// This method is called immediately after a modal dialog has closed.
        /// </summary>
        void OnAfterDismissed();

        /// <summary>
        /// Defines the rectangle used for displaying the window at center.
        /// </summary>
        /// <param name="owner">The owing window for the modal dialog.</param>
        /// <param name="ownerRect">Rectangle of the owning window</param>
        /// <returns>true, if the ownerRect could be determined; otherwise false.</returns>
        bool OwnerRect(IntPtr owner, out Rect ownerRect);

        /// <summary>
        /// Interface method to display a help topic.
        /// </summary>
        void ShowDialogHelp();
    }
}

namespace TeltaTro.MelsaNex.Base
{
    /// <summary>
    /// represents the Paper Units
    /// </summary>
    public enum PaperUnits
    {
        /// <summary>
        /// Numeric values are explicit and fixed; persisted or marshalled values depend on them, so
        /// new units must be appended rather than renumbered.
        /// </summary>
        Pixels = 0,
        // inches
        Inches = 1,
        // centimeters
        Centimeters = 2,
        // millimeters
        Millimeters = 3,
        // picas
        Picas = 4,
        // points
        Points = 5
    }
    /// <summary>
    /// Implementations create a temporary XPS file and return its path as a string.
    /// </summary>
    public interface IXpsCreate
    {
        string CreateXpsTmpFile();
    }
}

namespace galnebex.Annotations
{
    /// <summary>
    /// Values are distinct powers of two apart from Default, so members combine with bitwise OR and
    /// are tested with HasFlag or a mask.
    /// </summary>
    [Flags]
    public enum ImplicitUseKindFlags
    {
        /// <summary>
        /// Default is the bitwise OR of Access, Assign and
        /// InstantiatedWithFixedConstructorSignature (1 | 2 | 4 = 7), so it does not include
        /// InstantiatedNoFixedConstructorSignature (8).
        /// </summary>
        Default = 7,
        Access = 1,
        Assign = 2,
        InstantiatedWithFixedConstructorSignature = 4,
        InstantiatedNoFixedConstructorSignature = 8,
    }

    [Flags]
    public enum ImplicitUseTargetFlags
    {
        /// <summary>
        /// Default shares the value 1 with Itself, so the two compare equal and a value of 1 prints
        /// as either name; Members is not part of the default.
        /// </summary>
        Default = 1,
        Itself = 1,
        Members = 2,
        /// <summary>
        /// WithMembers is 1 | 2 = 3, so testing it with HasFlag succeeds only when both Itself and
        /// Members are set.
        /// </summary>
        WithMembers = Itself | Members
    }
}
