/*
 * Edits the selection tool's node-editing options (edit mode, duplicate-node delete and move,
 * label editing) and the add tool's composite drawing style from a property page. Setup finds the
 * two tool property objects, fills the controls from them and decides whether edits apply at once
 * or wait. Edits wait when OriginalMap is set and differs from Map. In that case the event
 * handlers store each edit in a pending field and set its dirty flag, and ProcessPendingChanges
 * writes the dirty values when applied and clears them when the dialog is dismissed. bApplyChanges
 * stays false while Setup fills the controls, so the events this raises are not taken as user
 * edits.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using TeltaTro.Mapping;
using TeltaTro.Styles;
using TeltaTro.Tools;
using TeltaTro.Windows.Dialogs;

namespace TeltaTro.Windows.Controls
{
    public class MapEditingOptionsControl : PropertiesUserControl
    {
        #region Private Member Variables

        /// <summary>
        /// Recomputed on every Setup call. When true, handlers record edits in the pending fields
        /// below; when false, they write straight to _selProps, _cs and _addProps.
        /// </summary>
        private bool _bPostponeChanges;
        /// <summary>
        /// Starts true. Setup copies it onto the edit-mode combo each time it finds both property
        /// objects, so a value set through EditModeEnabled survives a later Setup.
        /// </summary>
        private bool _bEditModeEnabled =  true;

        /// <summary>
        /// Holds the combo index (0 to 3), not an EditMode value. ProcessPendingChanges maps it
        /// back with the same table the combo handler uses.
        /// </summary>
        private int _pendingEditMode;
        /// <summary>
        /// Each pending value counts only while its dirty flag is set. Setup shows a pending value
        /// instead of the stored one only when both postponement and the flag are on.
        /// </summary>
        private bool _editModeIsDirty;

        private bool _pendingMoveDuplicate;
        private bool _moveDuplicateIsDirty;

        private bool _pendingLabelEdit;
        private bool _labelEditIsDirty;

        private bool _pendingDeleteDuplicate;
        private bool _deleteDuplicateIsDirty;

        /// <summary>
        /// One flag covers all four sub-styles. Once any style edit is pending, every style button
        /// reads from _csPending, which began as a full clone of _cs, so the other sub-styles still
        /// match the stored ones.
        /// </summary>
        private bool _styleIsDirty;
        private CompositeStyle _csPending;

        /// <summary>
        /// The line, area and symbol dialogs are created on first use and then reused. The text
        /// dialog is created anew on every click.
        /// </summary>
        private LineStyleDlg _lineDlg;
        private AreaStyleDlg _areaDlg;
        private SymbolStyleDlg _symbolDlg;
        private TextStyleDlg _textDlg;

        /// <summary>
        /// Setup sets both property references together or leaves both null. Handlers test for null
        /// so that they do nothing when no tool properties were found.
        /// </summary>
        private ISelectMapToolProperties _selProps;
        private IAddMapToolProperties _addProps;
        /// <summary>
        /// The add tool's composite style object. Immediate edits and applied pending edits change
        /// this object in place and then assign it back to _addProps.
        /// </summary>
        private CompositeStyle _cs;
        private bool bApplyChanges = true;

        #endregion
        private System.Windows.Forms.CheckBox checkBoxMoveDuplicate;
        private System.Windows.Forms.CheckBox checkBoxDeleteDuplicate;
        private System.Windows.Forms.Label labelDrawingStyle;
        private System.Windows.Forms.Label labelEditMode;
        private System.Windows.Forms.ComboBox comboBoxEditMode;
        private StyleSampleBitmapButton buttonText;
        private StyleSampleBitmapButton buttonSymbol;
        private StyleSampleBitmapButton buttonAreaStyle;
        private StyleSampleBitmapButton buttonLineStyle;
        private System.Windows.Forms.CheckBox checkBoxLabelsEditable;
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components;

        #region Constructors

        public MapEditingOptionsControl()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            Category = PropertiesCategory.Tool;
        }

        #endregion

        #region PropertiesUserControl Over-ridables

        ///<summary>
        ///Setup an object with the default values and provided object
		/// </summary>
        public override void Setup(object obj)
        {
            // An OriginalMap that differs from Map means the edits belong to a map other than the
            // live one, so they are held back until ProcessPendingChanges.
            if (OriginalMap != null && OriginalMap != Map)
                _bPostponeChanges = true;
            else
                _bPostponeChanges = false;

            // Tools is used only if it supplies both property objects. Otherwise both are read
            // from the map's custom properties.
            if (Tools != null && Tools.AddMapToolProperties != null && Tools.SelectMapToolProperties != null)
            {
                _addProps = Tools.AddMapToolProperties;
                _selProps = Tools.SelectMapToolProperties;
            }
            else
            {
                Map m = null;
                // Uses the same test as the postponement flag, so the properties come from
                // OriginalMap whenever edits are being postponed.
                if (OriginalMap != null && OriginalMap != Map)
                    m = OriginalMap;
                else
                    m = Map;

                // The as casts give null for a missing or wrongly typed entry, and a single null
                // sends Setup to the branch that disables every control.
                _selProps = m.CustomProperties["TeltaTro.Tools.MapToolsDefault.SelectMapToolProperties"] as ISelectMapToolProperties;
                _addProps = m.CustomProperties["TeltaTro.Tools.MapToolsDefault.AddMapToolProperties"] as IAddMapToolProperties;
            }

            if (_addProps != null && _selProps != null)
            {
                // Setting Checked and SelectedIndex below raises the CheckedChanged and
                // SelectedIndexChanged handlers. Without this guard, loading values would mark
                // them dirty or write them straight back.
                bApplyChanges = false; // temporarily disable change processing

                checkBoxMoveDuplicate.Enabled = checkBoxDeleteDuplicate.Enabled = buttonText.Enabled = buttonSymbol.Enabled = buttonLineStyle.Enabled = buttonAreaStyle.Enabled = true;
                checkBoxLabelsEditable.Enabled = true;

                comboBoxEditMode.Enabled = _bEditModeEnabled;
                // Preferring the pending value keeps an unapplied edit on screen when Setup runs
                // again before ProcessPendingChanges clears it.
                if (_bPostponeChanges && _deleteDuplicateIsDirty)
                    checkBoxDeleteDuplicate.Checked = _pendingDeleteDuplicate;
                else
                    checkBoxDeleteDuplicate.Checked = (_selProps.DeleteDuplicateNodesMode != DuplicateNode.Ignore);

                if (_bPostponeChanges && _moveDuplicateIsDirty)
                    checkBoxMoveDuplicate.Checked = _pendingMoveDuplicate;
                else
                    checkBoxMoveDuplicate.Checked = (_selProps.MoveDuplicateNodesMode != DuplicateNode.Ignore);

                if (_bPostponeChanges && _labelEditIsDirty)
                    checkBoxLabelsEditable.Checked = _pendingLabelEdit;
                else
                    checkBoxLabelsEditable.Checked = _selProps.LabelsAreEditable;

                _cs = _addProps.CompositeStyle;

                CompositeStyle cs;

                // With no composite style, the four style buttons are disabled. The style click
                // handlers also return early while _cs is null.
                if (_cs == null)
                    buttonText.Enabled = buttonSymbol.Enabled = buttonLineStyle.Enabled = buttonAreaStyle.Enabled = false;
                else
                {
                    buttonText.Enabled = buttonSymbol.Enabled = buttonLineStyle.Enabled = buttonAreaStyle.Enabled = true;

                    if (_bPostponeChanges && _styleIsDirty)
                        cs = _csPending;
                    else
                        cs = _cs;

                    // A null sub-style leaves that button's sample as it was, rather than clearing
                    // it.
                    BaseLineStyle bLine = cs.LineStyle;
                    if (bLine != null)
                        buttonLineStyle.LineStyle = bLine;

                    AreaStyle aStyle = cs.AreaStyle;

                    if (aStyle != null)
                        buttonAreaStyle.AreaStyle = aStyle;

                    BasePointStyle bSymbol = cs.SymbolStyle;

                    if (bSymbol != null)
                        buttonSymbol.SymbolStyle = bSymbol;

                    TextStyle tStyle = cs.TextStyle;
                    if (tStyle != null)
                        buttonText.TextStyle = tStyle;
                }

                // The index table: MovingAnyNode is 3, MovingSegmentOnly 2, MovingWholeObject 1,
                // and any other mode 0. It must match the order of the four combo items and the
                // tables in ProcessPendingChanges and the combo handler.
                if (_bPostponeChanges && _editModeIsDirty)
                    comboBoxEditMode.SelectedIndex = _pendingEditMode;
                else
                {
                    if (_selProps.EditMode == EditMode.MovingAnyNode)
                        comboBoxEditMode.SelectedIndex = 3;
                    else if (_selProps.EditMode == EditMode.MovingSegmentOnly)
                        comboBoxEditMode.SelectedIndex = 2;
                    else if (_selProps.EditMode == EditMode.MovingWholeObject)
                        comboBoxEditMode.SelectedIndex = 1;
                    else
                        comboBoxEditMode.SelectedIndex = 0; // EditMode.MovingVertexOnly
                }

                bApplyChanges = true; // enable change processing
            }
            else
            {
                // Clearing the references makes every handler's null check fail, so the disabled
                // controls cannot write anything.
                checkBoxMoveDuplicate.Enabled = checkBoxDeleteDuplicate.Enabled = buttonText.Enabled = buttonSymbol.Enabled = buttonLineStyle.Enabled = buttonAreaStyle.Enabled = false;
                comboBoxEditMode.Enabled = false;
                checkBoxLabelsEditable.Enabled = false;

                _addProps = null;
                _selProps = null;
                _cs = null;
            }
        }

        ///<summary>
        ///This method is called by the containing dialog, to finalize the property setup code. Typically performed when the apply/ok button is pressed.
		/// </summary>
        public override void ProcessPendingChanges(bool bApply, bool bDialogIsDismissed)
        {
            // Only values marked dirty are written, so settings the user did not touch keep
            // whatever the property objects already hold.
            if (bApply)
            {
                if (_editModeIsDirty)
                {
                    // The index is mapped back to an EditMode here. For example, a pending 2
                    // becomes MovingSegmentOnly, and an index outside 1 to 3 falls to
                    // MovingVertexOnly.
                    switch (_pendingEditMode)
                    {
                        case 3:
                            _selProps.EditMode = EditMode.MovingAnyNode;
                            break;
                        case 2:
                            _selProps.EditMode = EditMode.MovingSegmentOnly;
                            break;
                        case 1:
                            _selProps.EditMode = EditMode.MovingWholeObject;
                            break;
                        default:
                            _selProps.EditMode = EditMode.MovingVertexOnly;
                            break;
                    }
                }

                if (_deleteDuplicateIsDirty)
                    _selProps.DeleteDuplicateNodesMode = (_pendingDeleteDuplicate ? DuplicateNode.Process : DuplicateNode.Ignore);

                if (_moveDuplicateIsDirty)
                    _selProps.MoveDuplicateNodesMode = _pendingMoveDuplicate ? DuplicateNode.Process : DuplicateNode.Ignore;

                if (_labelEditIsDirty)
                    _selProps.LabelsAreEditable = _pendingLabelEdit;

                if (_styleIsDirty)
                {
                    // The four sub-styles are copied onto the existing _cs object instead of
                    // replacing it with _csPending, and the object is then assigned back to the
                    // add tool.
                    _cs.AreaStyle = _csPending.AreaStyle;
                    _cs.LineStyle = _csPending.LineStyle;
                    _cs.TextStyle = _csPending.TextStyle;
                    _cs.SymbolStyle = _csPending.SymbolStyle;

                    _addProps.CompositeStyle = _cs;
                }
            }

            // Clearing happens whether or not the changes were applied, so a dismissal without
            // apply discards them. While the dialog stays open after an apply, the flags stay set,
            // Setup keeps showing the pending values and a later apply writes them again.
            if (bDialogIsDismissed)
            {
                _editModeIsDirty = false;
                _styleIsDirty = false;
                _deleteDuplicateIsDirty = false;
                _moveDuplicateIsDirty = false;
                _labelEditIsDirty = false;
                _csPending = null;
            }
        }

        public bool EditModeEnabled
        {
            get
            {
                return _bEditModeEnabled;
            }
            set
            {
                // The combo's enabled state changes at once, and the stored flag is reused by
                // later Setup calls.
                comboBoxEditMode.Enabled = _bEditModeEnabled = value;
            }
        }

        #endregion

        #region Windows.Forms.Designer Generated Code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                    components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MapEditingOptionsControl));
            this.checkBoxMoveDuplicate = new System.Windows.Forms.CheckBox();
            this.checkBoxDeleteDuplicate = new System.Windows.Forms.CheckBox();
            this.labelDrawingStyle = new System.Windows.Forms.Label();
            this.labelEditMode = new System.Windows.Forms.Label();
            this.comboBoxEditMode = new System.Windows.Forms.ComboBox();
            this.buttonText = new StyleSampleBitmapButton();
            this.buttonSymbol = new StyleSampleBitmapButton();
            this.buttonAreaStyle = new StyleSampleBitmapButton();
            this.buttonLineStyle = new StyleSampleBitmapButton();
            this.checkBoxLabelsEditable = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.buttonText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonSymbol)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonAreaStyle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonLineStyle)).BeginInit();
            this.SuspendLayout();
            // 
            // checkBoxMoveDuplicate
            // 
            this.checkBoxMoveDuplicate.AccessibleDescription = ((string)(resources.GetObject("checkBoxMoveDuplicate.AccessibleDescription")));
            this.checkBoxMoveDuplicate.AccessibleName = ((string)(resources.GetObject("checkBoxMoveDuplicate.AccessibleName")));
            this.checkBoxMoveDuplicate.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("checkBoxMoveDuplicate.Anchor")));
            this.checkBoxMoveDuplicate.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("checkBoxMoveDuplicate.Appearance")));
            this.checkBoxMoveDuplicate.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkBoxMoveDuplicate.BackgroundImage")));
            this.checkBoxMoveDuplicate.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxMoveDuplicate.CheckAlign")));
            this.checkBoxMoveDuplicate.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("checkBoxMoveDuplicate.Dock")));
            this.checkBoxMoveDuplicate.Enabled = ((bool)(resources.GetObject("checkBoxMoveDuplicate.Enabled")));
            this.checkBoxMoveDuplicate.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("checkBoxMoveDuplicate.FlatStyle")));
            this.checkBoxMoveDuplicate.Font = ((System.Drawing.Font)(resources.GetObject("checkBoxMoveDuplicate.Font")));
            this.checkBoxMoveDuplicate.Image = ((System.Drawing.Image)(resources.GetObject("checkBoxMoveDuplicate.Image")));
            this.checkBoxMoveDuplicate.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxMoveDuplicate.ImageAlign")));
            this.checkBoxMoveDuplicate.ImageIndex = ((int)(resources.GetObject("checkBoxMoveDuplicate.ImageIndex")));
            this.checkBoxMoveDuplicate.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("checkBoxMoveDuplicate.ImeMode")));
            this.checkBoxMoveDuplicate.Location = ((System.Drawing.Point)(resources.GetObject("checkBoxMoveDuplicate.Location")));
            this.checkBoxMoveDuplicate.Name = "checkBoxMoveDuplicate";
            this.checkBoxMoveDuplicate.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("checkBoxMoveDuplicate.RightToLeft")));
            this.checkBoxMoveDuplicate.Size = ((System.Drawing.Size)(resources.GetObject("checkBoxMoveDuplicate.Size")));
            this.checkBoxMoveDuplicate.TabIndex = ((int)(resources.GetObject("checkBoxMoveDuplicate.TabIndex")));
            this.checkBoxMoveDuplicate.Text = resources.GetString("checkBoxMoveDuplicate.Text");
            this.checkBoxMoveDuplicate.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxMoveDuplicate.TextAlign")));
            this.checkBoxMoveDuplicate.Visible = ((bool)(resources.GetObject("checkBoxMoveDuplicate.Visible")));
            this.checkBoxMoveDuplicate.CheckedChanged += new System.EventHandler(this.checkBoxMoveDuplicate_CheckedChanged);
            // 
            // checkBoxDeleteDuplicate
            // 
            this.checkBoxDeleteDuplicate.AccessibleDescription = ((string)(resources.GetObject("checkBoxDeleteDuplicate.AccessibleDescription")));
            this.checkBoxDeleteDuplicate.AccessibleName = ((string)(resources.GetObject("checkBoxDeleteDuplicate.AccessibleName")));
            this.checkBoxDeleteDuplicate.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("checkBoxDeleteDuplicate.Anchor")));
            this.checkBoxDeleteDuplicate.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("checkBoxDeleteDuplicate.Appearance")));
            this.checkBoxDeleteDuplicate.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkBoxDeleteDuplicate.BackgroundImage")));
            this.checkBoxDeleteDuplicate.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxDeleteDuplicate.CheckAlign")));
            this.checkBoxDeleteDuplicate.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("checkBoxDeleteDuplicate.Dock")));
            this.checkBoxDeleteDuplicate.Enabled = ((bool)(resources.GetObject("checkBoxDeleteDuplicate.Enabled")));
            this.checkBoxDeleteDuplicate.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("checkBoxDeleteDuplicate.FlatStyle")));
            this.checkBoxDeleteDuplicate.Font = ((System.Drawing.Font)(resources.GetObject("checkBoxDeleteDuplicate.Font")));
            this.checkBoxDeleteDuplicate.Image = ((System.Drawing.Image)(resources.GetObject("checkBoxDeleteDuplicate.Image")));
            this.checkBoxDeleteDuplicate.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxDeleteDuplicate.ImageAlign")));
            this.checkBoxDeleteDuplicate.ImageIndex = ((int)(resources.GetObject("checkBoxDeleteDuplicate.ImageIndex")));
            this.checkBoxDeleteDuplicate.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("checkBoxDeleteDuplicate.ImeMode")));
            this.checkBoxDeleteDuplicate.Location = ((System.Drawing.Point)(resources.GetObject("checkBoxDeleteDuplicate.Location")));
            this.checkBoxDeleteDuplicate.Name = "checkBoxDeleteDuplicate";
            this.checkBoxDeleteDuplicate.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("checkBoxDeleteDuplicate.RightToLeft")));
            this.checkBoxDeleteDuplicate.Size = ((System.Drawing.Size)(resources.GetObject("checkBoxDeleteDuplicate.Size")));
            this.checkBoxDeleteDuplicate.TabIndex = ((int)(resources.GetObject("checkBoxDeleteDuplicate.TabIndex")));
            this.checkBoxDeleteDuplicate.Text = resources.GetString("checkBoxDeleteDuplicate.Text");
            this.checkBoxDeleteDuplicate.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxDeleteDuplicate.TextAlign")));
            this.checkBoxDeleteDuplicate.Visible = ((bool)(resources.GetObject("checkBoxDeleteDuplicate.Visible")));
            this.checkBoxDeleteDuplicate.CheckedChanged += new System.EventHandler(this.checkBoxDeleteDuplicate_CheckedChanged);
            // 
            // labelDrawingStyle
            // 
            this.labelDrawingStyle.AccessibleDescription = ((string)(resources.GetObject("labelDrawingStyle.AccessibleDescription")));
            this.labelDrawingStyle.AccessibleName = ((string)(resources.GetObject("labelDrawingStyle.AccessibleName")));
            this.labelDrawingStyle.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelDrawingStyle.Anchor")));
            this.labelDrawingStyle.AutoSize = ((bool)(resources.GetObject("labelDrawingStyle.AutoSize")));
            this.labelDrawingStyle.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelDrawingStyle.Dock")));
            this.labelDrawingStyle.Enabled = ((bool)(resources.GetObject("labelDrawingStyle.Enabled")));
            this.labelDrawingStyle.Font = ((System.Drawing.Font)(resources.GetObject("labelDrawingStyle.Font")));
            this.labelDrawingStyle.Image = ((System.Drawing.Image)(resources.GetObject("labelDrawingStyle.Image")));
            this.labelDrawingStyle.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelDrawingStyle.ImageAlign")));
            this.labelDrawingStyle.ImageIndex = ((int)(resources.GetObject("labelDrawingStyle.ImageIndex")));
            this.labelDrawingStyle.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelDrawingStyle.ImeMode")));
            this.labelDrawingStyle.Location = ((System.Drawing.Point)(resources.GetObject("labelDrawingStyle.Location")));
            this.labelDrawingStyle.Name = "labelDrawingStyle";
            this.labelDrawingStyle.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelDrawingStyle.RightToLeft")));
            this.labelDrawingStyle.Size = ((System.Drawing.Size)(resources.GetObject("labelDrawingStyle.Size")));
            this.labelDrawingStyle.TabIndex = ((int)(resources.GetObject("labelDrawingStyle.TabIndex")));
            this.labelDrawingStyle.Text = resources.GetString("labelDrawingStyle.Text");
            this.labelDrawingStyle.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelDrawingStyle.TextAlign")));
            this.labelDrawingStyle.Visible = ((bool)(resources.GetObject("labelDrawingStyle.Visible")));
            // 
            // labelEditMode
            // 
            this.labelEditMode.AccessibleDescription = ((string)(resources.GetObject("labelEditMode.AccessibleDescription")));
            this.labelEditMode.AccessibleName = ((string)(resources.GetObject("labelEditMode.AccessibleName")));
            this.labelEditMode.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelEditMode.Anchor")));
            this.labelEditMode.AutoSize = ((bool)(resources.GetObject("labelEditMode.AutoSize")));
            this.labelEditMode.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelEditMode.Dock")));
            this.labelEditMode.Enabled = ((bool)(resources.GetObject("labelEditMode.Enabled")));
            this.labelEditMode.Font = ((System.Drawing.Font)(resources.GetObject("labelEditMode.Font")));
            this.labelEditMode.Image = ((System.Drawing.Image)(resources.GetObject("labelEditMode.Image")));
            this.labelEditMode.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelEditMode.ImageAlign")));
            this.labelEditMode.ImageIndex = ((int)(resources.GetObject("labelEditMode.ImageIndex")));
            this.labelEditMode.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelEditMode.ImeMode")));
            this.labelEditMode.Location = ((System.Drawing.Point)(resources.GetObject("labelEditMode.Location")));
            this.labelEditMode.Name = "labelEditMode";
            this.labelEditMode.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelEditMode.RightToLeft")));
            this.labelEditMode.Size = ((System.Drawing.Size)(resources.GetObject("labelEditMode.Size")));
            this.labelEditMode.TabIndex = ((int)(resources.GetObject("labelEditMode.TabIndex")));
            this.labelEditMode.Text = resources.GetString("labelEditMode.Text");
            this.labelEditMode.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelEditMode.TextAlign")));
            this.labelEditMode.Visible = ((bool)(resources.GetObject("labelEditMode.Visible")));
            // 
            // comboBoxEditMode
            // 
            this.comboBoxEditMode.AccessibleDescription = ((string)(resources.GetObject("comboBoxEditMode.AccessibleDescription")));
            this.comboBoxEditMode.AccessibleName = ((string)(resources.GetObject("comboBoxEditMode.AccessibleName")));
            this.comboBoxEditMode.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("comboBoxEditMode.Anchor")));
            this.comboBoxEditMode.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("comboBoxEditMode.BackgroundImage")));
            this.comboBoxEditMode.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("comboBoxEditMode.Dock")));
            this.comboBoxEditMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxEditMode.Enabled = ((bool)(resources.GetObject("comboBoxEditMode.Enabled")));
            this.comboBoxEditMode.Font = ((System.Drawing.Font)(resources.GetObject("comboBoxEditMode.Font")));
            this.comboBoxEditMode.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("comboBoxEditMode.ImeMode")));
            this.comboBoxEditMode.IntegralHeight = ((bool)(resources.GetObject("comboBoxEditMode.IntegralHeight")));
            this.comboBoxEditMode.ItemHeight = ((int)(resources.GetObject("comboBoxEditMode.ItemHeight")));
            this.comboBoxEditMode.Items.AddRange(new object[] {
                                                                  resources.GetString("comboBoxEditMode.Items"),
                                                                  resources.GetString("comboBoxEditMode.Items1"),
                                                                  resources.GetString("comboBoxEditMode.Items2"),
                                                                  resources.GetString("comboBoxEditMode.Items3")});
            this.comboBoxEditMode.Location = ((System.Drawing.Point)(resources.GetObject("comboBoxEditMode.Location")));
            this.comboBoxEditMode.MaxDropDownItems = ((int)(resources.GetObject("comboBoxEditMode.MaxDropDownItems")));
            this.comboBoxEditMode.MaxLength = ((int)(resources.GetObject("comboBoxEditMode.MaxLength")));
            this.comboBoxEditMode.Name = "comboBoxEditMode";
            this.comboBoxEditMode.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("comboBoxEditMode.RightToLeft")));
            this.comboBoxEditMode.Size = ((System.Drawing.Size)(resources.GetObject("comboBoxEditMode.Size")));
            this.comboBoxEditMode.TabIndex = ((int)(resources.GetObject("comboBoxEditMode.TabIndex")));
            this.comboBoxEditMode.Text = resources.GetString("comboBoxEditMode.Text");
            this.comboBoxEditMode.Visible = ((bool)(resources.GetObject("comboBoxEditMode.Visible")));
            this.comboBoxEditMode.SelectedIndexChanged += new System.EventHandler(this.comboBoxEditMode_SelectedIndexChanged);
            // 
            // buttonText
            // 
            this.buttonText.AccessibleDescription = ((string)(resources.GetObject("buttonText.AccessibleDescription")));
            this.buttonText.AccessibleName = ((string)(resources.GetObject("buttonText.AccessibleName")));
            this.buttonText.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonText.Anchor")));
            this.buttonText.AutoScroll = ((bool)(resources.GetObject("buttonText.AutoScroll")));
            this.buttonText.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("buttonText.AutoScrollMargin")));
            this.buttonText.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("buttonText.AutoScrollMinSize")));
            this.buttonText.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonText.BackgroundImage")));
            this.buttonText.ButtonType = CustomBitmapButton.Types.Image;
            this.buttonText.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonText.Dock")));
            this.buttonText.Enabled = ((bool)(resources.GetObject("buttonText.Enabled")));
            this.buttonText.FlatMode = false;
            this.buttonText.Font = ((System.Drawing.Font)(resources.GetObject("buttonText.Font")));
            this.buttonText.Image = null;
            this.buttonText.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonText.ImeMode")));
            this.buttonText.Location = ((System.Drawing.Point)(resources.GetObject("buttonText.Location")));
            this.buttonText.Name = "buttonText";
            this.buttonText.PaintFocusRectangle = true;
            this.buttonText.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonText.RightToLeft")));
            this.buttonText.Size = ((System.Drawing.Size)(resources.GetObject("buttonText.Size")));
            this.buttonText.TabIndex = ((int)(resources.GetObject("buttonText.TabIndex")));
            this.buttonText.Toggled = false;
            this.buttonText.Visible = ((bool)(resources.GetObject("buttonText.Visible")));
            this.buttonText.Click += new System.EventHandler(this.buttonText_Click);
            // 
            // buttonSymbol
            // 
            this.buttonSymbol.AccessibleDescription = ((string)(resources.GetObject("buttonSymbol.AccessibleDescription")));
            this.buttonSymbol.AccessibleName = ((string)(resources.GetObject("buttonSymbol.AccessibleName")));
            this.buttonSymbol.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonSymbol.Anchor")));
            this.buttonSymbol.AutoScroll = ((bool)(resources.GetObject("buttonSymbol.AutoScroll")));
            this.buttonSymbol.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("buttonSymbol.AutoScrollMargin")));
            this.buttonSymbol.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("buttonSymbol.AutoScrollMinSize")));
            this.buttonSymbol.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonSymbol.BackgroundImage")));
            this.buttonSymbol.ButtonType = CustomBitmapButton.Types.Image;
            this.buttonSymbol.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonSymbol.Dock")));
            this.buttonSymbol.Enabled = ((bool)(resources.GetObject("buttonSymbol.Enabled")));
            this.buttonSymbol.FlatMode = false;
            this.buttonSymbol.Font = ((System.Drawing.Font)(resources.GetObject("buttonSymbol.Font")));
            this.buttonSymbol.Image = null;
            this.buttonSymbol.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonSymbol.ImeMode")));
            this.buttonSymbol.Location = ((System.Drawing.Point)(resources.GetObject("buttonSymbol.Location")));
            this.buttonSymbol.Name = "buttonSymbol";
            this.buttonSymbol.PaintFocusRectangle = true;
            this.buttonSymbol.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonSymbol.RightToLeft")));
            this.buttonSymbol.Size = ((System.Drawing.Size)(resources.GetObject("buttonSymbol.Size")));
            this.buttonSymbol.TabIndex = ((int)(resources.GetObject("buttonSymbol.TabIndex")));
            this.buttonSymbol.Toggled = false;
            this.buttonSymbol.Visible = ((bool)(resources.GetObject("buttonSymbol.Visible")));
            this.buttonSymbol.Click += new System.EventHandler(this.buttonSymbol_Click);
            // 
            // buttonAreaStyle
            // 
            this.buttonAreaStyle.AccessibleDescription = ((string)(resources.GetObject("buttonAreaStyle.AccessibleDescription")));
            this.buttonAreaStyle.AccessibleName = ((string)(resources.GetObject("buttonAreaStyle.AccessibleName")));
            this.buttonAreaStyle.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonAreaStyle.Anchor")));
            this.buttonAreaStyle.AutoScroll = ((bool)(resources.GetObject("buttonAreaStyle.AutoScroll")));
            this.buttonAreaStyle.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("buttonAreaStyle.AutoScrollMargin")));
            this.buttonAreaStyle.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("buttonAreaStyle.AutoScrollMinSize")));
            this.buttonAreaStyle.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonAreaStyle.BackgroundImage")));
            this.buttonAreaStyle.ButtonType = CustomBitmapButton.Types.Image;
            this.buttonAreaStyle.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonAreaStyle.Dock")));
            this.buttonAreaStyle.Enabled = ((bool)(resources.GetObject("buttonAreaStyle.Enabled")));
            this.buttonAreaStyle.FlatMode = false;
            this.buttonAreaStyle.Font = ((System.Drawing.Font)(resources.GetObject("buttonAreaStyle.Font")));
            this.buttonAreaStyle.Image = null;
            this.buttonAreaStyle.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonAreaStyle.ImeMode")));
            this.buttonAreaStyle.Location = ((System.Drawing.Point)(resources.GetObject("buttonAreaStyle.Location")));
            this.buttonAreaStyle.Name = "buttonAreaStyle";
            this.buttonAreaStyle.PaintFocusRectangle = true;
            this.buttonAreaStyle.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonAreaStyle.RightToLeft")));
            this.buttonAreaStyle.Size = ((System.Drawing.Size)(resources.GetObject("buttonAreaStyle.Size")));
            this.buttonAreaStyle.TabIndex = ((int)(resources.GetObject("buttonAreaStyle.TabIndex")));
            this.buttonAreaStyle.Toggled = false;
            this.buttonAreaStyle.Visible = ((bool)(resources.GetObject("buttonAreaStyle.Visible")));
            this.buttonAreaStyle.Click += new System.EventHandler(this.buttonAreaStyle_Click);
            // 
            // buttonLineStyle
            // 
            this.buttonLineStyle.AccessibleDescription = ((string)(resources.GetObject("buttonLineStyle.AccessibleDescription")));
            this.buttonLineStyle.AccessibleName = ((string)(resources.GetObject("buttonLineStyle.AccessibleName")));
            this.buttonLineStyle.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonLineStyle.Anchor")));
            this.buttonLineStyle.AutoScroll = ((bool)(resources.GetObject("buttonLineStyle.AutoScroll")));
            this.buttonLineStyle.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("buttonLineStyle.AutoScrollMargin")));
            this.buttonLineStyle.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("buttonLineStyle.AutoScrollMinSize")));
            this.buttonLineStyle.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonLineStyle.BackgroundImage")));
            this.buttonLineStyle.ButtonType = CustomBitmapButton.Types.Image;
            this.buttonLineStyle.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonLineStyle.Dock")));
            this.buttonLineStyle.Enabled = ((bool)(resources.GetObject("buttonLineStyle.Enabled")));
            this.buttonLineStyle.FlatMode = false;
            this.buttonLineStyle.Font = ((System.Drawing.Font)(resources.GetObject("buttonLineStyle.Font")));
            this.buttonLineStyle.Image = null;
            this.buttonLineStyle.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonLineStyle.ImeMode")));
            this.buttonLineStyle.Location = ((System.Drawing.Point)(resources.GetObject("buttonLineStyle.Location")));
            this.buttonLineStyle.Name = "buttonLineStyle";
            this.buttonLineStyle.PaintFocusRectangle = true;
            this.buttonLineStyle.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonLineStyle.RightToLeft")));
            this.buttonLineStyle.Size = ((System.Drawing.Size)(resources.GetObject("buttonLineStyle.Size")));
            this.buttonLineStyle.TabIndex = ((int)(resources.GetObject("buttonLineStyle.TabIndex")));
            this.buttonLineStyle.Toggled = false;
            this.buttonLineStyle.Visible = ((bool)(resources.GetObject("buttonLineStyle.Visible")));
            this.buttonLineStyle.Click += new System.EventHandler(this.buttonLineStyle_Click);
            // 
            // checkBoxLabelsEditable
            // 
            this.checkBoxLabelsEditable.AccessibleDescription = ((string)(resources.GetObject("checkBoxLabelsEditable.AccessibleDescription")));
            this.checkBoxLabelsEditable.AccessibleName = ((string)(resources.GetObject("checkBoxLabelsEditable.AccessibleName")));
            this.checkBoxLabelsEditable.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("checkBoxLabelsEditable.Anchor")));
            this.checkBoxLabelsEditable.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("checkBoxLabelsEditable.Appearance")));
            this.checkBoxLabelsEditable.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkBoxLabelsEditable.BackgroundImage")));
            this.checkBoxLabelsEditable.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxLabelsEditable.CheckAlign")));
            this.checkBoxLabelsEditable.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("checkBoxLabelsEditable.Dock")));
            this.checkBoxLabelsEditable.Enabled = ((bool)(resources.GetObject("checkBoxLabelsEditable.Enabled")));
            this.checkBoxLabelsEditable.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("checkBoxLabelsEditable.FlatStyle")));
            this.checkBoxLabelsEditable.Font = ((System.Drawing.Font)(resources.GetObject("checkBoxLabelsEditable.Font")));
            this.checkBoxLabelsEditable.Image = ((System.Drawing.Image)(resources.GetObject("checkBoxLabelsEditable.Image")));
            this.checkBoxLabelsEditable.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxLabelsEditable.ImageAlign")));
            this.checkBoxLabelsEditable.ImageIndex = ((int)(resources.GetObject("checkBoxLabelsEditable.ImageIndex")));
            this.checkBoxLabelsEditable.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("checkBoxLabelsEditable.ImeMode")));
            this.checkBoxLabelsEditable.Location = ((System.Drawing.Point)(resources.GetObject("checkBoxLabelsEditable.Location")));
            this.checkBoxLabelsEditable.Name = "checkBoxLabelsEditable";
            this.checkBoxLabelsEditable.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("checkBoxLabelsEditable.RightToLeft")));
            this.checkBoxLabelsEditable.Size = ((System.Drawing.Size)(resources.GetObject("checkBoxLabelsEditable.Size")));
            this.checkBoxLabelsEditable.TabIndex = ((int)(resources.GetObject("checkBoxLabelsEditable.TabIndex")));
            this.checkBoxLabelsEditable.Text = resources.GetString("checkBoxLabelsEditable.Text");
            this.checkBoxLabelsEditable.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxLabelsEditable.TextAlign")));
            this.checkBoxLabelsEditable.Visible = ((bool)(resources.GetObject("checkBoxLabelsEditable.Visible")));
            this.checkBoxLabelsEditable.CheckedChanged += new System.EventHandler(this.checkBoxLabelEdit_CheckedChanged);
            // 
            // MapEditingOptionsControl
            // 
            this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
            this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.Add(this.checkBoxLabelsEditable);
            this.Controls.Add(this.buttonText);
            this.Controls.Add(this.buttonSymbol);
            this.Controls.Add(this.buttonAreaStyle);
            this.Controls.Add(this.buttonLineStyle);
            this.Controls.Add(this.comboBoxEditMode);
            this.Controls.Add(this.labelEditMode);
            this.Controls.Add(this.labelDrawingStyle);
            this.Controls.Add(this.checkBoxDeleteDuplicate);
            this.Controls.Add(this.checkBoxMoveDuplicate);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "MapEditingOptionsControl";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            ((System.ComponentModel.ISupportInitialize)(this.buttonText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonSymbol)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonAreaStyle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonLineStyle)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

		private void buttonText_Click(object sender, System.EventArgs e)
		{
            // The current text style comes from the pending clone once any style edit is pending,
            // and from _cs otherwise.
            if (bApplyChanges && _cs != null)
            {
                _textDlg = new TextStyleDlg();

                TextStyle ts;

                if (_bPostponeChanges && _styleIsDirty)
                    ts = _csPending.TextStyle;
                else
                    ts = _cs.TextStyle;

                // Only the font is passed through the dialog, so the text style's other settings
                // are left as they are.
                _textDlg.FontStyle = ts.Font;

                if (_textDlg.ShowDialog() == DialogResult.OK)
                {
                    // When postponed, the style is cloned before the new font is set, so _cs keeps
                    // its old text style until the change is applied. When not postponed, the font
                    // is set on the stored text style object itself.
                    if (_bPostponeChanges)
                    {
                        // The pending composite is cloned from _cs only on the first postponed
                        // style edit. Later edits update the same clone.
                        if (_csPending == null)
                            _csPending = (CompositeStyle) _cs.Clone();

                        TextStyle _ts = (TextStyle)ts.Clone();

                        _ts.Font = _textDlg.FontStyle;

                        _csPending.TextStyle = _ts;
                        _styleIsDirty = true;
                        buttonText.TextStyle = _ts;
                    }
                    else
                    {
                        ts.Font = _textDlg.FontStyle;

                        _cs.TextStyle = ts;
                        _addProps.CompositeStyle = _cs;
                        buttonText.TextStyle = ts;
                    }
                }
            }
		}

        private void buttonSymbol_Click(object sender, System.EventArgs e)
        {
            // The dialog gets the current symbol style, and whatever the dialog returns on OK
            // becomes the new style. The button sample is updated in both modes.
            if (bApplyChanges && _cs != null)
            {
                if (_symbolDlg == null)
                    _symbolDlg = new SymbolStyleDlg();

                BasePointStyle bps;

                if (_bPostponeChanges && _styleIsDirty)
                    bps = _csPending.SymbolStyle;
                else
                    bps = _cs.SymbolStyle;

                _symbolDlg.SymbolStyle = bps;

                if (_symbolDlg.ShowDialog() == DialogResult.OK)
                {
                    bps = _symbolDlg.SymbolStyle;

                    if (_bPostponeChanges)
                    {
                        if (_csPending == null)
                            _csPending = (CompositeStyle) _cs.Clone();

                        _csPending.SymbolStyle = bps;
                        _styleIsDirty = true;
                    }
                    else
                    {
                        _cs.SymbolStyle = bps;
                        _addProps.CompositeStyle = _cs;
                    }
                    buttonSymbol.SymbolStyle = bps;
                }
            }
        }

        /// <summary>
        /// Only SimpleLineStyle is supported. Any other line style type throws
        /// NotImplementedException with a localized message before the dialog opens.
        /// </summary>
        private void buttonLineStyle_Click(object sender, System.EventArgs e)
        {
            if (bApplyChanges && _cs != null)
            {
                if (_lineDlg == null)
                    _lineDlg = new LineStyleDlg();

                BaseLineStyle bLine;

                if (_bPostponeChanges && _styleIsDirty)
                    bLine = _csPending.LineStyle;
                else
                    bLine = _cs.LineStyle;

                if (bLine is SimpleLineStyle)
                {
                    SimpleLineStyle sLine = (SimpleLineStyle) bLine.Clone();
                    // SetApplyAll is called on a copy of the style before the dialog opens, so the
                    // stored or pending line style is not changed unless the user clicks OK.
                    sLine.SetApplyAll();

                    _lineDlg.LineStyle = sLine;
                    if (_lineDlg.ShowDialog() == DialogResult.OK)
                    {
                        // The as cast gives null if the dialog returns another line style type,
                        // and then nothing is recorded or shown.
                        sLine = _lineDlg.LineStyle as SimpleLineStyle;

                        if (sLine != null)
                        {
                            if (_bPostponeChanges)
                            {
                                if (_csPending == null)
                                    _csPending = (CompositeStyle) _cs.Clone();

                                _csPending.LineStyle = sLine;
                                _styleIsDirty = true;
                            }
                            else
                            {
                                _cs.LineStyle = sLine;
                                _addProps.CompositeStyle = _cs;
                            }
                            buttonLineStyle.LineStyle = sLine;
                        }
                    }
                }
                else
                    throw new NotImplementedException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Styles.NotImplemented"));
            }
        }

        private void buttonAreaStyle_Click(object sender, System.EventArgs e)
        {
            // This handler also needs the selection properties to be present, unlike the other
            // style buttons.
            if (bApplyChanges && _selProps != null && _cs != null)
            {
                if (_areaDlg == null)
                    _areaDlg = new AreaStyleDlg();

                AreaStyle aStyle;

                // The area style is cloned before the dialog opens, so SetApplyAll and any edits
                // made in the dialog do not touch the stored or pending style unless the user
                // clicks OK.
                if (_bPostponeChanges && _styleIsDirty)
                    aStyle = (AreaStyle) _csPending.AreaStyle.Clone();
                else
                    aStyle = (AreaStyle) _cs.AreaStyle.Clone();

                // The border must be a SimpleLineStyle, just as the line style button requires.
                // Otherwise the handler throws before the dialog opens.
                if (!(aStyle.Border is SimpleLineStyle))
                    throw new NotImplementedException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Styles.NotImplemented"));

                aStyle.Border.SetApplyAll();
                aStyle.Interior.SetApplyAll();

                _areaDlg.AreaStyle = aStyle;
                if (_areaDlg.ShowDialog() == DialogResult.OK)
                {
                    aStyle = _areaDlg.AreaStyle;
                    // The sample button is updated before the style is stored, in both the
                    // postponed and the immediate case.
                    buttonAreaStyle.AreaStyle = aStyle;

                    if (_bPostponeChanges)
                    {
                        if (_csPending == null)
                            _csPending = (CompositeStyle) _cs.Clone();

                        _csPending.AreaStyle = aStyle;
                        _styleIsDirty = true;
                    }
                    else
                    {
                        _cs.AreaStyle = aStyle;
                        _addProps.CompositeStyle = _cs;
                    }
                }
            }
        }

        private void comboBoxEditMode_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (bApplyChanges && _selProps != null)
            {
                if (_bPostponeChanges)
                {
                    // The raw index is stored and is translated only when ProcessPendingChanges
                    // runs with bApply set.
                    _pendingEditMode = comboBoxEditMode.SelectedIndex;
                    _editModeIsDirty = true;
                }
                else
                {
                    // The table must match the one in ProcessPendingChanges and the one in Setup.
                    // For example, index 1 sets MovingWholeObject, and index 0 or -1 sets
                    // MovingVertexOnly.
                    switch (comboBoxEditMode.SelectedIndex)
                    {
                        case 3:
                            _selProps.EditMode = EditMode.MovingAnyNode;
                            break;
                        case 2:
                            _selProps.EditMode = EditMode.MovingSegmentOnly;
                            break;
                        case 1:
                            _selProps.EditMode = EditMode.MovingWholeObject;
                            break;
                        default:
                            _selProps.EditMode = EditMode.MovingVertexOnly;
                            break;
                    }
                }
            }
        }

        private void checkBoxDeleteDuplicate_CheckedChanged(object sender, System.EventArgs e)
        {
            if (bApplyChanges && _selProps != null)
            {
                if (_bPostponeChanges)
                {
                    // A checked box means Process and a cleared box means Ignore, whether written
                    // now or later by ProcessPendingChanges.
                    _pendingDeleteDuplicate = checkBoxDeleteDuplicate.Checked;
                    _deleteDuplicateIsDirty = true;
                }
                else
                    _selProps.DeleteDuplicateNodesMode = (checkBoxDeleteDuplicate.Checked ? DuplicateNode.Process : DuplicateNode.Ignore);
            }
        }

        private void checkBoxMoveDuplicate_CheckedChanged(object sender, System.EventArgs e)
        {
            if (bApplyChanges && _selProps != null)
            {
                if (_bPostponeChanges)
                {
                    // Unchecking sets the mode to Ignore, and Setup then shows the box unchecked.
                    // Any other mode is shown checked.
                    _pendingMoveDuplicate = checkBoxMoveDuplicate.Checked;
                    _moveDuplicateIsDirty = true;
                }
                else
                    _selProps.MoveDuplicateNodesMode = checkBoxMoveDuplicate.Checked ? DuplicateNode.Process : DuplicateNode.Ignore;
            }
        }

        private void checkBoxLabelEdit_CheckedChanged(object sender, System.EventArgs e)
        {
            if (bApplyChanges && _selProps != null)
            {
                if (_bPostponeChanges)
                {
                    // The flag is copied as it is. No mapping is needed, unlike the two
                    // duplicate-node settings.
                    _pendingLabelEdit = checkBoxLabelsEditable.Checked;
                    _labelEditIsDirty = true;
                }
                else
                    _selProps.LabelsAreEditable = checkBoxLabelsEditable.Checked;
            }
        }
        #endregion
    }
}
