/*
 * Provides a properties page that computes a hillshade for a feature layer backed by a grid table.
 * Setup stores the layer, fills in the default azimuth, z factor and scale factor (135, 45 and
 * 50), and reads the table's grid style to decide whether the inputs start enabled. When the
 * button is clicked, the handler checks that the grid file and any derived hillshade file are
 * writable, parses the three integers, and passes them to HillshadeWrite. It then invalidates the
 * layer so it redraws. Setup must run before the tab check or the button handler, because both
 * read the layer and the file path it stores.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;

using TeltaTro.Data;
using TeltaTro.Geometry;
using TeltaTro.Mapping;
using TeltaTro.Raster;
using TeltaTro.Styles;
using TeltaTro.Windows;

namespace TeltaTro.Windows.Controls
{
	public class GridLayerHillshadeControl : PropertiesUserControl
	{
		/// <summary>
		/// Path of the grid's data file, taken from the table info in Setup and used by
		/// button_Click as the input path.
		/// </summary>
		string _fileName;
		private System.Windows.Forms.GroupBox groupReprojection;
		private System.Windows.Forms.TextBox textBox2;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.Label verticalLabel;
		private System.Windows.Forms.Label horizontalLabel;
		private System.Windows.Forms.Label degreeLabel2;
		private System.Windows.Forms.Label degreeLabel1;
		private System.Windows.Forms.Label scaleFactorLabel;
		private System.Windows.Forms.TextBox scaleFactorTextBox;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Label label1;
		FeatureLayer _layer;
		/// <summary>
		/// Style read from the table's MI_Style column; its DisplayHillshade flag decides whether
		/// the inputs start enabled.
		/// </summary>
		GridStyle _gs;
		GridInfo _gi;
		private System.ComponentModel.Container components = null;

		public GridLayerHillshadeControl()
		{
			InitializeComponent();
			Category = PropertiesCategory.Hillshade;
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		public override void Setup(object obj)
		{
			// With a null argument, the fields and the enabled state of the controls stay as they
			// were.
			if (obj == null)
			{
				return;
			}

			if (obj is FeatureLayer)
			{
				_layer = obj as FeatureLayer;
				// These strings are read back with int.Parse in button_Click, so they must stay
				// plain integers.
				textBox1.Text = "135";
				textBox2.Text = "45";
				scaleFactorTextBox.Text = "50";

				TableInfoGrid gridInfo = _layer.Table.TableInfo as TableInfoGrid;
				if (gridInfo != null)
				{
					_fileName = gridInfo.DataPath;
					_gs = GetGridStyle(_layer.Table);
					_gi = GetGridInfo(_layer.Table);
					// The inputs are enabled only when a grid style was found and it already
					// displays a hillshade; a null style disables them.
					this.EnableControls(_gs != null && _gs.DisplayHillshade);
				}
				else
				{
					this.EnableControls(false);
				}
			}
		}

		internal override bool ShowInTabControl
		{
			get
			{
				// Offered only for grid tables; this reads _layer, so Setup must already have run.
				TableInfoGrid gridInfo = _layer.Table.TableInfo as TableInfoGrid;
				if (gridInfo != null)
					return true;
				else
					return false;
			}
		}

		/// <summary>
		/// Switches every input, the button and all labels together, so the page's enabled state
		/// stays consistent.
		/// </summary>
		private void EnableControls(bool bEnable)
		{
			textBox1.Enabled = bEnable;
			textBox2.Enabled = bEnable;
			scaleFactorTextBox.Enabled = bEnable;
			label1.Enabled = bEnable;
			button1.Enabled = bEnable;

			groupReprojection.Enabled = bEnable;
			horizontalLabel.Enabled = bEnable;
			verticalLabel.Enabled = bEnable;
			degreeLabel1.Enabled = bEnable;
			degreeLabel2.Enabled = bEnable;
			scaleFactorLabel.Enabled = bEnable;
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GridLayerHillshadeControl));
			this.groupReprojection = new System.Windows.Forms.GroupBox();
			this.degreeLabel2 = new System.Windows.Forms.Label();
			this.degreeLabel1 = new System.Windows.Forms.Label();
			this.textBox2 = new System.Windows.Forms.TextBox();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.verticalLabel = new System.Windows.Forms.Label();
			this.horizontalLabel = new System.Windows.Forms.Label();
			this.scaleFactorLabel = new System.Windows.Forms.Label();
			this.scaleFactorTextBox = new System.Windows.Forms.TextBox();
			this.button1 = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.groupReprojection.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupReprojection
			// 
			this.groupReprojection.Controls.Add(this.label1);
			this.groupReprojection.Controls.Add(this.degreeLabel2);
			this.groupReprojection.Controls.Add(this.scaleFactorTextBox);
			this.groupReprojection.Controls.Add(this.degreeLabel1);
			this.groupReprojection.Controls.Add(this.scaleFactorLabel);
			this.groupReprojection.Controls.Add(this.textBox2);
			this.groupReprojection.Controls.Add(this.textBox1);
			this.groupReprojection.Controls.Add(this.verticalLabel);
			this.groupReprojection.Controls.Add(this.horizontalLabel);
			resources.ApplyResources(this.groupReprojection, "groupReprojection");
			this.groupReprojection.Name = "groupReprojection";
			this.groupReprojection.TabStop = false;
			// 
			// degreeLabel2
			// 
			resources.ApplyResources(this.degreeLabel2, "degreeLabel2");
			this.degreeLabel2.Name = "degreeLabel2";
			// 
			// degreeLabel1
			// 
			resources.ApplyResources(this.degreeLabel1, "degreeLabel1");
			this.degreeLabel1.Name = "degreeLabel1";
			// 
			// textBox2
			// 
			resources.ApplyResources(this.textBox2, "textBox2");
			this.textBox2.Name = "textBox2";
			// 
			// textBox1
			// 
			resources.ApplyResources(this.textBox1, "textBox1");
			this.textBox1.Name = "textBox1";
			// 
			// verticalLabel
			// 
			resources.ApplyResources(this.verticalLabel, "verticalLabel");
			this.verticalLabel.Name = "verticalLabel";
			// 
			// horizontalLabel
			// 
			resources.ApplyResources(this.horizontalLabel, "horizontalLabel");
			this.horizontalLabel.Name = "horizontalLabel";
			// 
			// scaleFactorLabel
			// 
			resources.ApplyResources(this.scaleFactorLabel, "scaleFactorLabel");
			this.scaleFactorLabel.Name = "scaleFactorLabel";
			// 
			// scaleFactorTextBox
			// 
			resources.ApplyResources(this.scaleFactorTextBox, "scaleFactorTextBox");
			this.scaleFactorTextBox.Name = "scaleFactorTextBox";
			// 
			// button1
			// 
			resources.ApplyResources(this.button1, "button1");
			this.button1.Name = "button1";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new System.EventHandler(this.button_Click);
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// GridLayerHillshadeControl
			// 
			this.Controls.Add(this.button1);
			this.Controls.Add(this.groupReprojection);
			this.Name = "GridLayerHillshadeControl";
			resources.ApplyResources(this, "$this");
			this.groupReprojection.ResumeLayout(false);
			this.groupReprojection.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		private void button_Click(object sender, EventArgs e)
		{
			int azimuth = 0;
			int z_factor = 0;
			int scale_factor = 0;
			// Stays empty unless the grid path ends in dem, dt1 or dt0 (matched
			// case-insensitively), in which case it becomes the default hillshade name derived
			// from that path.
			string fileName ="";

            // Determine input paths
            if (_fileName.EndsWith("dem", true, null) ||
                _fileName.EndsWith("dt1", true, null) ||
                _fileName.EndsWith("dt0", true, null)
                )
                fileName = GridRead.DefaultHillshadeFilename(_fileName);


			// A read-only grid file stops the handler with a localized message before any input is
			// parsed.
			if (Convert.ToBoolean((File.GetAttributes(_fileName) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly))
			{
				MessageBox.Show(L10NUtils.Resources.GetString("GridLayerHillshadeControl.GridFileIsReadOnly", _fileName));
				return;
			}
			// The output file is checked only when a name was derived and the file already exists;
			// an output file that does not yet exist passes this check.
			if (fileName.Length > 0 && File.Exists(fileName) &&
				Convert.ToBoolean((File.GetAttributes(fileName) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly))
			{
				MessageBox.Show(L10NUtils.Resources.GetString("GridLayerHillshadeControl.GridFileIsReadOnly", fileName));
				return;
			}

		    // Text that is not an integer, such as "12.5", raises FormatException, and the handler
		    // returns without writing anything or showing a message.
		    try
		    {
		        azimuth = int.Parse(textBox1.Text);
		        z_factor = int.Parse(textBox2.Text);
		        scale_factor = int.Parse(scaleFactorTextBox.Text);
		    }
		    catch (FormatException)
		    {
                return;
            }
		    Hillshade hillshade = new Hillshade(azimuth, z_factor, scale_factor);
			
			// The derived output name is passed as is, including the empty string for other grid
			// formats.
			HillshadeWrite obj = new HillshadeWrite(_fileName, fileName);
			obj.AddHillshade(hillshade);

			// refresh the layer to display the changes
			_layer.Invalidate();
		}

		#region Grid Style helpers
		private GridStyle GetGridStyle(Table table)
		{
			GridStyle gridStyle = null;
			// Name passed to ExecuteReader; only the first row the reader returns is examined.
			const string szWhereClause = "MI_Style";
			MIDataReader reader = null;

			try
			{
				reader = table.ExecuteReader(szWhereClause);
				int iFieldCount = reader.FieldCount;
				if(reader.Read()== true)
				{
					iFieldCount = reader.FieldCount;
					// Every field of that row is scanned and the last Style-typed field wins; a
					// Style that is not a GridStyle yields null through the as cast.
					for(int i=0; i<iFieldCount; i++)
						switch(reader.GetDataTypeName(i))
						{
							case "TeltaTro.Styles.Style":
								gridStyle = reader.GetStyle(i) as GridStyle;
								break;
							default:
								break;
						}
				}
			}
			catch(InvalidOperationException) {}
			catch(IndexOutOfRangeException) {}
			catch(InvalidCastException) {}
			finally
			{
				// The reader is closed and disposed on every path, including the three swallowed
				// exceptions, which leave the result as found so far.
				if(reader!=null)
				{
					reader.Close();
					reader.Dispose();
					reader = null;
				}
			}
			return gridStyle;
		}

		/// <summary>
		/// Follows the same pattern as GetGridStyle but reads the MI_Grid column and keeps the last
		/// field typed as GridInfo.
		/// </summary>
		private GridInfo GetGridInfo(Table table)
		{
			GridInfo gridInfo = null;
			const string szWhereClause = "MI_Grid";
			MIDataReader reader = null;
			try
			{
				reader = table.ExecuteReader(szWhereClause);
				int iFieldCount = reader.FieldCount;
				if(reader.Read() == true)
				{
					iFieldCount = reader.FieldCount;
					for(int i=0; i<iFieldCount; i++)
						switch(reader.GetDataTypeName(i))
						{
							case "TeltaTro.Raster.GridInfo":
								gridInfo = reader.GetGridInfo(i);
								break;
							default:
								break;
						}
				}
			}
			catch(InvalidOperationException) {}
			catch(IndexOutOfRangeException) {}
			catch(InvalidCastException) {}
			finally
			{
				if(reader!=null)
				{
					reader.Close();
					reader.Dispose();
					reader = null;
				}
			}
			return gridInfo;
		}
		#endregion
	}
}
