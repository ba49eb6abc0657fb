using System;

namespace TeltaTro.Windows.Controls
{
    partial class GridStyleControl
    {
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button flipColorsButton;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.CheckBox reliefShadingCheckBox1;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label minLabel8;
        private System.Windows.Forms.Label maxLabel7;
        
        private System.Windows.Forms.Label methodLabel;
        private System.Windows.Forms.Label inflectionsLabel10;
        private System.Windows.Forms.Label roundLabel11;
        private System.Windows.Forms.ComboBox methodComboBox1;
        private System.Windows.Forms.ComboBox inflectionsComboBox2;
       
     
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.DataGridViewTextBoxColumn color;
        private System.Windows.Forms.DataGridViewTextBoxColumn value;
        private System.Windows.Forms.GroupBox reliefShadingBox;
        private System.Windows.Forms.DataGridViewTextBoxColumn percentage;
        private RasterStyleControl rasterStyleControl1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ComboBox roundComboBox3;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GridStyleControl));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.flipColorsButton = new System.Windows.Forms.Button();
            this.rasterStyleControl1 = new TeltaTro.Windows.Controls.RasterStyleControl();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.roundLabel11 = new System.Windows.Forms.Label();
            this.roundComboBox3 = new System.Windows.Forms.ComboBox();
            this.methodComboBox1 = new System.Windows.Forms.ComboBox();
            this.inflectionsComboBox2 = new System.Windows.Forms.ComboBox();
            this.inflectionsLabel10 = new System.Windows.Forms.Label();
            this.methodLabel = new System.Windows.Forms.Label();
            this.reliefShadingCheckBox1 = new System.Windows.Forms.CheckBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.minLabel8 = new System.Windows.Forms.Label();
            this.maxLabel7 = new System.Windows.Forms.Label();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.color = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.value = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.percentage = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.reliefShadingBox = new System.Windows.Forms.GroupBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.reliefShadingBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.flipColorsButton);
            this.groupBox1.Controls.Add(this.rasterStyleControl1);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // flipColorsButton
            // 
            resources.ApplyResources(this.flipColorsButton, "flipColorsButton");
            this.flipColorsButton.Name = "flipColorsButton";
            this.flipColorsButton.UseVisualStyleBackColor = true;
            this.flipColorsButton.Click += new System.EventHandler(this.flipColorsButton_Click);
            // 
            // rasterStyleControl1
            // 
            resources.ApplyResources(this.rasterStyleControl1, "rasterStyleControl1");
            this.rasterStyleControl1.Name = "rasterStyleControl1";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.roundLabel11);
            this.groupBox2.Controls.Add(this.roundComboBox3);
            this.groupBox2.Controls.Add(this.methodComboBox1);
            this.groupBox2.Controls.Add(this.inflectionsComboBox2);
            this.groupBox2.Controls.Add(this.inflectionsLabel10);
            this.groupBox2.Controls.Add(this.methodLabel);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // roundLabel11
            // 
            resources.ApplyResources(this.roundLabel11, "roundLabel11");
            this.roundLabel11.Name = "roundLabel11";
            // 
            // roundComboBox3
            // 
            this.roundComboBox3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.roundComboBox3.FormattingEnabled = true;
            this.roundComboBox3.Items.AddRange(new object[] {
            resources.GetString("roundComboBox3.Items"),
            resources.GetString("roundComboBox3.Items1"),
            resources.GetString("roundComboBox3.Items2"),
            resources.GetString("roundComboBox3.Items3"),
            resources.GetString("roundComboBox3.Items4"),
            resources.GetString("roundComboBox3.Items5"),
            resources.GetString("roundComboBox3.Items6"),
            resources.GetString("roundComboBox3.Items7"),
            resources.GetString("roundComboBox3.Items8"),
            resources.GetString("roundComboBox3.Items9"),
            resources.GetString("roundComboBox3.Items10")});
            resources.ApplyResources(this.roundComboBox3, "roundComboBox3");
            this.roundComboBox3.Name = "roundComboBox3";
            this.roundComboBox3.SelectedIndexChanged += new System.EventHandler(this.roundComboBox_SelectedIndexChanged);
            // 
            // methodComboBox1
            // 
            this.methodComboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.methodComboBox1.FormattingEnabled = true;
            this.methodComboBox1.Items.AddRange(new object[] {
            resources.GetString("methodComboBox1.Items"),
            resources.GetString("methodComboBox1.Items1"),
            resources.GetString("methodComboBox1.Items2"),
            resources.GetString("methodComboBox1.Items3")});
            resources.ApplyResources(this.methodComboBox1, "methodComboBox1");
            this.methodComboBox1.Name = "methodComboBox1";
            this.methodComboBox1.SelectedIndexChanged += new System.EventHandler(this.methodComboBox_SelectedIndexChanged);
            // 
            // inflectionsComboBox2
            // 
            this.inflectionsComboBox2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.inflectionsComboBox2.FormattingEnabled = true;
            this.inflectionsComboBox2.Items.AddRange(new object[] {
            resources.GetString("inflectionsComboBox2.Items"),
            resources.GetString("inflectionsComboBox2.Items1"),
            resources.GetString("inflectionsComboBox2.Items2"),
            resources.GetString("inflectionsComboBox2.Items3"),
            resources.GetString("inflectionsComboBox2.Items4"),
            resources.GetString("inflectionsComboBox2.Items5"),
            resources.GetString("inflectionsComboBox2.Items6"),
            resources.GetString("inflectionsComboBox2.Items7"),
            resources.GetString("inflectionsComboBox2.Items8"),
            resources.GetString("inflectionsComboBox2.Items9"),
            resources.GetString("inflectionsComboBox2.Items10"),
            resources.GetString("inflectionsComboBox2.Items11"),
            resources.GetString("inflectionsComboBox2.Items12"),
            resources.GetString("inflectionsComboBox2.Items13"),
            resources.GetString("inflectionsComboBox2.Items14")});
            resources.ApplyResources(this.inflectionsComboBox2, "inflectionsComboBox2");
            this.inflectionsComboBox2.Name = "inflectionsComboBox2";
            this.inflectionsComboBox2.SelectedIndexChanged += new System.EventHandler(this.inflectionComboBox_SelectedIndexChanged);
            // 
            // inflectionsLabel10
            // 
            resources.ApplyResources(this.inflectionsLabel10, "inflectionsLabel10");
            this.inflectionsLabel10.Name = "inflectionsLabel10";
            // 
            // methodLabel
            // 
            resources.ApplyResources(this.methodLabel, "methodLabel");
            this.methodLabel.Name = "methodLabel";
            // 
            // reliefShadingCheckBox1
            // 
            resources.ApplyResources(this.reliefShadingCheckBox1, "reliefShadingCheckBox1");
            this.reliefShadingCheckBox1.Name = "reliefShadingCheckBox1";
            this.reliefShadingCheckBox1.UseVisualStyleBackColor = true;
            this.reliefShadingCheckBox1.CheckedChanged += new System.EventHandler(this.hillshadeCheckBox_CheckedChanged);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.minLabel8);
            this.groupBox3.Controls.Add(this.maxLabel7);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // minLabel8
            // 
            resources.ApplyResources(this.minLabel8, "minLabel8");
            this.minLabel8.Name = "minLabel8";
            // 
            // maxLabel7
            // 
            resources.ApplyResources(this.maxLabel7, "maxLabel7");
            this.maxLabel7.Name = "maxLabel7";
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToResizeColumns = false;
            this.dataGridView1.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.color,
            this.value,
            this.percentage});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridView1.DefaultCellStyle = dataGridViewCellStyle2;
            resources.ApplyResources(this.dataGridView1, "dataGridView1");
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView1.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridView1.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellDoubleClick);
            this.dataGridView1.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellEndEdit);
            this.dataGridView1.SelectionChanged += new System.EventHandler(this.dataGridView1_CellSelected);
            // 
            // color
            // 
            resources.ApplyResources(this.color, "color");
            this.color.Name = "color";
            // 
            // value
            // 
            resources.ApplyResources(this.value, "value");
            this.value.Name = "value";
            // 
            // percentage
            // 
            this.percentage.Name = "Percentage";
            resources.ApplyResources(this.percentage, "Percentage");
            // 
            // reliefShadingBox
            // 
            this.reliefShadingBox.Controls.Add(this.reliefShadingCheckBox1);
            resources.ApplyResources(this.reliefShadingBox, "reliefShadingBox");
            this.reliefShadingBox.Name = "reliefShadingBox";
            this.reliefShadingBox.TabStop = false;
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            this.panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.PaintColorBar);
            // 
            // GridStyleControl
            // 
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.reliefShadingBox);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox2);
            this.Name = "GridStyleControl";
            resources.ApplyResources(this, "$this");
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.reliefShadingBox.ResumeLayout(false);
            this.reliefShadingBox.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
