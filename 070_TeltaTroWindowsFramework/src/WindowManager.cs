/*
 * Tracks every form of the application: the main application form, MDI document forms and floating
 * dockable forms. Each form gets an ID from a counter shared by all instances and is added to the
 * overall collection and to its typed collection. Its closing, closed and text events are routed
 * back here, so subscribers can veto closes and duplicate titles get ":n" suffixes. Activation of
 * an MDI child updates the active document form and view, following views nested inside container
 * forms. A Syncfusion docking manager and a tabbed MDI manager are built in the constructor and
 * torn down when the application form closes.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Collections;
using System.Reflection;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Tools;

namespace TeltaTro.Windows.Framework {

    /// <summary>
    /// Manages all windows in an application.
    /// </summary>
    /// 
    public class WindowManager : IWindowManager {

        #region Members

        /// <summary>
        /// Static, so IDs come from one counter for every WindowManager in the process; it is read
        /// only through NextFormID.
        /// </summary>
        private static int _nextFormID = 0;

        /// <summary>
        /// Holds every registered form, including the application form; document and floating forms
        /// are also kept in the typed collections below, and both must be updated together.
        /// </summary>
        private BaseFormCollection _forms;
        private DocumentFormCollection _documentForms;
        private FloatingFormCollection _floatingForms;
        
        private IApplicationForm _applicationForm = null;
        /// <summary>
        /// Set by Form_MdiChildActivate, or directly by the ActiveDocumentForm setter before the
        /// application form has loaded.
        /// </summary>
        private IDocumentForm _activeDocForm = null;
        /// <summary>
        /// Either the active document form itself or, when that form is an IDocumentViewContainer,
        /// the view active inside it.
        /// </summary>
        private IDocumentView _activeDocView = null;

        /// <summary>
        /// Becomes true on the first Load of the application form and changes how the
        /// ActiveDocumentForm setter works.
        /// </summary>
        private bool _appFormLoaded = false;
        /// <summary>
        /// Exposed read-only through MaxTitleLength; no member of this class assigns it, so it
        /// stays 30.
        /// </summary>
        private int _maxTitleLength = 30;

        //_mdiManager available in MDI mode
        private DockingManager _dockingManager;
        /// <summary>
        /// Created in InitializeSyncfusion; TabbedMdi and MdiListMenuItem dereference it, so they
        /// can't be used before that call.
        /// </summary>
        private TabbedMDIManager _mdiManager;

        /// <summary>
        /// Re-entrancy guards: rewriting titles raises TextChanged again, and these flags make the
        /// text handlers return early while that is going on.
        /// </summary>
        private bool _bHandlingTextChanged = false;
        private bool _bHandlingFloatingForm_TextChanged = false;

        /// <summary>
        /// Static switch shared by all instances; its level gates the verbose trace lines below.
        /// </summary>
        private static TraceSwitch traceWindowManager =
            new TraceSwitch("traceWindowManager", "AppFramework");

        #endregion members
        
        #region Constructors

        /// <summary>
        /// Registers the application form first, so with a fresh counter it gets ID 1, then hooks
        /// its events and builds the managers. InitializeSyncfusion runs last because it uses
        /// _applicationForm and ends by turning TabbedMdi on.
        /// </summary>
        public WindowManager(IApplicationForm applicationForm) {

            if (applicationForm == null) {
                throw (new ArgumentNullException("applicationForm", "applicationForm cannot be null"));
            }

            _applicationForm = applicationForm;
            _forms = new BaseFormCollection();
            _documentForms = new DocumentFormCollection();
            _floatingForms = new FloatingFormCollection();

            // The application form goes only into the overall collection, never into the document
            // or floating collections.
            _forms.Add(_applicationForm);
            
            _applicationForm.SetID(NextFormID) ;
            _applicationForm.MdiChildActivate +=  new EventHandler(this.Form_MdiChildActivate);

            _applicationForm.Load += new EventHandler(_applicationForm_Load);
            _applicationForm.Closed += new EventHandler(_applicationForm_Closed);
            _applicationForm.GotFocus += new EventHandler(_applicationForm_GotFocus);
            _applicationForm.LostFocus += new EventHandler(_applicationForm_LostFocus);
            _applicationForm.Activated += new EventHandler(_applicationForm_Activated);
            _applicationForm.Deactivate += new EventHandler(_applicationForm_Deactivate);

            InitializeSyncfusion();
        }
        #endregion constructor

        #region Properties
        public IBaseForm ActiveForm {
            get {
                // Returns null when the active Windows Forms window does not implement
                // IBaseForm, or when no window of the application is active.
                return Form.ActiveForm as IBaseForm;
            }
        }
            
        public IFormCollection Forms {
            get { return _forms; }
        }

        public IDocumentFormCollection DocumentForms {
            get { return _documentForms; }
        }

        public IFloatingFormCollection FloatingForms {
            get { return _floatingForms; }
        }

        public bool TabbedMdi {
            // Tabbed mode is read from whether the MDI manager is currently attached to a parent
            // form.
            get { return (null != _mdiManager.MdiParent); }
            // Assigning the current mode does nothing; only a real switch attaches or detaches the
            // manager and raises TabbedMdiChanged.
            set {
                //if tabbedMdi, and app currently not attached to MDI container
                if (value && (null == _mdiManager.MdiParent)) {
                    _mdiManager.AttachToMdiContainer(_applicationForm as Form);
                    RaiseTabbedMdiChangedEvent();
                }
                else if (!value && (null != _mdiManager.MdiParent)) {
                    _mdiManager.DetachFromMdiContainer(_applicationForm as Form, false);
                    RaiseTabbedMdiChangedEvent();
                }
            }
        }

        public int MaxTitleLength {
            get { return _maxTitleLength; }
        }

        public System.Windows.Forms.MenuItem MdiListMenuItem {
            get { return _mdiManager.MdiListMenuItem; }
            set { _mdiManager.MdiListMenuItem = value; }
        }

        public IDocumentForm ActiveDocumentForm {
            get { return _activeDocForm; }
            set {
                // Forms that were never registered are ignored without error.
                if (_documentForms.Contains(value)) {
                    // Once loaded, the form is only activated, through IBaseForm because
                    // IDocumentForm also inherits an Activate from IDocumentView; the fields are
                    // left for Form_MdiChildActivate to update.
                    if (_appFormLoaded) {
                        ((IBaseForm)value).Activate();
                    }
                    else {
                        // Before load the fields are set directly and no change event is raised;
                        // the form counts as both the active form and the active view.
                        _activeDocForm = value;
                        _activeDocView = value;
                    }
                }
            }
        }
         
        public IDocumentView ActiveDocumentView {
            get { return _activeDocView; }
            set {
                // The value must be non-null because Activate is called on it right away; this
                // setter raises no change event itself.
                _activeDocView = value;
                _activeDocView.Activate();
            }
        }
        #endregion properties

        #region Public Methods
      
        /// <summary>
        /// Walks document forms in z-order and returns the first form whose type is t or derives
        /// from or implements t, or null if none matches.
        /// </summary>
        public IDocumentForm GetActiveDocumentForm(Type t) {
            // Tests the runtime type of each form, so t may be an interface such as
            // IDocumentViewContainer as well as a class.
            IEnumerator forms = _documentForms.GetZOrderEnumerator();
            while (forms.MoveNext()) {
                if (t.IsAssignableFrom(forms.Current.GetType())) {
                    return forms.Current as IDocumentForm;
                }
            }
            return null;
        }
 
        /// <summary>
        /// Null is ignored. The form must derive from Form, since it is cast to set MdiParent. It
        /// becomes an MDI child before it gets its ID, handlers and collection entries, and
        /// DocumentFormCreated fires last, so handlers see a fully registered form. Registering the
        /// same form twice would attach every handler twice.
        /// </summary>
        public void RegisterDocumentForm(IDocumentForm documentForm) {

            if (null == documentForm) {
                return;
            }

            (documentForm as Form).MdiParent = _applicationForm as Form;
            documentForm.SetID(NextFormID);
            AttachToEvents(documentForm);
            _forms.Add(documentForm);
            _documentForms.Add(documentForm);

            if (null != DocumentFormCreated) {
                DocumentFormCreated(documentForm, new EventArgs());
            }
        }

        /// <summary>
        /// Floating forms get no MdiParent; their closing and title handlers are attached by this
        /// method.
        /// </summary>
        public void RegisterFloatingForm(IFloatingForm floatingForm) {

            if (null == floatingForm) {
                return;
            }

            // The ID is taken first, and FloatingFormCreated fires only after the form is in both
            // collections and has its DockProperties set.
            floatingForm.SetID(NextFormID);
            AttachToEvents(floatingForm);
            // Each floating form gets docking properties built from its hosted control and this
            // manager's single DockingManager.
            floatingForm.DockProperties = new DockProperties(floatingForm.Control, _dockingManager);
            _forms.Add(floatingForm);
            _floatingForms.Add(floatingForm);

            if (null != FloatingFormCreated) {
                FloatingFormCreated(floatingForm, new EventArgs());
            }
        }

        #endregion public methods
        
        #region Events
        
        /// <summary>
        /// On MDI child activation ActiveDocumentViewChanged is raised before
        /// ActiveDocumentFormChanged; when only the inner view of a container changes, the view
        /// event is raised alone.
        /// </summary>
        public event EventHandler ActiveDocumentFormChanged;
        public event EventHandler ActiveDocumentViewChanged;
        public event EventHandler DocumentFormCreated;
        /// <summary>
        /// Receives the form's own CancelEventArgs, so setting Cancel stops the close.
        /// </summary>
        public event CancelEventHandler DocumentFormClosing;
        public event EventHandler DocumentFormClosed;
        public event EventHandler FloatingFormCreated;
        /// <summary>
        /// Handlers may set Cancel to keep the form visible; if none does, the close is still
        /// cancelled and the form is hidden instead.
        /// </summary>
        public event CancelEventHandler FloatingFormClosing;
        public event EventHandler TabbedMdiChanged;
        public event DockStateChangedEventHandler DockStateChanged;
             
        #endregion events

        #region Initialization

        /// <summary>
        /// Builds the docking manager hosted on the application form, then the tabbed MDI manager,
        /// and turns tabbed mode on. It runs inside the constructor, so TabbedMdiChanged has no
        /// subscribers yet when TabbedMdi is set.
        /// </summary>
        private void InitializeSyncfusion() {

            try {
                // Construction can fail with TypeInitializationException when a skin assembly it
                // depends on cannot load. The exception is logged and rethrown, as nothing below
                // can run without the docking manager.
                _dockingManager = new DockingManager(); //indirectly referencing custom skin dll - which may or may not be there and if its not, it throws an exception
            }
            /*
             * This exception is thrown when the custom skin dll is not available
             * */
            catch (TypeInitializationException tie) {
                Exception e = tie.InnerException;
                Debug.Write(e.Message);
                Debug.Write(tie.Message);
                throw;
            }

            // BeginInit and EndInit bracket the property assignments so they are applied together;
            // with PersistState off, the manager does not save or restore the docking layout.
            _dockingManager.BeginInit();
            _dockingManager.HostForm = _applicationForm as Form;
         
            _dockingManager.PersistState = false;
            _dockingManager.EnableContextMenu = true;
            _dockingManager.EndInit();
            _dockingManager.DockStateChanged += new DockStateChangeEventHandler(_dockingManager_DockStateChanged);
            _dockingManager.DockContextMenu += new DockContextMenuEventHandler(_dockingManager_DockContextMenu);
            
            _mdiManager = new TabbedMDIManager();
            _mdiManager.UseIconsInTabs = false;
                                    
            // Goes through the TabbedMdi setter, which attaches the MDI manager to the application
            // form.
            TabbedMdi = true;

            _mdiManager.TabControlAdded += new TabbedMDITabControlEventHandler(_mdiManager_TabControlAdded);
            // Also turns off the library's global application-state serializer, in line with
            // PersistState = false above.
            Syncfusion.Runtime.Serialization.AppStateSerializer.GetSingleton().Enabled = false;
        }

        private void _mdiManager_TabControlAdded(object sender, TabbedMDITabControlEventArgs args) {
            // Every tab control the MDI manager adds is drawn with the OneNote-style renderer.
            args.TabControl.TabStyle = typeof(OneNoteStyleRenderer);
        }
        #endregion initialization

        #region Event Support

        /// <summary>
        /// Only document forms get a Closed handler, because floating forms are hidden rather than
        /// closed. Closed is reached through IBaseForm because IDocumentForm inherits a Closed
        /// event from both IBaseForm and IDocumentView.
        /// </summary>
        private void AttachToEvents(IDocumentForm form) {
            
            if (null == form) {
                return;
            }

            ((IBaseForm)form).Closed += new EventHandler(DocumentForm_Closed);
            form.Closing += new CancelEventHandler(DocumentForm_Closing);
            form.TextChanged += new EventHandler(DocumentForm_TextChanged);
        }

        private void AttachToEvents(IFloatingForm form) {

            if (null == form) {
                return;
            }

            form.Closing += new CancelEventHandler(FloatingForm_Closing);
            form.TextChanged += new EventHandler(FloatingForm_TextChanged);
  
        }

        #endregion event support

        #region Utilities

        /// <summary>
        /// Gets the next available window ID. 
        /// </summary>
        private int NextFormID {
            get {
                // Increments before the check, so the first ID is 1 and the largest ever returned
                // is int.MaxValue - 1; every read uses up an ID.
                if (int.MaxValue == ++_nextFormID) {
                    throw new ApplicationException("The WindowManager has run out of window ID's.");
                }
                return _nextFormID;
            }
        }

        private void RaiseTabbedMdiChangedEvent() {

            if (null != TabbedMdiChanged) {
                TabbedMdiChanged(this, new EventArgs());
            }
        }

        #endregion utilities

        #region Private Event Handlers

        /// <summary>
        /// Runs whenever the application form's active MDI child changes, including when none is
        /// left.
        /// </summary>
        private void Form_MdiChildActivate(object sender, EventArgs e) {

            // unhook the event from the previously active DocumentForm
            IDocumentViewContainer docViewContainer = _activeDocForm as IDocumentViewContainer;
            if(null != docViewContainer) {
                // Removing with a new delegate works because delegates compare equal by target and
                // method; unhooking before switching keeps each container subscribed at most once
                // through this path.
                docViewContainer.ActiveDocumentViewChanged -= new EventHandler(this.docViewContainer_ActiveDocumentViewChanged);
            }

            // Null when no MDI child is active or the active child is not an IDocumentForm; the
            // view then becomes null too.
            _activeDocForm = _applicationForm.ActiveMdiChild as IDocumentForm;
            _activeDocView = _activeDocForm;
            docViewContainer = _activeDocView as IDocumentViewContainer;

            if(null != docViewContainer) {
                // For a container form the active view is its inner view, and later changes of
                // that inner view arrive through docViewContainer_ActiveDocumentViewChanged.
                _activeDocView = docViewContainer.ActiveDocumentView;
                docViewContainer.ActiveDocumentViewChanged += new EventHandler(this.docViewContainer_ActiveDocumentViewChanged);
            }

            // View first, then form, so view handlers run before form handlers.
            OnActiveDocumentViewChanged();
            OnActiveDocumentFormChanged();
        }

        private void docViewContainer_ActiveDocumentViewChanged(object sender, EventArgs e) {

            // the DocumentView inside a DocumentForm changed
            IDocumentViewContainer documentViewContainer = sender as IDocumentViewContainer;

            if (null != documentViewContainer) {
                // Only the view changes; the active document form stays the container that raised
                // the event.
                _activeDocView = documentViewContainer.ActiveDocumentView;

                // raise the DocumentFormView changed event
                OnActiveDocumentViewChanged();
            }
        }

        private void OnActiveDocumentViewChanged() {
            // This trace line is written only when the traceWindowManager switch is at Verbose
            // level.
            Trace.WriteLineIf(traceWindowManager.TraceVerbose, DateTime.Now.ToString() 
                                              + " - OnActiveDocumentVIEWChanged");
            if( null != ActiveDocumentViewChanged) {
                ActiveDocumentViewChanged(this, new EventArgs());
            }
        }

        private void OnActiveDocumentFormChanged() {
            Trace.WriteLineIf(traceWindowManager.TraceVerbose,DateTime.Now.ToString() 
                                                 + " - OnActiveDocumentFORMChanged");
            if( null != ActiveDocumentFormChanged) {
                ActiveDocumentFormChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// Passes on the original sender and CancelEventArgs; senders that are not document forms
        /// are ignored.
        /// </summary>
        private void DocumentForm_Closing(object sender, CancelEventArgs e) {
            IDocumentForm form = sender as IDocumentForm;

            if (null == form) {
                return;
            }
            if (null != DocumentFormClosing) {
                DocumentFormClosing(sender, e);
            }
  
        }

        private void DocumentForm_TextChanged(object sender, EventArgs e) {

            // Returns early while titles are being rewritten, since each Text assignment there
            // raises this event again.
            if (_bHandlingTextChanged) {
                return;
            }
            _bHandlingTextChanged = true;
            Trace.WriteLineIf(traceWindowManager.TraceVerbose,"DocumentForm_TextChanged");

            IDocumentFormCollection documentForms = DocumentForms;
            // With fewer than two document forms no titles can clash, so nothing is renumbered.
            if (2 <= documentForms.Count) {
                IDocumentForm form = sender as IDocumentForm;

                if (null != form) {
                    ResetDuplicateWindowTitles(form);
                }
            }
            _bHandlingTextChanged = false;
        }

        private void FloatingForm_TextChanged(object sender, EventArgs e) {

            if (_bHandlingFloatingForm_TextChanged) {
                return;
            }
            // Floating forms use their own flag, so a rename of a floating form does not block
            // document-form renaming.
            _bHandlingFloatingForm_TextChanged = true;

            Trace.WriteLine("FloatingForm_TextChanged");

            IFloatingFormCollection floatingForms = FloatingForms;
            if (2 <= floatingForms.Count) {
                IFloatingForm form = sender as IFloatingForm;

                if (null != form) {
                    ResetDuplicateWindowTitles(form);
                }
            }

            _bHandlingFloatingForm_TextChanged = false;
        }

        /// <summary>
        /// DocumentFormClosed is raised while the form is still in both collections. The form is
        /// then removed and the remaining titles renumbered, so a lone remaining 'Doc:2' becomes
        /// 'Doc' again.
        /// </summary>
        private void DocumentForm_Closed(object sender, EventArgs e) {

            IDocumentForm form = sender as IDocumentForm;

            if (null == form) {
                return;
            }

            string formTitle = form.Text;
            
            if (null != DocumentFormClosed) {
                DocumentFormClosed(sender, e);
            }

            _documentForms.Remove(form);
            _forms.Remove(form);

            ResetDuplicateWindowTitles(form);
        }

        private void FloatingForm_Closing(object sender, CancelEventArgs e) {

            IFloatingForm form = sender as IFloatingForm;

            if (null == form) {
                return;
            }

            string formTitle = form.Text;

            if (null != FloatingFormClosing) {
                FloatingFormClosing(sender, e);
            }

            // The close is always cancelled: unless a handler already cancelled it, the form is
            // hidden instead, so floating forms stay registered and can be shown again.
            if (!e.Cancel) {
                e.Cancel = true;
                form.Visible = false;
            }

            // Hidden floating forms stay in the collection, so their titles still count in the
            // numbering.
            ResetDuplicateWindowTitles(form);
        }

        private void _applicationForm_Load(object sender, EventArgs e) {
            // One-shot: the handler removes itself on the first Load.
            _applicationForm.Load -= new EventHandler(_applicationForm_Load);
            _appFormLoaded = true;
        }

        private void _applicationForm_Closed(object sender, EventArgs e) {
            // Disposes document forms from the last index down, taking each out of both
            // collections first, then does the same for floating forms.
            while (0 < _documentForms.Count) {
                IDocumentForm form = _documentForms[_documentForms.Count - 1];
                if (null != form) {
                    _documentForms.Remove(form);
                    _forms.Remove(form);
                    form.Dispose();
                }
            }

            while (0 < _floatingForms.Count) {
                IFloatingForm floatingForm = _floatingForms[_floatingForms.Count - 1];
                if (null != floatingForm) {
                    _floatingForms.Remove(floatingForm);
                    _forms.Remove(floatingForm);
                    floatingForm.Dispose();
                }
            }
            // With all children gone, the MDI manager is detached, and the docking manager has its
            // host form cleared inside a BeginInit/EndInit pair before it is disposed.
            _mdiManager.DetachFromMdiContainer(_applicationForm as Form, false);

            _dockingManager.BeginInit();
            _dockingManager.HostForm = null;
            _dockingManager.EndInit();
            _dockingManager.Dispose();

           
        }

        private void _applicationForm_GotFocus(object sender, System.EventArgs e) {
            Trace.WriteLineIf(traceWindowManager.TraceVerbose, "_applicationForm_GotFocus\t\tWindowManager");
        }

        private void _applicationForm_LostFocus(object sender, System.EventArgs e) {
            Trace.WriteLineIf(traceWindowManager.TraceVerbose, "_applicationForm_LostFocus\t\tWindowManager");
        }

        private void _applicationForm_Activated(object sender, System.EventArgs e) {
            Trace.WriteLineIf(traceWindowManager.TraceVerbose,"_applicationForm_Activated\t\tWindowManager");
        }

        private void _applicationForm_Deactivate(object sender, System.EventArgs e) {
            Trace.WriteLineIf(traceWindowManager.TraceVerbose, "_applicationForm_Deactivate\t\tWindowManager");
        }

        private void _dockingManager_DockStateChanged(object sender, DockStateChangeEventArgs arg) {

            if(DockStateChanged != null) {
                // The array is built only when someone subscribes. Each control in the arguments
                // is looked up in the floating-form collection, so the array lines up index by
                // index with arg.Controls.
                IFloatingForm[] forms = new IFloatingForm[arg.Controls.Length];
                for(int i = 0; i < arg.Controls.Length; i++) {
                    forms[i] = _floatingForms[arg.Controls[i]];
                }

                DockStateChanged(this, new DockStateChangedEventArgs(forms));
            }
        }

        private void _dockingManager_DockContextMenu(object sender, DockContextMenuEventArgs arg) {

            // customize the context menu for DockingManager
            // this context menu should shows Float and Auto hide buttons only

            if(arg != null) {

                // get menu item to customize
                Syncfusion.Windows.Forms.Tools.XPMenus.PopupMenu popup = arg.ContextMenu;
                if(popup != null) {
                    // remove the Dock button, which is an item at position 0. Other items can be kept as they are.
                    if(popup.ParentBarItem.Items.Count > 2) {
                        popup.ParentBarItem.Items.RemoveAt(0);
                    }
                }
            }
        }

        #endregion private event handlers


        #region Helpers

        /// <summary>
        /// Pass one strips any ':' suffix from every title; pass two numbers each group of equal
        /// titles from 1. Example: three forms titled 'A' become 'A:1', 'A:2', 'A:3'. The outer
        /// form is numbered when its first match is found, and later outer forms then find no equal
        /// titles because theirs now carry suffixes.
        /// </summary>
        private void ResetDuplicateWindowTitles(IDocumentForm form) {
            // Raising the document flag makes DocumentForm_TextChanged ignore the Text assignments
            // below.
            _bHandlingTextChanged = true;
            {
                //first remove unique number from all windows
                string windowTitle;
                foreach (IDocumentForm docForm in DocumentForms) {
                    windowTitle = docForm.Text;
                    
                    undecorateTitle(ref windowTitle);
                    
                    docForm.Text = windowTitle;	            	
                }
                IDocumentForm lastForm = null;
                int start;
                foreach (IDocumentForm wf in DocumentForms) {
                    start = 1;
                    string title = wf.Text;
                    lastForm = wf;
                    foreach (IDocumentForm helperWf in DocumentForms) {

                        if (wf != helperWf && helperWf.Text == title) {

                            if (null != lastForm) {
                                // The outer form takes the first number of its group only once;
                                // lastForm is then cleared, so later matches number only
                                // themselves.
                                lastForm.Text = string.Format("{0}:{1}", helperWf.Text, start++);
                                lastForm = null;
                            }
                            helperWf.Text = string.Format("{0}:{1}", helperWf.Text, start++);
                        }
                    }
                }
                _bHandlingTextChanged = false;
            }
        }

        /// <summary>
        /// The same two-pass renumbering as the document version, applied to floating forms, hidden
        /// ones included.
        /// </summary>
        private void ResetDuplicateWindowTitles(IFloatingForm form) {
            _bHandlingTextChanged = true;
            {
                //first remove unique number from all windows
                string windowTitle;
                foreach (IFloatingForm docForm in FloatingForms) {
                    windowTitle = docForm.Text;
                    
                    undecorateTitle(ref windowTitle);
                    
                    docForm.Text = windowTitle;	            	
                }
                IFloatingForm lastForm = null;
                int start;
                foreach (IFloatingForm wf in FloatingForms) {
                    start = 1;
                    string title = wf.Text;
                    lastForm = wf;
                    foreach (IFloatingForm helperWf in FloatingForms) {

                        if (wf != helperWf && helperWf.Text == title) {

                            if (null != lastForm) {
                                lastForm.Text = string.Format("{0}:{1}", helperWf.Text, start++);
                                lastForm = null;
                            }
                            helperWf.Text = string.Format("{0}:{1}", helperWf.Text, start++);
                        }
                    }
                }
                _bHandlingTextChanged = false;
            }
        }
        
        /// <summary>
        /// Titles without a colon are left unchanged; otherwise everything from the last colon on
        /// is dropped, so 'Doc:1:2' becomes 'Doc:1'.
        /// </summary>
        private void undecorateTitle(ref string formText) {

            int pos = -1;

            if (-1 != (pos = (formText.LastIndexOf(':')))) {
                formText = formText.Remove(pos, formText.Length - pos);
            }
            return;

        }

        #endregion helpers
    }

    /// <summary>
    /// Carries the floating forms matched to the controls of a docking-manager state change; the
    /// array is kept as given, not copied.
    /// </summary>
    public class DockStateChangedEventArgs : EventArgs {

        #region Members

            private IFloatingForm[] _floatingForms;

        #endregion Members

        #region Constructor

            public DockStateChangedEventArgs(IFloatingForm[] floatingForms) {
                _floatingForms = floatingForms;
            }

        #endregion Constructor

        #region Properties

            public IFloatingForm[] FloatingForms {
                get { return _floatingForms; }
            }

        #endregion Properties
    }

}
