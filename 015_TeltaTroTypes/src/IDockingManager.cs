using TeltaTroPro;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;

namespace TeltaTro.Types
{
    /// <summary>
    /// Property names and values are passed as strings; a boolean is given as "true" or "false",
    /// matching the names listed for DockUserControl.
    /// </summary>
    public interface IDockingManager
    {
        #region DockingContent
        //New WPF User Control 
        /// <summary>
        /// Adds user control to HWND , based on which it return Teltatro DockingManager WindowsInfo
        /// </summary>
        /// <param name="hwndIntPtr">HWND of User Control </param>
        /// <param name="caption">Caption of Docking User Control </param>
        /// <param name="dockingProperties">(Optional) The Docking properties to associate to the user control. Supported Property Names are "CanAutoHide", "CanClose", 
        /// "CanDockLeft", "CanDockRight", "CanDockTop", "CanDockBottom", "CanShowMenu", "CanRename", 
        /// "DefaultDockLocation" (Values: "Top", "TopLeft", "TopRight", "Bottom", "BottomLeft", "BottomRight", "Left", "LeftTop", "LeftBottom",
        /// "Right", "RightTop" or "RightBottom)
        /// "MinWidth", "MinHeight", "MaxWidth", "MaxHeight", "IsIndependent" (Values true or false)</param>
        [MapBasicAlias("DockUserControlHwnd")]
        IWindowInfo DockUserControl(IntPtr hwndIntPtr, string caption, IEnumerable<KeyValuePair<string, string>> dockingProperties=null);

        //New WPF User Control 
        /// <summary>
        /// Adds user control to HWND , based on which it return Teltatro DockingManager WindowsInfo
        /// </summary>
        /// <param name="elHandle">User Control handle</param>
        /// <param name="caption">Caption of Docking User Control </param>
        /// <param name="dockingProperties">(Optional) The Docking properties to associate to the user control. Supported Property Names are "CanAutoHide", "CanClose", 
        /// "CanDockLeft", "CanDockRight", "CanDockTop", "CanDockBottom", "CanShowMenu", "CanRename", 
        /// "DefaultDockLocation" (Values: "Top", "TopLeft", "TopRight", "Bottom", "BottomLeft", "BottomRight", "Left", "LeftTop", "LeftBottom",
        /// "Right", "RightTop" or "RightBottom)
        /// "MinWidth", "MinHeight", "MaxWidth", "MaxHeight", "IsIndependent" (Values true or false)</param>
        [MapBasicAlias("DockUserControl")]
        IWindowInfo DockUserControl(NativeHandleContractInsulator elHandle, string caption, IEnumerable<KeyValuePair<string, string>> dockingProperties = null);

        //New WPF User Control 
        /// <summary>
        /// Changes DockingManager property that determines whether a Window can be closed
        /// </summary>
        /// <param name="window">WindowInfo</param>
        /// <param name="property">Docking property
        /// Supported Property Names are "CanAutoHide", "CanClose", 
        /// "CanDockLeft", "CanDockRight", "CanDockTop", "CanDockBottom", "CanShowMenu", "CanRename", 
        /// "DefaultDockLocation" (Values: "Top", "TopLeft", "TopRight", "Bottom", "BottomLeft", "BottomRight", "Left", "LeftTop", "LeftBottom",
        /// "Right", "RightTop" or "RightBottom)
        /// "MinWidth", "MinHeight", "MaxWidth", "MaxHeight", "IsIndependent"
        /// </param>
        /// <param name="value">Value to set, when Boolean property is a string "true" or false""</param>
        [MapBasicAlias("SetDockingManagerProperty")]
        void SetDockingManagerProperty(IWindowInfo window, string property, string value);

        /// <summary>
        /// Sets several docking properties in one call, using the same names and string values as
        /// SetDockingManagerProperty.
        /// </summary>
        [MapBasicAlias("SetDockingManagerProperties")]
        void SetDockingManagerProperties(IWindowInfo window, IEnumerable<KeyValuePair<string, string>> properties);

        /// <summary>
        /// Gets the DockingManager propert associated with the Window
        /// </summary>
        /// <param name="window">WindowInfo</param>
        /// <param name="property">Propert to get</param>
        /// <returns>Window expression when successful, Null if not  </returns>
        [MapBasicAlias("GetDockingManagerProperty")]
        string GetDockingManagerProperty(IWindowInfo window, string property);
        #endregion

        #region Active Window 
        /// <summary>
        /// Gets the Window which currently has the focus, and sets the focus. 
        /// </summary>
        [MapBasicAlias("DockingManagerActiveWindow")]
        IWindowInfo ActiveWindow
        {
            // Setting ActiveWindow moves focus to that window as well as changing which window is
            // reported as active.
            get;
            set;
        }

        /// <summary>
        /// Get the active document window in the application for the current window.
        /// </summary>
        [MapBasicAlias("DockingManagerFrontDocumentWindow")]
        IWindowInfo FrontDocumentWindow
        {
            get;
        }
        #endregion

        #region TabGroup
        //New WPF User Control 
        /// <summary>
        /// Moves the window to the given orientation and creates a tabgroup, where it can be associated with other windows.
        /// </summary>
        /// <param name="window">WindowInfo associated with the user control</param>
        /// <param name="orientation">Horizontal or Vertical</param>
        [MapBasicAlias("DockingManagerCreateTabGroup")]
        void CreateTabGroup(IWindowInfo window, System.Windows.Controls.Orientation orientation);


        /// <summary>
        /// Adds the current window into the existing tab group.
        /// </summary>
        /// <param name="target">WindowInfo associated with the target WPF User Control</param>
        /// <param name="current">WindowInfo associated with the current WPF User Control</param>
        [MapBasicAlias("DockingManagerAddToExistingTabGroup")]
        void AddToExistingTabGroup(IWindowInfo target, IWindowInfo current);
      
        /// <summary>
        /// Moves the current window to the other tab in the tab group.
        /// </summary>
        /// <param name="current">WindowInfo associated with the current WPF User Control</param>
        /// <param name="moveToNext">True to move to next tab</param>
        [MapBasicAlias("DockingManagerMoveToTabGroup")]
        void MoveToTabGroup(IWindowInfo current,bool moveToNext);

        /// <summary>
        /// Removes the specified window from the tabgroup and moves the current window out of the TabGroup.
        /// </summary>
        /// <param name="current">WindowInfo associated with the current WPF User Control</param>
        [MapBasicAlias("DockingManagerRemoveFromTabGroup")]
        void RemoveFromTabGroup(IWindowInfo current);
        #endregion

        #region Ordering
        /// <summary>
        ///  Returns the tab index of the window specified.
        /// </summary>
        /// <param name="current">The window of the WPF window</param>
        [MapBasicAlias("DockingManagerGetTabIndexInDockedMode")]
        int GetTabIndexInDockedMode(IWindowInfo current);
        #endregion
    }
}
