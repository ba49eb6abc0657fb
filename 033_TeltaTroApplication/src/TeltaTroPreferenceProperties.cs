using System;
using TeltaTro.MelsaNex.Preferences;

namespace TeltaTro.Application
{
    /// <summary>
    /// Each property reads and writes the matching ProPrefs value directly; nothing is cached or
    /// validated here, so a read returns what is currently stored.
    /// </summary>
    public static class TeltaTroPreferenceProperties
    {
        #region Ribbon
        /// <summary>
        /// Any int is passed through unchanged; which values are accepted is decided by
        /// ProPrefs.Ribbon, not here.
        /// </summary>
        public static int TabTrackingType
        {
            get { return ProPrefs.Ribbon.TabTrackingType; }
            set { ProPrefs.Ribbon.TabTrackingType = value; }
        }

        /// <summary>
        /// Loading on startup and saving on exit are separate flags, so state can be saved without
        /// being restored, or restored from an earlier save.
        /// </summary>
        public static bool LoadRibbonStateOnStartup
        {
            get { return ProPrefs.Ribbon.LoadOnStartup; }
            set { ProPrefs.Ribbon.LoadOnStartup = value; }
        }

        public static bool SaveRibbonStateOnExit
        {
            get { return ProPrefs.Ribbon.SaveOnExit; }
            set { ProPrefs.Ribbon.SaveOnExit = value; }
        }

        public static bool HideKeyTip
        {
            get { return ProPrefs.Ribbon.HideKeyTip; }
            set { ProPrefs.Ribbon.HideKeyTip = value; }
        }
        #endregion

        #region Docking
        public static bool LoadDockingStateOnStartup
        {
            get { return ProPrefs.Docking.LoadOnStartup; }
            set { ProPrefs.Docking.LoadOnStartup = value; }
        }

        public static bool SaveDockingStateOnExit
        {
            get { return ProPrefs.Docking.SaveOnExit; }
            set { ProPrefs.Docking.SaveOnExit = value; }
        }
        #endregion
        #region Workspace Explorer
        public static bool ShowMaps
        {
            get { return ProPrefs.WorkspaceExplorer.ShowMaps; }
            set { ProPrefs.WorkspaceExplorer.ShowMaps = value; }
        }
        public static bool ShowTables
        {
            get { return ProPrefs.WorkspaceExplorer.ShowTables; }
            set { ProPrefs.WorkspaceExplorer.ShowTables = value; }
        }
        public static bool ShowWindows
        {
            get { return ProPrefs.WorkspaceExplorer.ShowWindows; }
            set { ProPrefs.WorkspaceExplorer.ShowWindows = value; }
        }
        public static bool ShowConnections
        {
            get { return ProPrefs.WorkspaceExplorer.ShowConnections; }
            set { ProPrefs.WorkspaceExplorer.ShowConnections = value; }
        }
        public static bool RememberSectionHeights
        {
            get { return ProPrefs.WorkspaceExplorer.RememberSectionHeights; }
            set { ProPrefs.WorkspaceExplorer.RememberSectionHeights = value; }
        }
        public static bool ShowToolWindows
        {
            get { return ProPrefs.WorkspaceExplorer.ShowToolWindows; }
            set { ProPrefs.WorkspaceExplorer.ShowToolWindows = value; }
        }
        #endregion

        #region Mapbasic
        /// <summary>
        /// Stored in the WorkspaceExplorer preference group even though it sits in the Mapbasic
        /// region.
        /// </summary>
        public static bool MapBasicOldCtrlKeyBehavior
        {
            get { return ProPrefs.WorkspaceExplorer.MapBasicOldCtrlKeyBehavior; }
            set { ProPrefs.WorkspaceExplorer.MapBasicOldCtrlKeyBehavior = value; }
        }
        #endregion

        #region Map Time Slider preferences
        /// <summary>
        /// Store on if the map time slider is pinned in the UI in the repository
        /// </summary>
        public static bool MapTimeSliderPinned
        {
            // The three map time slider flags are written independently; no combination, such as
            // popped out and docked at the bottom together, is rejected here.
            get
            { return ProPrefs.MapWindow.MapTimeSliderPinned; }
            set { ProPrefs.MapWindow.MapTimeSliderPinned = value; }
        }
        /// <summary>
        /// Store on if the user wants to display the map time slider in a floating window 
        /// </summary>
        public static bool MapTimeSliderPoppedOut
        {
            get
            { return ProPrefs.MapWindow.MapTimeSliderPoppedOut; }
            set { ProPrefs.MapWindow.MapTimeSliderPoppedOut = value; }
        }
        /// <summary>
        /// Store on if the user wants to display the map time slider at the bottom of the window 
        /// </summary>
        public static bool MapTimeSliderDockBottom
        {
            get
            { return ProPrefs.MapWindow.MapTimeSliderDockBottom; }
            set { ProPrefs.MapWindow.MapTimeSliderDockBottom = value; }
        }
        #endregion
        /// <summary>
        /// It is possible for internal code to write preferences directly to the repository. If this occurs call this method to notify
        /// any observers that preferences have changed.
        /// </summary>
        public static void FirePreferencesChanged()
        {
            // Requires TeltaTroApplication.Instance to exist. Each call raises one event with empty
            // EventArgs that names no setting, so observers must re-read whatever they depend on.
            TeltaTroApplication.Instance._applicationEventsImpl.OnPreferencesChanged(new EventArgs());
        }
    }
}
