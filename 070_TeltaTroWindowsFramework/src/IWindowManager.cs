using System;
using System.Windows.Forms;

namespace TeltaTro.Windows.Framework
{
	///<summary>
	/// Describes an object that manages the document forms and user interface forms of the application.
	///</summary>
	///<remarks> This interface is particularly useful for independently developing user controls that can be used in different container applications. </remarks>
	public interface IWindowManager
	{
		/// <summary>
		/// Retrieves the active form -- it could be a user interface form (<see cref="IFloatingForm" />) or a document view form (<see cref="IDocumentForm" />).
		/// </summary>
		IBaseForm ActiveForm { get; }


		/// <summary>
		/// Returns or sets the active document form.
		/// </summary>
		IDocumentForm ActiveDocumentForm { get; set; }

		/// <summary>
		/// Returns or sets the active document view.
		/// </summary>
		IDocumentView ActiveDocumentView { get; set; }

		/// <summary>
		/// Exposes the forms collection in the application, including document forms (<see cref="IDocumentForm" />) and user interface forms (<see cref="IFloatingForm" />).
		/// </summary>
		IFormCollection Forms { get; }

		/// <summary>
		/// Exposes the collection of all document forms (<see cref="IDocumentForm" />) in the application.
		/// </summary>
		IDocumentFormCollection DocumentForms { get; }

		/// <summary>
		/// Exposes the collection of all user interface forms (<see cref="IFloatingForm" />) in the application.
		/// </summary>
		IFloatingFormCollection FloatingForms { get; }
        
		/// <summary>
		/// Specifies whether the window manager will display forms in tabbed mode or MDI mode.
		/// </summary>
		bool TabbedMdi { get; set; }

		/// <summary>
		/// The number of characters displayed in the internal MDI window list.
		/// </summary>
		int MaxTitleLength { get; }

		/// <summary>
		/// The menu item that is populated with Windows list, usually the Windows menu.
		/// </summary>
		System.Windows.Forms.MenuItem MdiListMenuItem { get; set; }

        /// <summary>
        /// Returns the last instance of <c>formType</c>.
        /// </summary>
        /// <param name="formType">IDocumentForm type to return.</param>
        /// <returns>An IDocumentForm if one is found; null otherwise.</returns>
        IDocumentForm GetActiveDocumentForm(Type formType);

        /// <summary>
        /// Called when a user control inheriting the <see cref="IDocumentForm">IDocumentForm</see> interface is inserted into the docking structure.
        /// </summary>
        /// <param name="documentForm">An object whose type inherits <see cref="IDocumentForm">IDocumentForm</see>.</param>
        /// <example>
        /// <code>
        /// using System;
        /// using System.Windows.Forms;
        /// using TeltaTro.Windows.Framework;
        /// 
        /// SampleForm myForm = new SampleForm();
        /// 
        /// WindowManager.RegisterDocumentForm(myForm);
        /// </code>
        /// </example>
        void RegisterDocumentForm(IDocumentForm documentForm);

        /// <summary>
        /// Called when a user control inheriting the <see cref="IFloatingForm">IFloatingForm</see> interface is inserted into the docking structure.
        /// </summary>
        /// <param name="floatingForm">An object whose type inherits <see cref="IFloatingForm">IFloatingForm</see>.</param>
        /// <example>
        /// <code>
        /// using System;
        /// using System.Windows.Forms;
        /// using TeltaTro.Windows.Framework;
        /// 
        /// SampleForm myForm = new SampleForm();
        /// 
        /// WindowManager.RegisterFloatingForm(myForm);
        /// </code>
        /// </example>
        void RegisterFloatingForm(IFloatingForm floatingForm);

        /// <summary>
        /// Raised when the dock state of an instance of <see cref="IBaseForm">IBaseForm</see> changes.
        /// </summary>
        event DockStateChangedEventHandler DockStateChanged;
	
		/// <summary>
		/// Raised when the <see cref="ActiveDocumentForm"/> property changes.
		/// </summary>
		event EventHandler ActiveDocumentFormChanged;
		
		/// <summary>
		/// Raised when the <see cref="ActiveDocumentView"/> property changes.
		/// </summary>
		event EventHandler ActiveDocumentViewChanged;

        /// <summary>
		/// Raised when an <see cref="IDocumentForm"></see> instance is closing in response to user action.
        /// </summary>
        event System.ComponentModel.CancelEventHandler DocumentFormClosing;

        /// <summary>
        /// Raised when an <see cref="IDocumentForm"></see> is closed.
        /// </summary>
        event EventHandler DocumentFormClosed;

        /// <summary>
        /// Raised when an <see cref="IDocumentForm"></see> is created.
        /// </summary>
        event EventHandler DocumentFormCreated;

        /// <summary>
		/// Raised when an <see cref="IFloatingForm"></see> instance is closing in response to user action.
        /// </summary>
        event System.ComponentModel.CancelEventHandler FloatingFormClosing;

        /// <summary>
		/// Raised when an <see cref="IFloatingForm"></see> is created.
        /// </summary>
        event EventHandler FloatingFormCreated;

        /// <summary>
        /// Raised when the TabbedMdi flag changes.
        /// </summary>
        event EventHandler TabbedMdiChanged;
	}
}
