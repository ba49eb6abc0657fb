/*
 * Shows and changes, for one feature layer at a time, whether the map tools treat it as
 * selectable, editable, drawable, snappable and info-tip enabled, along with its info-tip
 * expression. Setup reads the current state from the tool filters, which come either from Tools or
 * from the map's custom properties. While Setup runs, bApplyChanges is held false so the
 * CheckedChanged handlers do not write the loaded state back. When Map is a different object from
 * OriginalMap, the handlers only record choices in per-alias hashtables, and ProcessPendingChanges
 * later writes them to the filters on the OriginalMap layers with the same alias. Otherwise each
 * change goes straight to the filter. The check boxes cascade so that drawing implies editable and
 * editable implies selectable.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using TeltaTro.Engine;
using TeltaTro.Geometry;
using TeltaTro.Data;
using TeltaTro.Tools;
using TeltaTro.Styles;
using TeltaTro.Mapping;
using TeltaTro.Windows.Controls;

namespace TeltaTro.Windows.Controls
{
	/// <summary>
	/// Common options handling for feature layers, whch includes consistnet coding for exposure of:
	/// 1. Visibility
	/// 2. Editbability
	/// 3. Selectabiltiy
	/// 4. Snap eligibilty
	/// 5. Enablement of Inforips
	/// 6. Expression handling for Infotips
	/// </summary>
	public class FeatureLayerOptionsControl : PropertiesUserControl
	{
        #region member variables

        /// <summary>
        /// True when Map differs from OriginalMap; in that case the handlers store choices in the
        /// hashtables instead of changing the filters.
        /// </summary>
        private bool _bPostponeChanges;
        private FeatureLayer _featureLayer;
        /// <summary>
        /// Layer in OriginalMap with the same alias as _featureLayer, or null; its settings are the
        /// fallback shown when no pending choice exists for the alias.
        /// </summary>
        private FeatureLayer _originalLayer;
        private bool _bDisableIfLayerNotVisible;
		private System.Windows.Forms.CheckBox checkBoxSelectable;
		private System.Windows.Forms.CheckBox checkBoxEditable;
		/// <summary>
		/// Cleared by Setup while it fills the controls, so the CheckedChanged handlers and
		/// ApplyNewExpression ignore values set by code.
		/// </summary>
		bool bApplyChanges = true;
		private System.Windows.Forms.Label labelInfoTipExpression;
		private System.Windows.Forms.TextBox textBoxExpression;
		private System.Windows.Forms.CheckBox checkBoxInfoTips;
		private System.Windows.Forms.CheckBox checkBoxSnap;
        /// <summary>
        /// Text last accepted into the expression box; ApplyNewExpression does nothing while the
        /// box still equals it.
        /// </summary>
        private string _latestExpression = "";
        private System.ComponentModel.IContainer components;

		/// <summary>
		/// Pending choices keyed by layer alias, written only while changes are postponed. They
		/// survive a later Setup for another layer and are emptied only when ProcessPendingChanges
		/// is told the dialog is dismissed.
		/// </summary>
		Hashtable _htInfoTips = new Hashtable();
		Hashtable _htSelectable = new Hashtable();
		Hashtable _htEditable = new Hashtable();
		Hashtable _htSnappable = new Hashtable();
		Hashtable _htExpression = new Hashtable();
		Hashtable _htDrawable = new Hashtable();
		private System.Windows.Forms.CheckBox checkBoxDrawing;

		/// <summary>
		/// Tool properties whose filters the control reads and changes; taken from Tools when
		/// present, otherwise from the custom properties of OriginalMap when postponing, else of
		/// Map.
		/// </summary>
		IMapToolProperties _mapProps;
		ISelectMapToolProperties _selProps;
		IAddMapToolProperties _addProps;

		/// <summary>
		/// The same three property sets read from Map when it differs from OriginalMap, and null
		/// otherwise.
		/// </summary>
		IMapToolProperties _mapPropsForNewLayer;
		ISelectMapToolProperties _selPropsForNewLayer;
		IAddMapToolProperties _addPropsForNewLayer;

        #endregion

        #region constructors

        public FeatureLayerOptionsControl()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            Category = PropertiesCategory.Options;
        }

        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        /// <summary>
        /// When obj is not a FeatureLayer, only _featureLayer is cleared. Otherwise the method
        /// chooses the postponed mode and then takes one of two paths. It either loads every
        /// control's state, or, for a layer that is not Enabled while DisableIfLayerNotVisible is
        /// set, disables and unchecks all controls.
        /// </summary>
        public override void Setup(object obj)
        {
            if (obj != null && obj is FeatureLayer)
            {
                _featureLayer = obj as FeatureLayer;

                if (OriginalMap != null && OriginalMap != Map)
                {
                    _bPostponeChanges = true;
                    bool bFound = false;
                    int nIndex = -1;
                    // The match is by case-insensitive alias, so the corresponding layer is found
                    // in the other map even though the layer objects differ.
                    _originalLayer = FindLayerByAlias(OriginalMap.Layers, _featureLayer.Alias, ref bFound, ref nIndex) as FeatureLayer;
                }
                else
                {
                    _bPostponeChanges = false;
                    _originalLayer = null;
                }

                if (_featureLayer.Enabled || !DisableIfLayerNotVisible)
                {
                    // Stops the handlers from treating the assignments below as user choices; set
                    // back to true at the end of this branch.
                    bApplyChanges = false;

                    if (this.Tools != null)
                    {
                        _mapProps = this.Tools.MapToolProperties;
                        _selProps = this.Tools.SelectMapToolProperties;
                        _addProps = this.Tools.AddMapToolProperties;
                    }
                    else
                    {
                        Map map = null;
                        if (OriginalMap != null && OriginalMap != Map)
                            map = OriginalMap;
                        else
                            map = Map;

                        _mapProps = map.CustomProperties["TeltaTro.Tools.MapToolsDefault.MapToolProperties"] as IMapToolProperties;
                        _selProps = map.CustomProperties["TeltaTro.Tools.MapToolsDefault.SelectMapToolProperties"] as ISelectMapToolProperties;
                        _addProps = map.CustomProperties["TeltaTro.Tools.MapToolsDefault.AddMapToolProperties"] as IAddMapToolProperties;
                    }
                    if (OriginalMap != null && OriginalMap != Map)
                    {
                        _mapPropsForNewLayer = Map.CustomProperties["TeltaTro.Tools.MapToolsDefault.MapToolProperties"] as IMapToolProperties;
                        _selPropsForNewLayer = Map.CustomProperties["TeltaTro.Tools.MapToolsDefault.SelectMapToolProperties"] as ISelectMapToolProperties;
                        _addPropsForNewLayer = Map.CustomProperties["TeltaTro.Tools.MapToolsDefault.AddMapToolProperties"] as IAddMapToolProperties;
                    }
                    else
                    {
                        _mapPropsForNewLayer = null;
                        _selPropsForNewLayer = null;
                        _addPropsForNewLayer = null;
                    }

                    IMapLayerFilter selectableFilter = null;
                    IMapLayerFilter editableFilter = null;
                    if (_selProps != null)
                    {
                        selectableFilter = _selProps.SelectableLayerFilter;
                        editableFilter = _selProps.EditableLayerFilter;
                    }
                    IMapLayerFilter insertableFilter = null;
                    if (_addProps != null)
                        insertableFilter = _addProps.InsertionLayerFilter;

                    // Info tips can be toggled only when the filter is a ToolFilter, since changes
                    // go through SetExplicitInclude; the expression box is enabled whenever any
                    // info-tip filter exists.
                    if (_mapProps != null && _mapProps.InfoTipLayerFilter != null)
                    {
                        checkBoxInfoTips.Enabled = (_mapProps.InfoTipLayerFilter is ToolFilter);
                        // Precedence while postponed is a pending choice for this alias, then the
                        // original layer's setting, then this layer's. A setting counts as on only
                        // when the layer both has it and it is true.
                        if (_bPostponeChanges)
                        {
                            if (_htInfoTips.ContainsKey(_featureLayer.Alias))
                                checkBoxInfoTips.Checked = (bool)_htInfoTips[_featureLayer.Alias];
                            else
                                checkBoxInfoTips.Checked = (_originalLayer != null ? LayerHelper.HasInfoTip(_originalLayer) && LayerHelper.GetInfoTip(_originalLayer) : LayerHelper.HasInfoTip(_featureLayer) && LayerHelper.GetInfoTip(_featureLayer));
                        }
                        else
                            checkBoxInfoTips.Checked = LayerHelper.HasInfoTip(_featureLayer) && LayerHelper.GetInfoTip(_featureLayer);
                        textBoxExpression.Enabled = true;
                        string strExpression = GetInfoTipExpression();
                        if (strExpression != null)
                            textBoxExpression.Text = strExpression;
                        else
                            textBoxExpression.Text = "";
                        _latestExpression = textBoxExpression.Text;
                    }
                    else
                    {
                        textBoxExpression.Enabled = false;
                        textBoxExpression.Text = "";
                        checkBoxInfoTips.Checked = checkBoxInfoTips.Enabled = false;
                    }

                    // Raster tables get selectable, editable, drawing and snap unchecked and
                    // disabled; only the info-tip controls remain usable.
                    if (!_featureLayer.Table.TableInfo.IsRaster)
                    {
                        if (_selProps != null && selectableFilter != null)
                        {
                            checkBoxSelectable.Enabled = (selectableFilter is ToolFilter);
                            bool bSelectable = false;
                            if (_bPostponeChanges)
                            {
                                if (_htSelectable.ContainsKey(_featureLayer.Alias))
                                    bSelectable = (bool)_htSelectable[_featureLayer.Alias];
                                else if (_originalLayer != null)
                                    bSelectable = (LayerHelper.HasSelectable(_originalLayer) && LayerHelper.GetSelectable(_originalLayer));
                                else
                                    bSelectable = (LayerHelper.HasSelectable(_featureLayer) && LayerHelper.GetSelectable(_featureLayer));
                            }
                            else
                                bSelectable = (LayerHelper.HasSelectable(_featureLayer) && LayerHelper.GetSelectable(_featureLayer));
                            checkBoxSelectable.Checked = bSelectable;
                        }
                        else
                            checkBoxSelectable.Checked = checkBoxSelectable.Enabled = false;
                        // Drawing needs the editable option to be available and also an insertion
                        // filter; without that filter it is shown unchecked.
                        if (_selProps != null && editableFilter != null && LayerCanBeMadeEditable())
                        {
                            checkBoxEditable.Enabled = true;
                            checkBoxDrawing.Enabled = (insertableFilter != null);
                            checkBoxEditable.Checked = LayerIsEditable();
                            checkBoxDrawing.Checked = (insertableFilter != null) && LayerIsDrawable();
                        }
                        else
                        {
                            checkBoxEditable.Enabled = checkBoxDrawing.Enabled = false;
                            checkBoxEditable.Checked = checkBoxDrawing.Checked = false;
                        }

                        if (_mapProps != null && _mapProps.SnapLayerFilter != null)
                        {
                            checkBoxSnap.Enabled = (_mapProps.SnapLayerFilter is ToolFilter);
                            if (_bPostponeChanges)
                            {
                                if (_htSnappable.ContainsKey(_featureLayer.Alias))
                                    checkBoxSnap.Checked = (bool)_htSnappable[_featureLayer.Alias];
                                else
                                    checkBoxSnap.Checked = (_originalLayer != null ? LayerHelper.HasSnap(_originalLayer) && LayerHelper.GetSnap(_originalLayer) : LayerHelper.HasSnap(_featureLayer) && LayerHelper.GetSnap(_featureLayer));
                            }
                            else
                                checkBoxSnap.Checked = LayerHelper.HasSnap(_featureLayer) && LayerHelper.GetSnap(_featureLayer);
                        }
                        else
                            checkBoxSnap.Checked = checkBoxSnap.Enabled = false;
                    }
                    else
                    {
                        checkBoxSnap.Checked = checkBoxSnap.Enabled = false;
                        checkBoxSelectable.Checked = checkBoxSelectable.Enabled = false;
                        checkBoxEditable.Checked = checkBoxEditable.Enabled = false;
                        checkBoxDrawing.Checked = checkBoxDrawing.Enabled = false;
                    }

                    bApplyChanges = true;
                }
                else
                {
                    // A disabled layer with DisableIfLayerNotVisible set. Every control is cleared
                    // while bApplyChanges is false, so no choice is recorded.
                    bApplyChanges = false;
                    checkBoxSelectable.Checked = checkBoxSelectable.Enabled = false;
                    checkBoxEditable.Checked = checkBoxEditable.Enabled = false;
                    textBoxExpression.Enabled = false;
                    textBoxExpression.Text = "";
                    checkBoxSnap.Checked = checkBoxSnap.Enabled = false;
                    checkBoxInfoTips.Checked = checkBoxInfoTips.Enabled = false;
                    checkBoxDrawing.Checked = checkBoxDrawing.Enabled = false;

                    bApplyChanges = true;
                }
            }
            else
                _featureLayer = null;
        }

        /// <summary>
        /// Same precedence as Setup: the pending choice for the alias, else the original layer's
        /// flag, else this layer's. LayerIsDrawable does the same for the insertion flag.
        /// </summary>
        bool LayerIsEditable()
        {
            bool bEditable = false;
            if (_bPostponeChanges)
            {
                if (_htEditable.ContainsKey(_featureLayer.Alias))
                    bEditable = (bool)_htEditable[_featureLayer.Alias];
                else
                    bEditable = (_originalLayer != null ? LayerHelper.HasEditable(_originalLayer) && LayerHelper.GetEditable(_originalLayer) : LayerHelper.HasEditable(_featureLayer) && LayerHelper.GetEditable(_featureLayer));
            }
            else
                bEditable = (LayerHelper.HasEditable(_featureLayer) && LayerHelper.GetEditable(_featureLayer));
            return bEditable;
        }

        bool LayerIsDrawable()
        {
            bool bDrawable = false;
            if (_bPostponeChanges)
            {
                if (_htDrawable.ContainsKey(_featureLayer.Alias))
                    bDrawable = (bool)_htDrawable[_featureLayer.Alias];
                else
                    bDrawable = (_originalLayer != null ? LayerHelper.HasInsertable(_originalLayer) && LayerHelper.GetInsertable(_originalLayer) : LayerHelper.HasInsertable(_featureLayer) && LayerHelper.GetInsertable(_featureLayer));
            }
            else
                bDrawable = (LayerHelper.HasInsertable(_featureLayer) && LayerHelper.GetInsertable(_featureLayer));
            return bDrawable;
        }

		/// <summary>
		/// A layer can be made editable only if the editable filter is a ToolFilter, the session is not read-only, and the first geometry column is writable. A
		/// table with no geometry column is never editable.
		/// </summary>
		bool LayerCanBeMadeEditable()
		{
			bool bEditable = false;
			if (_selProps != null)
			{
				IMapLayerFilter editableFilter = null;
				editableFilter = _selProps.EditableLayerFilter;
				if (editableFilter != null && editableFilter is ToolFilter && !_featureLayer.Table.SessionInfo.ReadOnly)
				{
					GeometryColumn geomColumn = null;
					foreach (Column col in _featureLayer.Table.TableInfo.Columns)
					{
						geomColumn = col as GeometryColumn;
						if (geomColumn != null)
							break;
					}
					if (geomColumn != null && !geomColumn.ReadOnly)
						bEditable = true;
				}
			}
			return bEditable;
		}

        /// <summary>
        /// Depth-first, case-insensitive search by alias that descends into group layers. nIndex
        /// returns the zero-based position of the match among non-group layers in flattened order,
        /// and a matching group sets it to -1 at its own level. bFound is only ever set to true, so
        /// callers pass false. Example: for [A, Group[B, C], D] and alias C, A raises nIndex to 1,
        /// the group adds nothing itself, and the recursion returns nIndex2 = 1, giving 2.
        /// </summary>
        internal static IMapLayer FindLayerByAlias(LayersBase layers, string alias, ref bool bFound, ref int nIndex)
        {
            nIndex = 0;
            foreach (object obj in layers)
            {
                IMapLayer layer = obj as IMapLayer;
                if (String.Compare(alias, layer.Alias, true) == 0)
                {
                    if (layer is GroupLayer)
                        nIndex = -1;
                    bFound = true;
                    return layer;
                }
                // Groups are not counted themselves; their children are counted by the recursive
                // call and added through nIndex2.
                if (!(layer is GroupLayer))
                    nIndex++;

                if (layer is GroupLayer)
                {
                    IMapLayer foundLayer = null;
                    int nIndex2 = 0;
                    foundLayer = FindLayerByAlias(layer as GroupLayer, alias, ref bFound, ref nIndex2);
                    nIndex += nIndex2;
                    if (bFound)
                        return foundLayer;
                }
            }
            return null;
        }

		#region PropertiesUserControl Members

		/// <summary>
		/// When bApply is set, writes every non-empty pending table to its tool filter. The tables
		/// are emptied only when bDialogIsDismissed is set, so an apply without dismissal keeps the
		/// choices and writes them again on the next apply.
		/// </summary>
		public override void ProcessPendingChanges(bool bApply, bool bDialogIsDismissed)
		{
			if (bApply)
			{
				if (_htInfoTips.Count > 0)
				{
					ToolFilter filter = _mapProps.InfoTipLayerFilter as ToolFilter;
					if (filter != null)
						UpdateFilter(filter, _htInfoTips);
				}
				if (_htSnappable.Count > 0)
				{
					ToolFilter filter = _mapProps.SnapLayerFilter as ToolFilter;
					if (filter != null)
						UpdateFilter(filter, _htSnappable);
				}
				if (_htSelectable.Count > 0)
				{
					ToolFilter filter = _selProps.SelectableLayerFilter as ToolFilter;
					if (filter != null)
						UpdateFilter(filter, _htSelectable);
				}
				if (_htEditable.Count > 0)
				{
					ToolFilter filter = _selProps.EditableLayerFilter as ToolFilter;
					if (filter != null)
						UpdateFilter(filter, _htEditable);
				}
				// Each expression goes to the OriginalMap layer with the same alias, and aliases
				// not found there are skipped. A stored null is passed on unchanged.
				if (_htExpression.Count > 0)
				{
					IDictionaryEnumerator enumExpression = _htExpression.GetEnumerator();
					while (enumExpression.MoveNext())
					{
						bool bFound = false;
						int nIndex = -1;
						FeatureLayer fl = FindLayerByAlias(OriginalMap.Layers, (string)enumExpression.Key, ref bFound, ref nIndex) as FeatureLayer;
						if (fl != null)
							MapTool.SetInfoTipExpression(_mapProps, fl, (string)enumExpression.Value);
					}
				}
				if (_htDrawable.Count > 0)
				{
					ToolFilter filter = _addProps.InsertionLayerFilter as ToolFilter;
					if (filter != null)
						UpdateFilter(filter, _htDrawable);
				}
			}
			if (bDialogIsDismissed)
			{
				_htInfoTips.Clear();
				_htSelectable.Clear();
				_htEditable.Clear();
				_htSnappable.Clear();
				_htExpression.Clear();
				_htDrawable.Clear();
			}
		}

		#endregion

		public bool ShowEditingCheckBox
		{
			get
			{
				return checkBoxEditable.Visible;
			}
			set
			{
				checkBoxEditable.Visible = value;
			}
		}

		public bool ShowDrawingCheckBox
		{
			get
			{
				return checkBoxDrawing.Visible;
			}
			set
			{
				checkBoxDrawing.Visible = value;
			}
		}
        
		public bool ShowSnapToNodesCheckBox
		{
			get
			{
				return checkBoxSnap.Visible;
			}
			set
			{
				checkBoxSnap.Visible = value;
			}
		}

		/// <summary>
		/// The getter reports only the check box; the setter shows or hides the label, text box and
		/// check box together.
		/// </summary>
		public bool ShowInfoTipsOptions
		{
			get
			{
				return checkBoxInfoTips.Visible;
			}
			set
			{
				labelInfoTipExpression.Visible = textBoxExpression.Visible = checkBoxInfoTips.Visible = value;
			}
		}

        /// <summary>
        /// When true, Setup disables and unchecks every control for a layer whose Enabled is false.
        /// </summary>
        public bool DisableIfLayerNotVisible
        {
            get
            {
                return _bDisableIfLayerNotVisible;
            }
            set
            {
                _bDisableIfLayerNotVisible = value;
            }
        }

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FeatureLayerOptionsControl));
			this.checkBoxSelectable = new System.Windows.Forms.CheckBox();
			this.checkBoxEditable = new System.Windows.Forms.CheckBox();
			this.textBoxExpression = new System.Windows.Forms.TextBox();
			this.labelInfoTipExpression = new System.Windows.Forms.Label();
			this.checkBoxInfoTips = new System.Windows.Forms.CheckBox();
			this.checkBoxSnap = new System.Windows.Forms.CheckBox();
			this.checkBoxDrawing = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// checkBoxSelectable
			// 
			this.checkBoxSelectable.AccessibleDescription = resources.GetString("checkBoxSelectable.AccessibleDescription");
			this.checkBoxSelectable.AccessibleName = resources.GetString("checkBoxSelectable.AccessibleName");
			this.checkBoxSelectable.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("checkBoxSelectable.Anchor")));
			this.checkBoxSelectable.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("checkBoxSelectable.Appearance")));
			this.checkBoxSelectable.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkBoxSelectable.BackgroundImage")));
			this.checkBoxSelectable.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxSelectable.CheckAlign")));
			this.checkBoxSelectable.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("checkBoxSelectable.Dock")));
			this.checkBoxSelectable.Enabled = ((bool)(resources.GetObject("checkBoxSelectable.Enabled")));
			this.checkBoxSelectable.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("checkBoxSelectable.FlatStyle")));
			this.checkBoxSelectable.Font = ((System.Drawing.Font)(resources.GetObject("checkBoxSelectable.Font")));
			this.checkBoxSelectable.Image = ((System.Drawing.Image)(resources.GetObject("checkBoxSelectable.Image")));
			this.checkBoxSelectable.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxSelectable.ImageAlign")));
			this.checkBoxSelectable.ImageIndex = ((int)(resources.GetObject("checkBoxSelectable.ImageIndex")));
			this.checkBoxSelectable.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("checkBoxSelectable.ImeMode")));
			this.checkBoxSelectable.Location = ((System.Drawing.Point)(resources.GetObject("checkBoxSelectable.Location")));
			this.checkBoxSelectable.Name = "checkBoxSelectable";
			this.checkBoxSelectable.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("checkBoxSelectable.RightToLeft")));
			this.checkBoxSelectable.Size = ((System.Drawing.Size)(resources.GetObject("checkBoxSelectable.Size")));
			this.checkBoxSelectable.TabIndex = ((int)(resources.GetObject("checkBoxSelectable.TabIndex")));
			this.checkBoxSelectable.Text = resources.GetString("checkBoxSelectable.Text");
			this.checkBoxSelectable.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxSelectable.TextAlign")));
			this.checkBoxSelectable.Visible = ((bool)(resources.GetObject("checkBoxSelectable.Visible")));
			this.checkBoxSelectable.CheckedChanged += new System.EventHandler(this.checkBoxSelectable_CheckedChanged);
			// 
			// checkBoxEditable
			// 
			this.checkBoxEditable.AccessibleDescription = resources.GetString("checkBoxEditable.AccessibleDescription");
			this.checkBoxEditable.AccessibleName = resources.GetString("checkBoxEditable.AccessibleName");
			this.checkBoxEditable.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("checkBoxEditable.Anchor")));
			this.checkBoxEditable.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("checkBoxEditable.Appearance")));
			this.checkBoxEditable.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkBoxEditable.BackgroundImage")));
			this.checkBoxEditable.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxEditable.CheckAlign")));
			this.checkBoxEditable.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("checkBoxEditable.Dock")));
			this.checkBoxEditable.Enabled = ((bool)(resources.GetObject("checkBoxEditable.Enabled")));
			this.checkBoxEditable.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("checkBoxEditable.FlatStyle")));
			this.checkBoxEditable.Font = ((System.Drawing.Font)(resources.GetObject("checkBoxEditable.Font")));
			this.checkBoxEditable.Image = ((System.Drawing.Image)(resources.GetObject("checkBoxEditable.Image")));
			this.checkBoxEditable.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxEditable.ImageAlign")));
			this.checkBoxEditable.ImageIndex = ((int)(resources.GetObject("checkBoxEditable.ImageIndex")));
			this.checkBoxEditable.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("checkBoxEditable.ImeMode")));
			this.checkBoxEditable.Location = ((System.Drawing.Point)(resources.GetObject("checkBoxEditable.Location")));
			this.checkBoxEditable.Name = "checkBoxEditable";
			this.checkBoxEditable.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("checkBoxEditable.RightToLeft")));
			this.checkBoxEditable.Size = ((System.Drawing.Size)(resources.GetObject("checkBoxEditable.Size")));
			this.checkBoxEditable.TabIndex = ((int)(resources.GetObject("checkBoxEditable.TabIndex")));
			this.checkBoxEditable.Text = resources.GetString("checkBoxEditable.Text");
			this.checkBoxEditable.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxEditable.TextAlign")));
			this.checkBoxEditable.Visible = ((bool)(resources.GetObject("checkBoxEditable.Visible")));
			this.checkBoxEditable.CheckedChanged += new System.EventHandler(this.checkBoxEditable_CheckedChanged);
			// 
			// textBoxExpression
			// 
			this.textBoxExpression.AccessibleDescription = resources.GetString("textBoxExpression.AccessibleDescription");
			this.textBoxExpression.AccessibleName = resources.GetString("textBoxExpression.AccessibleName");
			this.textBoxExpression.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("textBoxExpression.Anchor")));
			this.textBoxExpression.AutoSize = ((bool)(resources.GetObject("textBoxExpression.AutoSize")));
			this.textBoxExpression.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("textBoxExpression.BackgroundImage")));
			this.textBoxExpression.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("textBoxExpression.Dock")));
			this.textBoxExpression.Enabled = ((bool)(resources.GetObject("textBoxExpression.Enabled")));
			this.textBoxExpression.Font = ((System.Drawing.Font)(resources.GetObject("textBoxExpression.Font")));
			this.textBoxExpression.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("textBoxExpression.ImeMode")));
			this.textBoxExpression.Location = ((System.Drawing.Point)(resources.GetObject("textBoxExpression.Location")));
			this.textBoxExpression.MaxLength = ((int)(resources.GetObject("textBoxExpression.MaxLength")));
			this.textBoxExpression.Multiline = ((bool)(resources.GetObject("textBoxExpression.Multiline")));
			this.textBoxExpression.Name = "textBoxExpression";
			this.textBoxExpression.PasswordChar = ((char)(resources.GetObject("textBoxExpression.PasswordChar")));
			this.textBoxExpression.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("textBoxExpression.RightToLeft")));
			this.textBoxExpression.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("textBoxExpression.ScrollBars")));
			this.textBoxExpression.Size = ((System.Drawing.Size)(resources.GetObject("textBoxExpression.Size")));
			this.textBoxExpression.TabIndex = ((int)(resources.GetObject("textBoxExpression.TabIndex")));
			this.textBoxExpression.Text = resources.GetString("textBoxExpression.Text");
			this.textBoxExpression.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("textBoxExpression.TextAlign")));
			this.textBoxExpression.Visible = ((bool)(resources.GetObject("textBoxExpression.Visible")));
			this.textBoxExpression.WordWrap = ((bool)(resources.GetObject("textBoxExpression.WordWrap")));
			this.textBoxExpression.Leave += new System.EventHandler(this.textBoxExpression_Leave);
			this.textBoxExpression.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxExpression_KeyPress);
			// 
			// labelInfoTipExpression
			// 
			this.labelInfoTipExpression.AccessibleDescription = resources.GetString("labelInfoTipExpression.AccessibleDescription");
			this.labelInfoTipExpression.AccessibleName = resources.GetString("labelInfoTipExpression.AccessibleName");
			this.labelInfoTipExpression.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelInfoTipExpression.Anchor")));
			this.labelInfoTipExpression.AutoSize = ((bool)(resources.GetObject("labelInfoTipExpression.AutoSize")));
			this.labelInfoTipExpression.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelInfoTipExpression.Dock")));
			this.labelInfoTipExpression.Enabled = ((bool)(resources.GetObject("labelInfoTipExpression.Enabled")));
			this.labelInfoTipExpression.Font = ((System.Drawing.Font)(resources.GetObject("labelInfoTipExpression.Font")));
			this.labelInfoTipExpression.Image = ((System.Drawing.Image)(resources.GetObject("labelInfoTipExpression.Image")));
			this.labelInfoTipExpression.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelInfoTipExpression.ImageAlign")));
			this.labelInfoTipExpression.ImageIndex = ((int)(resources.GetObject("labelInfoTipExpression.ImageIndex")));
			this.labelInfoTipExpression.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelInfoTipExpression.ImeMode")));
			this.labelInfoTipExpression.Location = ((System.Drawing.Point)(resources.GetObject("labelInfoTipExpression.Location")));
			this.labelInfoTipExpression.Name = "labelInfoTipExpression";
			this.labelInfoTipExpression.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelInfoTipExpression.RightToLeft")));
			this.labelInfoTipExpression.Size = ((System.Drawing.Size)(resources.GetObject("labelInfoTipExpression.Size")));
			this.labelInfoTipExpression.TabIndex = ((int)(resources.GetObject("labelInfoTipExpression.TabIndex")));
			this.labelInfoTipExpression.Text = resources.GetString("labelInfoTipExpression.Text");
			this.labelInfoTipExpression.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelInfoTipExpression.TextAlign")));
			this.labelInfoTipExpression.Visible = ((bool)(resources.GetObject("labelInfoTipExpression.Visible")));
			// 
			// checkBoxInfoTips
			// 
			this.checkBoxInfoTips.AccessibleDescription = resources.GetString("checkBoxInfoTips.AccessibleDescription");
			this.checkBoxInfoTips.AccessibleName = resources.GetString("checkBoxInfoTips.AccessibleName");
			this.checkBoxInfoTips.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("checkBoxInfoTips.Anchor")));
			this.checkBoxInfoTips.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("checkBoxInfoTips.Appearance")));
			this.checkBoxInfoTips.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkBoxInfoTips.BackgroundImage")));
			this.checkBoxInfoTips.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxInfoTips.CheckAlign")));
			this.checkBoxInfoTips.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("checkBoxInfoTips.Dock")));
			this.checkBoxInfoTips.Enabled = ((bool)(resources.GetObject("checkBoxInfoTips.Enabled")));
			this.checkBoxInfoTips.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("checkBoxInfoTips.FlatStyle")));
			this.checkBoxInfoTips.Font = ((System.Drawing.Font)(resources.GetObject("checkBoxInfoTips.Font")));
			this.checkBoxInfoTips.Image = ((System.Drawing.Image)(resources.GetObject("checkBoxInfoTips.Image")));
			this.checkBoxInfoTips.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxInfoTips.ImageAlign")));
			this.checkBoxInfoTips.ImageIndex = ((int)(resources.GetObject("checkBoxInfoTips.ImageIndex")));
			this.checkBoxInfoTips.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("checkBoxInfoTips.ImeMode")));
			this.checkBoxInfoTips.Location = ((System.Drawing.Point)(resources.GetObject("checkBoxInfoTips.Location")));
			this.checkBoxInfoTips.Name = "checkBoxInfoTips";
			this.checkBoxInfoTips.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("checkBoxInfoTips.RightToLeft")));
			this.checkBoxInfoTips.Size = ((System.Drawing.Size)(resources.GetObject("checkBoxInfoTips.Size")));
			this.checkBoxInfoTips.TabIndex = ((int)(resources.GetObject("checkBoxInfoTips.TabIndex")));
			this.checkBoxInfoTips.Text = resources.GetString("checkBoxInfoTips.Text");
			this.checkBoxInfoTips.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxInfoTips.TextAlign")));
			this.checkBoxInfoTips.Visible = ((bool)(resources.GetObject("checkBoxInfoTips.Visible")));
			this.checkBoxInfoTips.CheckedChanged += new System.EventHandler(this.checkBoxInfoTips_CheckedChanged);
			// 
			// checkBoxSnap
			// 
			this.checkBoxSnap.AccessibleDescription = resources.GetString("checkBoxSnap.AccessibleDescription");
			this.checkBoxSnap.AccessibleName = resources.GetString("checkBoxSnap.AccessibleName");
			this.checkBoxSnap.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("checkBoxSnap.Anchor")));
			this.checkBoxSnap.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("checkBoxSnap.Appearance")));
			this.checkBoxSnap.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkBoxSnap.BackgroundImage")));
			this.checkBoxSnap.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxSnap.CheckAlign")));
			this.checkBoxSnap.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("checkBoxSnap.Dock")));
			this.checkBoxSnap.Enabled = ((bool)(resources.GetObject("checkBoxSnap.Enabled")));
			this.checkBoxSnap.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("checkBoxSnap.FlatStyle")));
			this.checkBoxSnap.Font = ((System.Drawing.Font)(resources.GetObject("checkBoxSnap.Font")));
			this.checkBoxSnap.Image = ((System.Drawing.Image)(resources.GetObject("checkBoxSnap.Image")));
			this.checkBoxSnap.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxSnap.ImageAlign")));
			this.checkBoxSnap.ImageIndex = ((int)(resources.GetObject("checkBoxSnap.ImageIndex")));
			this.checkBoxSnap.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("checkBoxSnap.ImeMode")));
			this.checkBoxSnap.Location = ((System.Drawing.Point)(resources.GetObject("checkBoxSnap.Location")));
			this.checkBoxSnap.Name = "checkBoxSnap";
			this.checkBoxSnap.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("checkBoxSnap.RightToLeft")));
			this.checkBoxSnap.Size = ((System.Drawing.Size)(resources.GetObject("checkBoxSnap.Size")));
			this.checkBoxSnap.TabIndex = ((int)(resources.GetObject("checkBoxSnap.TabIndex")));
			this.checkBoxSnap.Text = resources.GetString("checkBoxSnap.Text");
			this.checkBoxSnap.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxSnap.TextAlign")));
			this.checkBoxSnap.Visible = ((bool)(resources.GetObject("checkBoxSnap.Visible")));
			this.checkBoxSnap.CheckedChanged += new System.EventHandler(this.checkBoxSnap_CheckedChanged);
			// 
			// checkBoxDrawing
			// 
			this.checkBoxDrawing.AccessibleDescription = resources.GetString("checkBoxDrawing.AccessibleDescription");
			this.checkBoxDrawing.AccessibleName = resources.GetString("checkBoxDrawing.AccessibleName");
			this.checkBoxDrawing.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("checkBoxDrawing.Anchor")));
			this.checkBoxDrawing.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("checkBoxDrawing.Appearance")));
			this.checkBoxDrawing.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkBoxDrawing.BackgroundImage")));
			this.checkBoxDrawing.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxDrawing.CheckAlign")));
			this.checkBoxDrawing.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("checkBoxDrawing.Dock")));
			this.checkBoxDrawing.Enabled = ((bool)(resources.GetObject("checkBoxDrawing.Enabled")));
			this.checkBoxDrawing.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("checkBoxDrawing.FlatStyle")));
			this.checkBoxDrawing.Font = ((System.Drawing.Font)(resources.GetObject("checkBoxDrawing.Font")));
			this.checkBoxDrawing.Image = ((System.Drawing.Image)(resources.GetObject("checkBoxDrawing.Image")));
			this.checkBoxDrawing.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxDrawing.ImageAlign")));
			this.checkBoxDrawing.ImageIndex = ((int)(resources.GetObject("checkBoxDrawing.ImageIndex")));
			this.checkBoxDrawing.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("checkBoxDrawing.ImeMode")));
			this.checkBoxDrawing.Location = ((System.Drawing.Point)(resources.GetObject("checkBoxDrawing.Location")));
			this.checkBoxDrawing.Name = "checkBoxDrawing";
			this.checkBoxDrawing.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("checkBoxDrawing.RightToLeft")));
			this.checkBoxDrawing.Size = ((System.Drawing.Size)(resources.GetObject("checkBoxDrawing.Size")));
			this.checkBoxDrawing.TabIndex = ((int)(resources.GetObject("checkBoxDrawing.TabIndex")));
			this.checkBoxDrawing.Text = resources.GetString("checkBoxDrawing.Text");
			this.checkBoxDrawing.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxDrawing.TextAlign")));
			this.checkBoxDrawing.Visible = ((bool)(resources.GetObject("checkBoxDrawing.Visible")));
			this.checkBoxDrawing.CheckedChanged += new System.EventHandler(this.checkBoxDrawing_CheckedChanged);
			// 
			// FeatureLayerOptionsControl
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.checkBoxDrawing);
			this.Controls.Add(this.checkBoxSnap);
			this.Controls.Add(this.checkBoxInfoTips);
			this.Controls.Add(this.labelInfoTipExpression);
			this.Controls.Add(this.textBoxExpression);
			this.Controls.Add(this.checkBoxEditable);
			this.Controls.Add(this.checkBoxSelectable);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "FeatureLayerOptionsControl";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Records or applies the editable choice, then keeps the chain drawing, editable,
		/// selectable. Unchecking clears drawing and checking sets selectable. Those assignments
		/// raise their own CheckedChanged, so each dependent choice is recorded as well.
		/// </summary>
		private void checkBoxEditable_CheckedChanged(object sender, System.EventArgs e)
		{
			if (bApplyChanges && _featureLayer != null)
			{
				if (_bPostponeChanges)
					_htEditable[_featureLayer.Alias] = checkBoxEditable.Checked;
				else
				{
					ToolFilter filter = _selProps.EditableLayerFilter as ToolFilter;
					if (filter != null)
						filter.SetExplicitInclude(_featureLayer, checkBoxEditable.Checked);
				}

				if (checkBoxEditable.Checked == false)
				{
					if (checkBoxDrawing.Checked)
						checkBoxDrawing.Checked = false;
				}
				else
				{
					if (!checkBoxSelectable.Checked)
						checkBoxSelectable.Checked = true;
				}
			}
		}

		private void checkBoxSelectable_CheckedChanged(object sender, System.EventArgs e)
		{
			if (bApplyChanges && _featureLayer != null)
			{
				// Dependents are cleared before this choice is stored, so unchecking selectable
				// also records editable and drawing as false.
				if (checkBoxSelectable.Checked == false)
				{
					if (checkBoxEditable.Checked)
						checkBoxEditable.Checked = false;
					if (checkBoxDrawing.Checked)
						checkBoxDrawing.Checked = false;
				}
				if (_bPostponeChanges)
					_htSelectable[_featureLayer.Alias] = checkBoxSelectable.Checked;
				else
				{
					ToolFilter filter = _selProps.SelectableLayerFilter as ToolFilter;
					if (filter != null)
						filter.SetExplicitInclude(_featureLayer, checkBoxSelectable.Checked);
				}
			}
		}

		/// <summary>
		/// Collects feature layers from a layer tree, recursing into groups. The layer being edited
		/// is added only when bIncludeThisLayer is set, and any other only if filter includes it.
		/// </summary>
		void FindAllFeatureLayers(LayersBase layersBase, ArrayList layers, IMapLayerFilter filter, bool bIncludeThisLayer)
		{
			foreach (IMapLayer layer in layersBase)
			{
				if (layer is GroupLayer)
				{
					GroupLayer groupLayer = layer as GroupLayer;
					FindAllFeatureLayers(groupLayer, layers, filter, bIncludeThisLayer);
					continue;
				}
				FeatureLayer featureLayer = layer as FeatureLayer;
				if (featureLayer != null)
				{
					if (layer == _featureLayer)
					{
						if (bIncludeThisLayer)
							layers.Add(_featureLayer);
					}
					else if (filter.IncludeLayer(layer))
						layers.Add(layer);
				}
			}
		}

		/// <summary>
		/// Sets each OriginalMap feature layer whose alias has a pending entry to that entry's
		/// value; layers without an entry are left untouched. Several layers sharing one alias all
		/// receive the same value.
		/// </summary>
		void UpdateFilter(ToolFilter filter, Hashtable htLayerChoices)
		{
			ArrayList layers = new ArrayList();
			FindAllFeatureLayers(OriginalMap.Layers, layers, htLayerChoices);
			foreach (FeatureLayer fl in layers)
				filter.SetExplicitInclude(fl, htLayerChoices.ContainsKey(fl.Alias) && (bool)htLayerChoices[fl.Alias]);
		}

		/// <summary>
		/// Recursive overload that keeps only feature layers whose alias is a key in
		/// htLayerChoices.
		/// </summary>
		void FindAllFeatureLayers(LayersBase layersBase, ArrayList layers, Hashtable htLayerChoices)
		{
			foreach (IMapLayer layer in layersBase)
			{
				if (layer is GroupLayer)
				{
					GroupLayer groupLayer = layer as GroupLayer;
					FindAllFeatureLayers(groupLayer, layers, htLayerChoices);
					continue;
				}
				FeatureLayer featureLayer = layer as FeatureLayer;
				if (featureLayer != null && htLayerChoices.ContainsKey(layer.Alias))
					layers.Add(layer);
			}
		}

		/// <summary>
		/// Character 13 is carriage return, so Enter commits the expression; leaving the box
		/// commits it too.
		/// </summary>
		private void textBoxExpression_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (e.KeyChar == 13)
				ApplyNewExpression();
		}

		private void textBoxExpression_Leave(object sender, System.EventArgs e)
		{
			ApplyNewExpression();
		}

		/// <summary>
		/// Commits the expression box when its text differs from the last accepted text. An empty
		/// box is refilled from the layer's InfoTipExpression, and if that is also empty the
		/// expression is set to null. A rejected expression, or any exception, shows the
		/// invalid-expression message, restores the previous expression in the tool properties and
		/// the box, and returns focus to the box.
		/// </summary>
		void ApplyNewExpression()
		{
			if (bApplyChanges && textBoxExpression.Text.Equals(_latestExpression) == false)
			{
				// Read before the change so the catch block can roll back; while postponed this
				// includes any pending entry.
				string strLastGood = GetInfoTipExpression();
				try
				{
					bool bOK = false;
					if (textBoxExpression.Text.Length == 0)
						textBoxExpression.Text = _featureLayer.InfoTipExpression;

					_latestExpression = textBoxExpression.Text;
					if (_latestExpression.Length > 0)
						bOK = SetInfoTipExpression(_latestExpression);
					else
						bOK = SetInfoTipExpression(null);

					if (!bOK)
						throw new Exception(GetResources().GetString("LayerControl.InvalidExpression"));
				}
				catch (Exception)
				{
					TeltaTro.Windows.MessageBox.Show(GetResources().GetString("LayerControl.InvalidExpression"));
					SetInfoTipExpression(strLastGood);
					textBoxExpression.Text = _latestExpression = strLastGood;
					textBoxExpression.Focus();
				}

			}

		}

		/// <summary>
		/// Precedence while postponed is the pending expression for the alias, then the original
		/// layer's, then this layer's, all read from _mapProps.InfoTipLayerExpressions. Never
		/// returns null; a missing expression becomes an empty string.
		/// </summary>
		string GetInfoTipExpression()
		{
			string strExpression = null;

			if (_bPostponeChanges)
			{
				if (_htExpression.ContainsKey(_featureLayer.Alias))
					strExpression = (string)_htExpression[_featureLayer.Alias];
				else
					strExpression = (_originalLayer != null ? MapTool.GetInfoTipExpression(_mapProps.InfoTipLayerExpressions, _originalLayer) : MapTool.GetInfoTipExpression(_mapProps.InfoTipLayerExpressions, _featureLayer));
			}
			else
				strExpression = MapTool.GetInfoTipExpression(_mapProps.InfoTipLayerExpressions, _featureLayer);

            if (strExpression == null)
                strExpression = "";
			return strExpression;
		}

		/// <summary>
		/// Returns whether MapTool accepted the expression. While postponed, the value is stored in
		/// _htExpression first. It is then tried on _featureLayer, and the layer's previous
		/// expression is put back, so the call only validates. A rejected value stays in the table
		/// until the caller's rollback overwrites it with the last good one.
		/// </summary>
		bool SetInfoTipExpression(string expr)
		{
			bool bRet = false;
			if (_bPostponeChanges)
			{
				_htExpression[_featureLayer.Alias] = expr;
				string strOriginalExpression = MapTool.GetInfoTipExpression(_mapProps.InfoTipLayerExpressions, _featureLayer);
				bRet = MapTool.SetInfoTipExpression(_mapProps, _featureLayer, expr);
				MapTool.SetInfoTipExpression(_mapProps, _featureLayer, strOriginalExpression);
			}
			else
				bRet = MapTool.SetInfoTipExpression(_mapProps, _featureLayer, expr);
			return bRet;
		}

		/// <summary>
		/// While postponed the choice is only stored; otherwise it is set on the info-tip
		/// ToolFilter at once, and a filter of any other type is left unchanged.
		/// </summary>
		private void checkBoxInfoTips_CheckedChanged(object sender, System.EventArgs e)
		{
			if (bApplyChanges && _featureLayer != null)
			{
				if (_bPostponeChanges)
					_htInfoTips[_featureLayer.Alias] = checkBoxInfoTips.Checked;
				else
				{
					ToolFilter filter = _mapProps.InfoTipLayerFilter as ToolFilter;
					if (filter != null)
						filter.SetExplicitInclude(_featureLayer, checkBoxInfoTips.Checked);
				}
			}
		}

		/// <summary>
		/// Same pattern as the info-tip handler, applied to the snap filter.
		/// </summary>
		private void checkBoxSnap_CheckedChanged(object sender, System.EventArgs e)
		{
			if (bApplyChanges && _featureLayer != null)
			{
				if (_bPostponeChanges)
					_htSnappable[_featureLayer.Alias] = checkBoxSnap.Checked;
				else
				{
					ToolFilter filter = _mapProps.SnapLayerFilter as ToolFilter;
					if (filter != null)
						filter.SetExplicitInclude(_featureLayer, checkBoxSnap.Checked);
				}
			}
		}

		/// <summary>
		/// Records or applies the drawing choice. Checking it then forces editable and selectable
		/// on.
		/// </summary>
		private void checkBoxDrawing_CheckedChanged(object sender, System.EventArgs e)
		{
			if (bApplyChanges && _featureLayer != null)
			{
				if (_bPostponeChanges)
					_htDrawable[_featureLayer.Alias] = checkBoxDrawing.Checked;
				else
				{
					ToolFilter filter = _addProps.InsertionLayerFilter as ToolFilter;
					if (filter != null)
						filter.SetExplicitInclude(_featureLayer, checkBoxDrawing.Checked);
				}

				// The chained assignment sets editable first, whose handler already turns
				// selectable on, so the final selectable assignment raises no further change.
				if (checkBoxDrawing.Checked == true)
					checkBoxSelectable.Checked = checkBoxEditable.Checked = true;
			}
		}

    }
}
