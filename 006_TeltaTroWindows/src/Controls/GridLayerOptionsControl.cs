/*
 * Provides a properties page that edits the west, east, north and south extents of a graticule
 * layer in degrees. Setup stores the layer and replaces the text boxes' designer defaults with the
 * layer's current extents. Nothing is written back until the Set Extents button is clicked. The
 * click handler parses and validates the four boxes, then either replaces the layer's extent with
 * a new GridExtents or shows a single warning.
 */
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace TeltaTro.Windows.Controls
{
	/// <summary>
	/// GridLayerOptionsControl allows users to set the extents of a Gridd object.
	/// </summary>	
	public class GridLayerOptionsControl : PropertiesUserControl
	{
		private System.Windows.Forms.Label lblSouth;
		private System.Windows.Forms.Label lblEast;
		private System.Windows.Forms.Label lblWest;
		private System.Windows.Forms.Label lblNorth;
		private System.Windows.Forms.TextBox tbSouth;
		private System.Windows.Forms.TextBox tbEast;
		private System.Windows.Forms.TextBox tbWest;
		private System.Windows.Forms.TextBox tbNorth;
		private System.Windows.Forms.Button btnSetExtents;
		private System.Windows.Forms.Label label2;
		private TeltaTro.Mapping.GraticuleLayer _graticuleLayer;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Constructor
		/// </summary>
		public GridLayerOptionsControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Displayed category in properties box
			Category = PropertiesCategory.GraticuleLayer;
			this.Text = "Extents";
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Called to set up the control with the graticuleLayer which allows access 
		/// to extents properties. 
		/// </summary>
		public override void Setup(object obj)
		{
			// The cast throws InvalidCastException for any other type. The click handler relies on
			// this field, so Setup must be called before the button is used.
			_graticuleLayer = (TeltaTro.Mapping.GraticuleLayer)obj;

			//Sets extents textboxes
			TeltaTro.Mapping.GridExtents extents = _graticuleLayer.GridExtent;
			tbSouth.Text = extents.south.ToString();
			tbEast.Text = extents.east.ToString();
			tbWest.Text = extents.west.ToString();
			tbNorth.Text = extents.north.ToString();
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblSouth = new System.Windows.Forms.Label();
			this.lblEast = new System.Windows.Forms.Label();
			this.lblWest = new System.Windows.Forms.Label();
			this.lblNorth = new System.Windows.Forms.Label();
			this.tbSouth = new System.Windows.Forms.TextBox();
			this.tbEast = new System.Windows.Forms.TextBox();
			this.tbWest = new System.Windows.Forms.TextBox();
			this.tbNorth = new System.Windows.Forms.TextBox();
			this.btnSetExtents = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lblSouth
			// 
			this.lblSouth.Location = new System.Drawing.Point(88, 128);
			this.lblSouth.Name = "lblSouth";
			this.lblSouth.Size = new System.Drawing.Size(40, 23);
			this.lblSouth.TabIndex = 7;
			this.lblSouth.Text = "South:";
			// 
			// lblEast
			// 
			this.lblEast.Location = new System.Drawing.Point(200, 80);
			this.lblEast.Name = "lblEast";
			this.lblEast.Size = new System.Drawing.Size(32, 23);
			this.lblEast.TabIndex = 6;
			this.lblEast.Text = "East:";
			// 
			// lblWest
			// 
			this.lblWest.Location = new System.Drawing.Point(8, 80);
			this.lblWest.Name = "lblWest";
			this.lblWest.Size = new System.Drawing.Size(32, 23);
			this.lblWest.TabIndex = 5;
			this.lblWest.Text = "West:";
			// 
			// lblNorth
			// 
			this.lblNorth.Location = new System.Drawing.Point(88, 32);
			this.lblNorth.Name = "lblNorth";
			this.lblNorth.Size = new System.Drawing.Size(40, 23);
			this.lblNorth.TabIndex = 4;
			this.lblNorth.Text = "North:";
			// 
			// tbSouth
			// 
			this.tbSouth.Location = new System.Drawing.Point(144, 128);
			this.tbSouth.Name = "tbSouth";
			this.tbSouth.Size = new System.Drawing.Size(40, 20);
			this.tbSouth.TabIndex = 3;
			this.tbSouth.Text = "-90";
			// 
			// tbEast
			// 
			this.tbEast.Location = new System.Drawing.Point(240, 80);
			this.tbEast.Name = "tbEast";
			this.tbEast.Size = new System.Drawing.Size(40, 20);
			this.tbEast.TabIndex = 2;
			this.tbEast.Text = "180";
			// 
			// tbWest
			// 
			this.tbWest.Location = new System.Drawing.Point(56, 80);
			this.tbWest.Name = "tbWest";
			this.tbWest.Size = new System.Drawing.Size(40, 20);
			this.tbWest.TabIndex = 1;
			this.tbWest.Text = "-180";
			// 
			// tbNorth
			// 
			this.tbNorth.Location = new System.Drawing.Point(144, 32);
			this.tbNorth.Name = "tbNorth";
			this.tbNorth.Size = new System.Drawing.Size(40, 20);
			this.tbNorth.TabIndex = 0;
			this.tbNorth.Text = "90";
			// 
			// btnSetExtents
			// 
			this.btnSetExtents.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnSetExtents.Location = new System.Drawing.Point(104, 176);
			this.btnSetExtents.Name = "btnSetExtents";
			this.btnSetExtents.Size = new System.Drawing.Size(72, 24);
			this.btnSetExtents.TabIndex = 12;
			this.btnSetExtents.Text = "Set Extents";
			this.btnSetExtents.Click += new System.EventHandler(this.btnSetExtents_Click);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 8);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(152, 16);
			this.label2.TabIndex = 14;
			this.label2.Text = "Extents specified in Degrees";
			// 
			// GridLayerOptionsControl
			// 
			this.Controls.Add(this.label2);
			this.Controls.Add(this.btnSetExtents);
			this.Controls.Add(this.tbNorth);
			this.Controls.Add(this.tbWest);
			this.Controls.Add(this.tbEast);
			this.Controls.Add(this.tbSouth);
			this.Controls.Add(this.lblNorth);
			this.Controls.Add(this.lblWest);
			this.Controls.Add(this.lblEast);
			this.Controls.Add(this.lblSouth);
			this.Name = "GridLayerOptionsControl";
			this.Size = new System.Drawing.Size(288, 216);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Parses the boxes in the order west, east, north, south. Once isError is set, the
		/// remaining parses and range checks are skipped, so only the first problem found is
		/// reported.
		/// </summary>
		private void btnSetExtents_Click(object sender, System.EventArgs e)
		{
			double west=0;
			double east=0;
			double north=0;
			double south=0;
			bool isError = false;
			
			string message = "";
			string parseError = "input contains characters.  Decimal points and comma's are not valid for this type of input.";

			if(!isError)
			{
				try 
				{
					west =  double.Parse(tbWest.Text);
				}
				catch
				{
					message = "West extent " + parseError;
					isError = true;
				}
			}

			if(!isError)
			{
				try 
				{
					east =  double.Parse(tbEast.Text);
				}
				catch
				{
					message = "East extent " + parseError;
					isError = true;
				}
			}

			if(!isError)
			{
				try 
				{
					north =  double.Parse(tbNorth.Text);
				}
				catch
				{
					message = "North extent " + parseError;
					isError = true;
				}
			}

			if(!isError)
			{
				try 
				{
					south =  double.Parse(tbSouth.Text);
				}
				catch
				{
					message = "South extent " + parseError;
					isError = true;
				}
			}

			// The range checks run in this order: west not below -180, east not above 180, and
			// west not greater than east, then the same three checks for south, north and their
			// order. Equal bounds pass, so west 10 and east 10 is accepted, while west 10 and east
			// -10 gives the west-exceeds-east warning.
			if(!isError && west < -180)
			{
				isError = true;
				message = "West extent cannot be below -180 degrees";
			}
			if(!isError && east > 180)
			{
				isError = true;
				message = "Eest extent cannot exceed 180 degrees";
			}
			if(!isError && west > east)
			{
				isError = true;
				message = "West extent cannot exceed East extent";
			}
			if(!isError && south < -90)
			{
				isError = true;
				message = "South extent cannot be below -90 degrees";
			}
			if(!isError && north > 90)
			{
				isError = true;
				message = "North extent cannot exceed 90 degrees";
			}
			if(!isError && south > north)
			{
				isError = true;
				message = "South extent cannot exceed North extent";
			}

			if(!isError)
			{
				// The constructor arguments are passed in the order west, east, north, south.
				_graticuleLayer.GridExtent = new TeltaTro.Mapping.GridExtents(west,east,north,south); 
			}
			else
			{
				// When any check fails, the layer keeps its previous extent and the typed values
				// stay in the boxes.
				TeltaTro.Windows.MessageBox.Show(message, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			return;

		}
	}
}
