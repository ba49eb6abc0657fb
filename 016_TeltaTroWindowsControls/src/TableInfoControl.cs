/*
 * Shows the path, description, coordinate system name and table type of a table in read-only
 * fields. Setup accepts a FeatureLayer, LabelSource or TableInfo and resolves it to a TableInfo.
 * Only a FeatureLayer can show a coordinate system, whose name comes from the session's
 * CoordSysFactory and is cached per CoordSys. ShowCoordSys and ShowType are read on each Setup
 * call, so changing them affects the fields only from the next call. The one exception is that
 * ShowType also hides or shows the type label at once.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using TeltaTro.Data;
using TeltaTro.Engine;
using TeltaTro.Mapping;
using TeltaTro.Geometry;

namespace TeltaTro.Windows.Controls
{
    /// <summary>
    /// TableInfoControl
    /// </summary>
    public class TableInfoControl : PropertiesUserControl
    {
        #region Variables
        private System.Windows.Forms.Label labelTablePath;
        private System.Windows.Forms.Label labelDescription;
        private System.Windows.Forms.Label labelCSys;
        private System.Windows.Forms.Label textCSys;

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Table resolved by the last Setup call. It is reset to null at the start of every call.
        /// </summary>
        private TableInfo _tableInfo;
        private System.Windows.Forms.Label textType;
        private System.Windows.Forms.TextBox textPath;
        private System.Windows.Forms.TextBox textDescription;
        /// <summary>
        /// Maps a CoordSys to its display name. It is created on the first lookup and kept for the
        /// control's lifetime. Only names the factory resolves are stored, so a custom system is
        /// looked up again on every Setup.
        /// </summary>
        private Hashtable _ht;

        private bool _showCSys = true;
        private bool _showType = true;
        #endregion Variables

        #region Initialization

        public TableInfoControl()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            Category = PropertiesCategory.Information;

        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Gets and sets if we show the CSys
        /// </summary>
        public bool ShowCoordSys
        {
            get
            {
                return _showCSys;
            }
            set
            {
                // Only stores the flag. The coordinate system label and text change visibility on
                // the next Setup with a FeatureLayer.
                _showCSys = value;
            }
        }

        /// <summary>
        /// Gets and sets if we show the type
        /// </summary>
        public bool ShowType
        {
            get
            {
                return _showType;
            }
            set
            {
                _showType = value;
                // Unlike ShowCoordSys, this applies immediately. When it is false, Setup also
                // stops updating textType.Text, so the old text stays.
                textType.Visible = _showType;
            }
        }

        /// <summary>
        /// Designer InitializeComponent
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(TableInfoControl));
            this.labelTablePath = new System.Windows.Forms.Label();
            this.labelDescription = new System.Windows.Forms.Label();
            this.labelCSys = new System.Windows.Forms.Label();
            this.textCSys = new System.Windows.Forms.Label();
            this.textType = new System.Windows.Forms.Label();
            this.textPath = new System.Windows.Forms.TextBox();
            this.textDescription = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // labelTablePath
            // 
            this.labelTablePath.AccessibleDescription = ((string)(resources.GetObject("labelTablePath.AccessibleDescription")));
            this.labelTablePath.AccessibleName = ((string)(resources.GetObject("labelTablePath.AccessibleName")));
            this.labelTablePath.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelTablePath.Anchor")));
            this.labelTablePath.AutoSize = ((bool)(resources.GetObject("labelTablePath.AutoSize")));
            this.labelTablePath.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelTablePath.Dock")));
            this.labelTablePath.Enabled = ((bool)(resources.GetObject("labelTablePath.Enabled")));
            this.labelTablePath.Font = ((System.Drawing.Font)(resources.GetObject("labelTablePath.Font")));
            this.labelTablePath.Image = ((System.Drawing.Image)(resources.GetObject("labelTablePath.Image")));
            this.labelTablePath.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelTablePath.ImageAlign")));
            this.labelTablePath.ImageIndex = ((int)(resources.GetObject("labelTablePath.ImageIndex")));
            this.labelTablePath.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelTablePath.ImeMode")));
            this.labelTablePath.Location = ((System.Drawing.Point)(resources.GetObject("labelTablePath.Location")));
            this.labelTablePath.Name = "labelTablePath";
            this.labelTablePath.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelTablePath.RightToLeft")));
            this.labelTablePath.Size = ((System.Drawing.Size)(resources.GetObject("labelTablePath.Size")));
            this.labelTablePath.TabIndex = ((int)(resources.GetObject("labelTablePath.TabIndex")));
            this.labelTablePath.Text = resources.GetString("labelTablePath.Text");
            this.labelTablePath.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelTablePath.TextAlign")));
            this.labelTablePath.Visible = ((bool)(resources.GetObject("labelTablePath.Visible")));
            // 
            // labelDescription
            // 
            this.labelDescription.AccessibleDescription = ((string)(resources.GetObject("labelDescription.AccessibleDescription")));
            this.labelDescription.AccessibleName = ((string)(resources.GetObject("labelDescription.AccessibleName")));
            this.labelDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelDescription.Anchor")));
            this.labelDescription.AutoSize = ((bool)(resources.GetObject("labelDescription.AutoSize")));
            this.labelDescription.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelDescription.Dock")));
            this.labelDescription.Enabled = ((bool)(resources.GetObject("labelDescription.Enabled")));
            this.labelDescription.Font = ((System.Drawing.Font)(resources.GetObject("labelDescription.Font")));
            this.labelDescription.Image = ((System.Drawing.Image)(resources.GetObject("labelDescription.Image")));
            this.labelDescription.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelDescription.ImageAlign")));
            this.labelDescription.ImageIndex = ((int)(resources.GetObject("labelDescription.ImageIndex")));
            this.labelDescription.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelDescription.ImeMode")));
            this.labelDescription.Location = ((System.Drawing.Point)(resources.GetObject("labelDescription.Location")));
            this.labelDescription.Name = "labelDescription";
            this.labelDescription.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelDescription.RightToLeft")));
            this.labelDescription.Size = ((System.Drawing.Size)(resources.GetObject("labelDescription.Size")));
            this.labelDescription.TabIndex = ((int)(resources.GetObject("labelDescription.TabIndex")));
            this.labelDescription.Text = resources.GetString("labelDescription.Text");
            this.labelDescription.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelDescription.TextAlign")));
            this.labelDescription.Visible = ((bool)(resources.GetObject("labelDescription.Visible")));
            // 
            // labelCSys
            // 
            this.labelCSys.AccessibleDescription = ((string)(resources.GetObject("labelCSys.AccessibleDescription")));
            this.labelCSys.AccessibleName = ((string)(resources.GetObject("labelCSys.AccessibleName")));
            this.labelCSys.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelCSys.Anchor")));
            this.labelCSys.AutoSize = ((bool)(resources.GetObject("labelCSys.AutoSize")));
            this.labelCSys.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelCSys.Dock")));
            this.labelCSys.Enabled = ((bool)(resources.GetObject("labelCSys.Enabled")));
            this.labelCSys.Font = ((System.Drawing.Font)(resources.GetObject("labelCSys.Font")));
            this.labelCSys.Image = ((System.Drawing.Image)(resources.GetObject("labelCSys.Image")));
            this.labelCSys.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelCSys.ImageAlign")));
            this.labelCSys.ImageIndex = ((int)(resources.GetObject("labelCSys.ImageIndex")));
            this.labelCSys.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelCSys.ImeMode")));
            this.labelCSys.Location = ((System.Drawing.Point)(resources.GetObject("labelCSys.Location")));
            this.labelCSys.Name = "labelCSys";
            this.labelCSys.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelCSys.RightToLeft")));
            this.labelCSys.Size = ((System.Drawing.Size)(resources.GetObject("labelCSys.Size")));
            this.labelCSys.TabIndex = ((int)(resources.GetObject("labelCSys.TabIndex")));
            this.labelCSys.Text = resources.GetString("labelCSys.Text");
            this.labelCSys.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelCSys.TextAlign")));
            this.labelCSys.Visible = ((bool)(resources.GetObject("labelCSys.Visible")));
            // 
            // textCSys
            // 
            this.textCSys.AccessibleDescription = ((string)(resources.GetObject("textCSys.AccessibleDescription")));
            this.textCSys.AccessibleName = ((string)(resources.GetObject("textCSys.AccessibleName")));
            this.textCSys.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("textCSys.Anchor")));
            this.textCSys.AutoSize = ((bool)(resources.GetObject("textCSys.AutoSize")));
            this.textCSys.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("textCSys.Dock")));
            this.textCSys.Enabled = ((bool)(resources.GetObject("textCSys.Enabled")));
            this.textCSys.Font = ((System.Drawing.Font)(resources.GetObject("textCSys.Font")));
            this.textCSys.Image = ((System.Drawing.Image)(resources.GetObject("textCSys.Image")));
            this.textCSys.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("textCSys.ImageAlign")));
            this.textCSys.ImageIndex = ((int)(resources.GetObject("textCSys.ImageIndex")));
            this.textCSys.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("textCSys.ImeMode")));
            this.textCSys.Location = ((System.Drawing.Point)(resources.GetObject("textCSys.Location")));
            this.textCSys.Name = "textCSys";
            this.textCSys.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("textCSys.RightToLeft")));
            this.textCSys.Size = ((System.Drawing.Size)(resources.GetObject("textCSys.Size")));
            this.textCSys.TabIndex = ((int)(resources.GetObject("textCSys.TabIndex")));
            this.textCSys.Text = resources.GetString("textCSys.Text");
            this.textCSys.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("textCSys.TextAlign")));
            this.textCSys.Visible = ((bool)(resources.GetObject("textCSys.Visible")));
            // 
            // textType
            // 
            this.textType.AccessibleDescription = ((string)(resources.GetObject("textType.AccessibleDescription")));
            this.textType.AccessibleName = ((string)(resources.GetObject("textType.AccessibleName")));
            this.textType.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("textType.Anchor")));
            this.textType.AutoSize = ((bool)(resources.GetObject("textType.AutoSize")));
            this.textType.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("textType.Dock")));
            this.textType.Enabled = ((bool)(resources.GetObject("textType.Enabled")));
            this.textType.Font = ((System.Drawing.Font)(resources.GetObject("textType.Font")));
            this.textType.Image = ((System.Drawing.Image)(resources.GetObject("textType.Image")));
            this.textType.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("textType.ImageAlign")));
            this.textType.ImageIndex = ((int)(resources.GetObject("textType.ImageIndex")));
            this.textType.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("textType.ImeMode")));
            this.textType.Location = ((System.Drawing.Point)(resources.GetObject("textType.Location")));
            this.textType.Name = "textType";
            this.textType.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("textType.RightToLeft")));
            this.textType.Size = ((System.Drawing.Size)(resources.GetObject("textType.Size")));
            this.textType.TabIndex = ((int)(resources.GetObject("textType.TabIndex")));
            this.textType.Text = resources.GetString("textType.Text");
            this.textType.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("textType.TextAlign")));
            this.textType.Visible = ((bool)(resources.GetObject("textType.Visible")));
            // 
            // textPath
            // 
            this.textPath.AccessibleDescription = ((string)(resources.GetObject("textPath.AccessibleDescription")));
            this.textPath.AccessibleName = ((string)(resources.GetObject("textPath.AccessibleName")));
            this.textPath.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("textPath.Anchor")));
            this.textPath.AutoSize = ((bool)(resources.GetObject("textPath.AutoSize")));
            this.textPath.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("textPath.BackgroundImage")));
            this.textPath.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("textPath.Dock")));
            this.textPath.Enabled = ((bool)(resources.GetObject("textPath.Enabled")));
            this.textPath.Font = ((System.Drawing.Font)(resources.GetObject("textPath.Font")));
            this.textPath.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("textPath.ImeMode")));
            this.textPath.Location = ((System.Drawing.Point)(resources.GetObject("textPath.Location")));
            this.textPath.MaxLength = ((int)(resources.GetObject("textPath.MaxLength")));
            this.textPath.Multiline = ((bool)(resources.GetObject("textPath.Multiline")));
            this.textPath.Name = "textPath";
            this.textPath.PasswordChar = ((char)(resources.GetObject("textPath.PasswordChar")));
            this.textPath.ReadOnly = true;
            this.textPath.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("textPath.RightToLeft")));
            this.textPath.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("textPath.ScrollBars")));
            this.textPath.Size = ((System.Drawing.Size)(resources.GetObject("textPath.Size")));
            this.textPath.TabIndex = ((int)(resources.GetObject("textPath.TabIndex")));
            this.textPath.Text = resources.GetString("textPath.Text");
            this.textPath.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("textPath.TextAlign")));
            this.textPath.Visible = ((bool)(resources.GetObject("textPath.Visible")));
            this.textPath.WordWrap = ((bool)(resources.GetObject("textPath.WordWrap")));
            // 
            // textDescription
            // 
            this.textDescription.AccessibleDescription = ((string)(resources.GetObject("textDescription.AccessibleDescription")));
            this.textDescription.AccessibleName = ((string)(resources.GetObject("textDescription.AccessibleName")));
            this.textDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("textDescription.Anchor")));
            this.textDescription.AutoSize = ((bool)(resources.GetObject("textDescription.AutoSize")));
            this.textDescription.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("textDescription.BackgroundImage")));
            this.textDescription.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("textDescription.Dock")));
            this.textDescription.Enabled = ((bool)(resources.GetObject("textDescription.Enabled")));
            this.textDescription.Font = ((System.Drawing.Font)(resources.GetObject("textDescription.Font")));
            this.textDescription.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("textDescription.ImeMode")));
            this.textDescription.Location = ((System.Drawing.Point)(resources.GetObject("textDescription.Location")));
            this.textDescription.MaxLength = ((int)(resources.GetObject("textDescription.MaxLength")));
            this.textDescription.Multiline = ((bool)(resources.GetObject("textDescription.Multiline")));
            this.textDescription.Name = "textDescription";
            this.textDescription.PasswordChar = ((char)(resources.GetObject("textDescription.PasswordChar")));
            this.textDescription.ReadOnly = true;
            this.textDescription.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("textDescription.RightToLeft")));
            this.textDescription.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("textDescription.ScrollBars")));
            this.textDescription.Size = ((System.Drawing.Size)(resources.GetObject("textDescription.Size")));
            this.textDescription.TabIndex = ((int)(resources.GetObject("textDescription.TabIndex")));
            this.textDescription.Text = resources.GetString("textDescription.Text");
            this.textDescription.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("textDescription.TextAlign")));
            this.textDescription.Visible = ((bool)(resources.GetObject("textDescription.Visible")));
            this.textDescription.WordWrap = ((bool)(resources.GetObject("textDescription.WordWrap")));
            // 
            // TableInfoControl
            // 
            this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
            this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.Add(this.textDescription);
            this.Controls.Add(this.textPath);
            this.Controls.Add(this.textType);
            this.Controls.Add(this.textCSys);
            this.Controls.Add(this.labelCSys);
            this.Controls.Add(this.labelDescription);
            this.Controls.Add(this.labelTablePath);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "TableInfoControl";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.ResumeLayout(false);

        }
        #endregion Initialization


        #region PropertiesUserControl

        /// <summary>
        /// Set up with data
        /// </summary>
        public override void Setup(object obj)
        {
            // Cleared first. An object of any other type leaves it null, so nothing below runs and
            // every field keeps its previous text.
            _tableInfo = null;
            if( obj == null )
            {
                // A null object blanks all four fields but leaves their visibility as it was.
                textPath.Text = textDescription.Text = textCSys.Text = textType.Text = "";
                return;
            }

            FeatureLayer fl = obj as FeatureLayer;
            if ( fl != null )
            {
                _tableInfo = fl.Table.TableInfo;

                // The label and its value are shown or hidden together, following the flag.
                labelCSys.Visible = textCSys.Visible = _showCSys;

                if ( _showCSys ) 
                {
                    CoordSys cSys = fl.CoordSys;
                    if( _ht == null )
                    {
                        _ht = new Hashtable();
                    }

                    // The Hashtable indexer yields null for a missing key. A hit depends on the
                    // equality and hashing of CoordSys.
                    String strCSys = (string)_ht[cSys];
                    if( strCSys == null )
                    {
                        CoordSysFactory factory = Session.Current.CoordSysFactory;
                        System.Collections.IEnumerator info = factory.GetCoordSysInfoEnumerator();
                        // If the factory enumerates no coordinate system info, the default
                        // projection file is loaded first so that CoordSysName has names to match.
                        if( !info.MoveNext() )
                            Session.Current.CoordSysFactory.LoadDefaultProjectionFile();
                        strCSys = factory.CoordSysName( cSys );
                        // A null or empty name falls back to the localized "custom" string. That
                        // string is not cached, so a later call retries the lookup.
                        if( strCSys == null || strCSys.Length == 0 )
                            strCSys = GetResources().GetString("LayerControl.CSys.Custom");
                        else
                            _ht[cSys] = strCSys;
                    }
                    // Written only when _showCSys is true. While hidden, textCSys keeps whatever
                    // text it had.
                    textCSys.Text = strCSys;
                }

            }
            else if( obj is LabelSource ) 
            {
                _tableInfo = ((LabelSource)obj).Table.TableInfo;
                // Label sources and plain TableInfo objects never show a coordinate system,
                // whatever ShowCoordSys says.
                labelCSys.Visible = textCSys.Visible = false;
            }
            else if( obj is TableInfo ) 
            {
                _tableInfo = (TableInfo) obj;
                labelCSys.Visible = textCSys.Visible = false;
            }

            if( _tableInfo != null )
            {
                textPath.Text = _tableInfo.TablePath;
                textDescription.Text = _tableInfo.Description;
                if( _showType )
                {
                    // The type text is the LayerControl.Table.Type string, a space, then one
                    // type-specific string. For example, TableType.Shapefile appends the
                    // LayerControl.Table.Type.Shape string.
                    String strType = GetResources().GetString("LayerControl.Table.Type") + " ";

                    // Each TableType is tested in turn. Any value not listed here gets the
                    // LayerControl.Table.Type.Custom string.
                    if( _tableInfo.TableType == TableType.Native )
                        strType += GetResources().GetString("LayerControl.Table.Type.MITable");
                    else if( _tableInfo.TableType == TableType.dBase )
                        strType += GetResources().GetString("LayerControl.Table.Type.dBase");
                    else if( _tableInfo.TableType == TableType.Ascii )
                        strType += GetResources().GetString("LayerControl.Table.Type.ASCII");
                    else if( _tableInfo.TableType == TableType.Shapefile )
                        strType += GetResources().GetString("LayerControl.Table.Type.Shape");
                    else if( _tableInfo.TableType == TableType.Access )
                        strType += GetResources().GetString("LayerControl.Table.Type.Access");
                    else if( _tableInfo.TableType == TableType.Server )
                        strType += GetResources().GetString("LayerControl.Table.Type.Server");
                    else if( _tableInfo.TableType == TableType.View )
                        strType += GetResources().GetString("LayerControl.Table.Type.View");
                    else if( _tableInfo.TableType == TableType.Seamless )
                        strType += GetResources().GetString("LayerControl.Table.Type.Seamless");
                    else if( _tableInfo.TableType == TableType.Raster )
                        strType += GetResources().GetString("LayerControl.Table.Type.Raster");
                    else if( _tableInfo.TableType == TableType.TileServer )
                        strType += GetResources().GetString("LayerControl.Table.Type.TileServer");
                    else if( _tableInfo.TableType == TableType.Wms )
                        strType += GetResources().GetString("LayerControl.Table.Type.Wms");
                    else if( _tableInfo.TableType == TableType.Grid )
                        strType += GetResources().GetString("LayerControl.Table.Type.Grid");
                    else if( _tableInfo.TableType == TableType.Drilldown )
                        strType += GetResources().GetString("LayerControl.Table.Type.Drill");
                    else if( _tableInfo.TableType == TableType.AdoNet )
                        strType += GetResources().GetString("LayerControl.Table.Type.ADO");
                    else if (_tableInfo.TableType == TableType.MemTable)
                        strType += GetResources().GetString("LayerControl.Table.Type.Memory");
                    else if (_tableInfo.TableType == TableType.ResultSet)
                        strType += GetResources().GetString("LayerControl.Table.Type.ResultSet");
                    else
                        strType += GetResources().GetString("LayerControl.Table.Type.Custom");

                    textType.Text = strType;
                }
            }
        }
        #endregion PropertiesUserControl
    }
}
