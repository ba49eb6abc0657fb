using System;
using System.Collections.Generic;
using System.Windows;
using ci = System.Globalization.CultureInfo;

using TeltaTro.Types;

namespace TeltaTro.Application
{
    /// <summary>
    /// Members take consecutive values from zero: Formal 0, Nightly 1, Continuous 2, Private 3.
    /// Inserting or reordering a member renumbers every member after it, so any code that stores or
    /// compares these as integers must change with it.
    /// </summary>
    internal enum BuildTypes
    {
        /// <summary>
        /// As the zero value, Formal is also default(BuildTypes), so an unassigned field or a cast
        /// from 0 reads as Formal rather than as an unknown build type.
        /// </summary>
        Formal = 0,
        Nightly,
        Continuous,
        /// <summary>
        /// A cast from an integer outside 0 to 3 still succeeds and yields an unnamed value, so
        /// check with Enum.IsDefined wherever such input can arrive.
        /// </summary>
        Private
    }
    
    /// <summary>
    /// Used to communicate between an Integrated Mapping Host and Integrated Mapping Control. Currently, either IMH or
    /// IMC may use this interface, it is not always an either/or.
    /// </summary>
    public interface IIntegratedMappingApplication
    {
        /// <summary>
        /// Gets or sets the front document window.
        /// </summary>
        IWindowInfo FrontDocumentWindow { get; set; }

        /// <summary>
        /// Gets the active window, or null if none is active.
        /// </summary>
        IWindowInfo ActiveWindow { get; }

        /// <summary>
        /// Returns true if the application is in the process of shutting down, otherwise false
        /// </summary>
        bool IsApplicationClosing { get; }

        /// <summary>
        /// Sets given window to be the active window.
        /// </summary>
        /// <param name="win">Window to make active</param>
        void SetActiveWindow(IWindowInfo win, bool internalUse = true);

        /// <summary>
        /// Sets the next eligible window in the list of windows to be active.
        /// </summary>
        void SetNextActiveWindow();

        /// <summary>
        /// A window has been created and is ready.
        /// </summary>
        /// <param name="window"></param>
        /// <param name="properties"> </param>
        void WindowCreated(IWindowInfo window, System.Collections.Generic.IEnumerable<KeyValuePair<string, string>> properties);

        /// <summary>
        /// A window is about to be closed.
        /// </summary>
        /// <param name="window"></param>
        void PreviewWindowClosed(IWindowInfo window);

        /// <summary>
        /// A window has been closed.
        /// </summary>
        /// <param name="window"></param>
        void WindowClosed(IWindowInfo window);

        /// <summary>
        /// A window is being shown or hidden.
        /// </summary>
        /// <param name="window"></param>
        /// <param name="bShow"></param>
        void WindowShowing(IWindowInfo window, bool bShow);

        /// <summary>
        /// This method shows a notification message.
        /// </summary>
        /// <param name="message">The message to be shown.</param>
        /// <param name="location">The location of where the message is to be shown</param>
        /// <param name="timeToShow">The amount of time the message should be shown before disappearing.</param>
        /// <param name="addToList">Add to the notification window alert list</param>
        void ShowNotification(string message, Point location, int timeToShow = 2500, bool addToList = false);

        /// <summary>
        /// This method sets application title.
        /// </summary>
        /// <param name="title">Title.</param>
        void SetApplicationTitle(string title);

        /// <summary>
        /// Set Application Icon
        /// </summary>
        /// <param name="icon"></param>
        void SetApplicationIcon(Uri icon);

        /// <summary>
        /// Sets a window property
        /// </summary>
        /// <param name="win">The target window</param>
        /// <param name="property">The window property to set</param>
        /// <param name="value">The value to assign to the specified property</param>
        void SetWindowProperty(IWindowInfo win, WindowProps property, string value);

        /// <summary>
        /// Gets a window property value
        /// </summary>
        /// <typeparam name="TReturnType">Type of the return value</typeparam>
        /// <param name="win">The target window</param>
        /// <param name="property">The window property to get</param>
        /// <returns>The value of the property</returns>
        TReturnType GetWindowProperty<TReturnType>(IWindowInfo win, WindowProps property);

        /// <summary>
        /// Returns the rectangle in Screen Coordinates of the client area of the parent window.
        /// </summary>
        /// <returns>The rectangle in Screen Coordinates of the client area of the parent window.</returns>
        Rect GetApplicationClientRect();

        /// <summary>
        /// Retrieves the text of the main status bar fields.  Returns the values in an array.
        /// </summary>
        /// <param name="field">The status bar field to retrieve</param>
        /// <returns>Returns an array of strings representing the fields in the Status Bar.</returns>
        string[] GetStatusFieldText(int field = -1);

        /// <summary>
        /// When called, sets the document workspace state to be marked "clean."
        /// </summary>
        void SetWorkspaceClean();
    }
}
