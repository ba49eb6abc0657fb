/*
 * Shows geometry details for one selected map object in a modal dialog. The constructor that takes
 * selections first checks that they come down to one feature in one feature collection. It then
 * looks up that feature's key in its table and reads the geometry column. It writes the bounds and
 * centroid into text boxes and puts the geometry's type name in the caption. The designer layout
 * gives every other value box "0" and fixed unit captions, and OK and Cancel only set
 * DialogResult.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using TeltaTro.Windows.Controls;
using TeltaTro.Data;
using TeltaTro.Geometry;

namespace TeltaTro.Windows.Dialogs
{
	public class ObjectInfoDlg : TeltaTro.Windows.StandardDialog
	{
		/// <summary>
		/// InitializeComponent creates, places and adds these controls to the form; the constructor
		/// fills only the bounds and center boxes.
		/// </summary>
		private TeltaTro.Windows.Controls.Button buttonAccept;
		private TeltaTro.Windows.Controls.Button buttonCancel;
		private TeltaTro.Windows.Controls.HelpButton buttonHelp;
		/// <summary>
		/// Unit labels keep fixed captions, and the numbers beside them are written with plain
		/// ToString and never converted to match.
		/// </summary>
		private TeltaTro.Windows.Controls.Label lblPerimeterUnit;
		private TeltaTro.Windows.Controls.Label lblTotalLengthUnit;
		private TeltaTro.Windows.Controls.Label lblTotalAreaUnit;
		private TeltaTro.Windows.Controls.Label lblCornerRadiusUnit;
		private TeltaTro.Windows.Controls.TextBox txtLineSegments;
		private TeltaTro.Windows.Controls.Label lblLineSegments;
		private TeltaTro.Windows.Controls.TextBox txtCornerRadius;
		private TeltaTro.Windows.Controls.Label lblCornerRadius;
		private TeltaTro.Windows.Controls.TextBox txtPolygons;
		private TeltaTro.Windows.Controls.Label lblPolygons;
		private TeltaTro.Windows.Controls.TextBox txtPerimeter;
		private TeltaTro.Windows.Controls.Label lblPerimeter;
		private TeltaTro.Windows.Controls.TextBox txtAngleEnd;
		private TeltaTro.Windows.Controls.Label lblAngleEnd;
		private TeltaTro.Windows.Controls.Label lblAngleUnits;
		private TeltaTro.Windows.Controls.Label lblAngleStart;
		private TeltaTro.Windows.Controls.TextBox txtRadiusY;
		private TeltaTro.Windows.Controls.Label lblRadiusY;
		private TeltaTro.Windows.Controls.Label lblRadiusUnits;
		private TeltaTro.Windows.Controls.TextBox txtTotalArea;
		private TeltaTro.Windows.Controls.Label lblRadiusX;
		private TeltaTro.Windows.Controls.Label lblRadius;
		private TeltaTro.Windows.Controls.TextBox txtPoints;
		private TeltaTro.Windows.Controls.Label lblPoints;
		private TeltaTro.Windows.Controls.TextBox txtSections;
		private TeltaTro.Windows.Controls.Label lblSections;
		private TeltaTro.Windows.Controls.TextBox txtTotalLength;
		private TeltaTro.Windows.Controls.Label lblTotalLength;
		private TeltaTro.Windows.Controls.TextBox txtRadiusX;
		private TeltaTro.Windows.Controls.Label lblTotalArea;
		private TeltaTro.Windows.Controls.TextBox txtAngleStart;
		private TeltaTro.Windows.Controls.TextBox txtHeight;
		private TeltaTro.Windows.Controls.Label lblWidthHeightY;
		private TeltaTro.Windows.Controls.Label lblWidthHeightUnits;
		private TeltaTro.Windows.Controls.TextBox txtWidth;
		private TeltaTro.Windows.Controls.Label lblWidthHeightX;
		private TeltaTro.Windows.Controls.Label lblWidthHeight;
		private TeltaTro.Windows.Controls.TextBox txtBoundsMaxY;
		private TeltaTro.Windows.Controls.Label lblBoundsMaxY;
		private TeltaTro.Windows.Controls.Label lblBoundsMaxUnits;
		private TeltaTro.Windows.Controls.TextBox txtBoundsMaxX;
		private TeltaTro.Windows.Controls.Label lblNEBoundsX;
		private TeltaTro.Windows.Controls.Label lblBoundsMax;
		private TeltaTro.Windows.Controls.TextBox txtBoundsMinY;
		private TeltaTro.Windows.Controls.Label lblBoundsMinY;
		private TeltaTro.Windows.Controls.Label lblBoundsMinUnit;
		private TeltaTro.Windows.Controls.TextBox txtBoundsMinX;
		private TeltaTro.Windows.Controls.Label lblBoundsMinX;
		private TeltaTro.Windows.Controls.Label lblBoundsMin;
		private TeltaTro.Windows.Controls.TextBox txtCenterY;
		private TeltaTro.Windows.Controls.Label lblCenterY;
		private TeltaTro.Windows.Controls.Label lblCenterUnits;
		private TeltaTro.Windows.Controls.TextBox txtCenterX;
		private TeltaTro.Windows.Controls.Label lblCenterX;
		private TeltaTro.Windows.Controls.Label lblCenter;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Builds only the layout, so every value box keeps "0" and the caption stays the
		/// designer's form name.
		/// </summary>
		public ObjectInfoDlg()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Throws InvalidProgramException when sels is null, when the key finds no row, or when
		/// that row has no geometry.
		/// </summary>
		public ObjectInfoDlg(TeltaTro.Engine.Selections sels)
		{
			if(sels == null)
			{
				throw new System.InvalidProgramException("Unable to obtain selections collection.");
			}

			InitializeComponent();

			IResultSetFeatureCollection featCol = null;
			bool isUnique = false;

			// isUnique ends true only when the first selection holding any non-empty collection
			// has exactly one such collection with exactly one feature. For example, counts 0 and
			// 1 give true, counts 1 and 1 clear it at the second collection, and a count of 3
			// clears it at once. Once featCol is set, isUnique can only be cleared, so later
			// selections cannot bring it back.
			foreach(TeltaTro.Engine.Selection sel in sels)
			{
				foreach(TeltaTro.Data.IResultSetFeatureCollection dataFeatCol in sel)
				{
					if(dataFeatCol.Count > 0)
					{
						
						// A second non-empty collection means features come from more than one
						// collection, so the selection is rejected.
						if(featCol != null)
						{
							isUnique = false;
							break;
						}
						else
						{

							featCol = dataFeatCol;
							if(dataFeatCol.Count == 1)
							{
								isUnique = true;
							}
							else
							{
								isUnique = false;
								break;
							}
						}
					
					}


				}
				// Stops the outer scan once a single feature is found; when the flag is false the
				// loop goes on, but the result can no longer turn true.
				if(featCol != null)
				{
					if(isUnique == true)break;
				}

			}
			// Returning here leaves the dialog with its designer defaults, and the caller still
			// receives the constructed form.
			if(isUnique == false)
			{
				TeltaTro.Windows.MessageBox.Show("Selection is not unique.  ObjectInfo dialog" +
					" should only be available when a single object is selected from a single layer.");
				return;
			}

			// Extract information
			TeltaTro.Data.Key key = featCol[0].Key;
			TeltaTro.Data.Table tab = featCol.Table;

			TeltaTro.Data.MIDataReader reader = null;

			// Asks for the key column and the geometry column, filtered to the row whose MI_Key
			// equals the key's string form; index 1 below is the obj column.
			reader = tab.ExecuteReader("MI_KEY, obj", "MI_Key = '" + key + "'");

			if(reader == null)
			{
				throw new System.InvalidProgramException("Unable to obtain reader");
			}

			// Only the first matching row is read.
			if(reader.Read() == false)
			{
				throw new System.InvalidProgramException("Key from selection does not exist");
			}
			
			if(reader.IsDBNull(1))
			{
				throw new System.InvalidProgramException("Key has no associated object");
			}

			else
			{
				TeltaTro.Geometry.FeatureGeometry geom = reader.GetFeatureGeometry(1);
				if(geom == null)throw new System.InvalidProgramException("Null feature returned from selection");

				// This sets the caption of this dialog to the geometry's type name.
				this.Text = geom.TypeName;


				// The x1,y1 corner fills the SW min row and the x2,y2 corner fills the NE max row.
				DRect bounds = geom.Bounds;
				DPoint cntroid = geom.Centroid;

				txtBoundsMinX.Text = bounds.x1.ToString();
				txtBoundsMinY.Text = bounds.y1.ToString();
				txtBoundsMaxX.Text = bounds.x2.ToString();
				txtBoundsMaxY.Text = bounds.y2.ToString();

				txtCenterX.Text = cntroid.x.ToString();
				txtCenterY.Text = cntroid.y.ToString();

				// The reader is released only on this success path, after its values have been
				// copied.
				reader.Close();
				reader.Dispose();
				reader = null;
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Child components are disposed only on an explicit Dispose call, not on the finalizer
			// path.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.buttonAccept = new TeltaTro.Windows.Controls.Button();
			this.buttonCancel = new TeltaTro.Windows.Controls.Button();
			this.buttonHelp = new TeltaTro.Windows.Controls.HelpButton();
			this.lblPerimeterUnit = new TeltaTro.Windows.Controls.Label();
			this.lblTotalLengthUnit = new TeltaTro.Windows.Controls.Label();
			this.lblTotalAreaUnit = new TeltaTro.Windows.Controls.Label();
			this.lblCornerRadiusUnit = new TeltaTro.Windows.Controls.Label();
			this.txtLineSegments = new TeltaTro.Windows.Controls.TextBox();
			this.lblLineSegments = new TeltaTro.Windows.Controls.Label();
			this.txtCornerRadius = new TeltaTro.Windows.Controls.TextBox();
			this.lblCornerRadius = new TeltaTro.Windows.Controls.Label();
			this.txtPolygons = new TeltaTro.Windows.Controls.TextBox();
			this.lblPolygons = new TeltaTro.Windows.Controls.Label();
			this.txtPerimeter = new TeltaTro.Windows.Controls.TextBox();
			this.lblPerimeter = new TeltaTro.Windows.Controls.Label();
			this.txtAngleEnd = new TeltaTro.Windows.Controls.TextBox();
			this.lblAngleEnd = new TeltaTro.Windows.Controls.Label();
			this.lblAngleUnits = new TeltaTro.Windows.Controls.Label();
			this.lblAngleStart = new TeltaTro.Windows.Controls.Label();
			this.txtRadiusY = new TeltaTro.Windows.Controls.TextBox();
			this.lblRadiusY = new TeltaTro.Windows.Controls.Label();
			this.lblRadiusUnits = new TeltaTro.Windows.Controls.Label();
			this.txtTotalArea = new TeltaTro.Windows.Controls.TextBox();
			this.lblRadiusX = new TeltaTro.Windows.Controls.Label();
			this.lblRadius = new TeltaTro.Windows.Controls.Label();
			this.txtPoints = new TeltaTro.Windows.Controls.TextBox();
			this.lblPoints = new TeltaTro.Windows.Controls.Label();
			this.txtSections = new TeltaTro.Windows.Controls.TextBox();
			this.lblSections = new TeltaTro.Windows.Controls.Label();
			this.txtTotalLength = new TeltaTro.Windows.Controls.TextBox();
			this.lblTotalLength = new TeltaTro.Windows.Controls.Label();
			this.txtRadiusX = new TeltaTro.Windows.Controls.TextBox();
			this.lblTotalArea = new TeltaTro.Windows.Controls.Label();
			this.txtAngleStart = new TeltaTro.Windows.Controls.TextBox();
			this.txtHeight = new TeltaTro.Windows.Controls.TextBox();
			this.lblWidthHeightY = new TeltaTro.Windows.Controls.Label();
			this.lblWidthHeightUnits = new TeltaTro.Windows.Controls.Label();
			this.txtWidth = new TeltaTro.Windows.Controls.TextBox();
			this.lblWidthHeightX = new TeltaTro.Windows.Controls.Label();
			this.lblWidthHeight = new TeltaTro.Windows.Controls.Label();
			this.txtBoundsMaxY = new TeltaTro.Windows.Controls.TextBox();
			this.lblBoundsMaxY = new TeltaTro.Windows.Controls.Label();
			this.lblBoundsMaxUnits = new TeltaTro.Windows.Controls.Label();
			this.txtBoundsMaxX = new TeltaTro.Windows.Controls.TextBox();
			this.lblNEBoundsX = new TeltaTro.Windows.Controls.Label();
			this.lblBoundsMax = new TeltaTro.Windows.Controls.Label();
			this.txtBoundsMinY = new TeltaTro.Windows.Controls.TextBox();
			this.lblBoundsMinY = new TeltaTro.Windows.Controls.Label();
			this.lblBoundsMinUnit = new TeltaTro.Windows.Controls.Label();
			this.txtBoundsMinX = new TeltaTro.Windows.Controls.TextBox();
			this.lblBoundsMinX = new TeltaTro.Windows.Controls.Label();
			this.lblBoundsMin = new TeltaTro.Windows.Controls.Label();
			this.txtCenterY = new TeltaTro.Windows.Controls.TextBox();
			this.lblCenterY = new TeltaTro.Windows.Controls.Label();
			this.lblCenterUnits = new TeltaTro.Windows.Controls.Label();
			this.txtCenterX = new TeltaTro.Windows.Controls.TextBox();
			this.lblCenterX = new TeltaTro.Windows.Controls.Label();
			this.lblCenter = new TeltaTro.Windows.Controls.Label();
			this.SuspendLayout();
			// 
			// buttonAccept
			// 
			this.buttonAccept.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonAccept.Location = new System.Drawing.Point(75, 455);
			this.buttonAccept.Name = "buttonAccept";
			this.buttonAccept.TabIndex = 0;
			this.buttonAccept.Text = "OK";
			this.buttonAccept.Click += new System.EventHandler(this.buttonAccept_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonCancel.Location = new System.Drawing.Point(165, 455);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.TabIndex = 1;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// buttonHelp
			// 
			this.buttonHelp.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonHelp.Location = new System.Drawing.Point(255, 455);
			this.buttonHelp.Name = "buttonHelp";
			this.buttonHelp.TabIndex = 2;
			this.buttonHelp.Text = "&Help";
			// 
			// lblPerimeterUnit
			// 
			this.lblPerimeterUnit.Location = new System.Drawing.Point(235, 260);
			this.lblPerimeterUnit.Name = "lblPerimeterUnit";
			this.lblPerimeterUnit.Size = new System.Drawing.Size(20, 20);
			this.lblPerimeterUnit.TabIndex = 148;
			this.lblPerimeterUnit.Text = "mi";
			this.lblPerimeterUnit.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			// 
			// lblTotalLengthUnit
			// 
			this.lblTotalLengthUnit.Location = new System.Drawing.Point(235, 230);
			this.lblTotalLengthUnit.Name = "lblTotalLengthUnit";
			this.lblTotalLengthUnit.Size = new System.Drawing.Size(20, 20);
			this.lblTotalLengthUnit.TabIndex = 147;
			this.lblTotalLengthUnit.Text = "mi";
			this.lblTotalLengthUnit.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			// 
			// lblTotalAreaUnit
			// 
			this.lblTotalAreaUnit.Location = new System.Drawing.Point(235, 200);
			this.lblTotalAreaUnit.Name = "lblTotalAreaUnit";
			this.lblTotalAreaUnit.Size = new System.Drawing.Size(40, 20);
			this.lblTotalAreaUnit.TabIndex = 146;
			this.lblTotalAreaUnit.Text = "sq mi";
			this.lblTotalAreaUnit.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			// 
			// lblCornerRadiusUnit
			// 
			this.lblCornerRadiusUnit.Location = new System.Drawing.Point(235, 420);
			this.lblCornerRadiusUnit.Name = "lblCornerRadiusUnit";
			this.lblCornerRadiusUnit.Size = new System.Drawing.Size(25, 20);
			this.lblCornerRadiusUnit.TabIndex = 145;
			this.lblCornerRadiusUnit.Text = "mi";
			this.lblCornerRadiusUnit.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			// 
			// txtLineSegments
			// 
			this.txtLineSegments.Location = new System.Drawing.Point(135, 355);
			this.txtLineSegments.Name = "txtLineSegments";
			this.txtLineSegments.TabIndex = 144;
			this.txtLineSegments.Text = "0";
			// 
			// lblLineSegments
			// 
			this.lblLineSegments.Location = new System.Drawing.Point(10, 355);
			this.lblLineSegments.Name = "lblLineSegments";
			this.lblLineSegments.Size = new System.Drawing.Size(120, 20);
			this.lblLineSegments.TabIndex = 143;
			this.lblLineSegments.Text = "Line segments:";
			this.lblLineSegments.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtCornerRadius
			// 
			this.txtCornerRadius.Location = new System.Drawing.Point(135, 420);
			this.txtCornerRadius.Name = "txtCornerRadius";
			this.txtCornerRadius.TabIndex = 142;
			this.txtCornerRadius.Text = "0";
			// 
			// lblCornerRadius
			// 
			this.lblCornerRadius.Location = new System.Drawing.Point(30, 420);
			this.lblCornerRadius.Name = "lblCornerRadius";
			this.lblCornerRadius.Size = new System.Drawing.Size(100, 20);
			this.lblCornerRadius.TabIndex = 141;
			this.lblCornerRadius.Text = "Corner radius:";
			this.lblCornerRadius.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtPolygons
			// 
			this.txtPolygons.Location = new System.Drawing.Point(135, 295);
			this.txtPolygons.Name = "txtPolygons";
			this.txtPolygons.TabIndex = 140;
			this.txtPolygons.Text = "0";
			// 
			// lblPolygons
			// 
			this.lblPolygons.Location = new System.Drawing.Point(10, 295);
			this.lblPolygons.Name = "lblPolygons";
			this.lblPolygons.Size = new System.Drawing.Size(120, 20);
			this.lblPolygons.TabIndex = 139;
			this.lblPolygons.Text = "Polygons";
			this.lblPolygons.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtPerimeter
			// 
			this.txtPerimeter.Location = new System.Drawing.Point(135, 260);
			this.txtPerimeter.Name = "txtPerimeter";
			this.txtPerimeter.TabIndex = 138;
			this.txtPerimeter.Text = "0";
			// 
			// lblPerimeter
			// 
			this.lblPerimeter.Location = new System.Drawing.Point(10, 260);
			this.lblPerimeter.Name = "lblPerimeter";
			this.lblPerimeter.Size = new System.Drawing.Size(120, 20);
			this.lblPerimeter.TabIndex = 137;
			this.lblPerimeter.Text = "Perimeter:";
			this.lblPerimeter.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtAngleEnd
			// 
			this.txtAngleEnd.Location = new System.Drawing.Point(270, 165);
			this.txtAngleEnd.Name = "txtAngleEnd";
			this.txtAngleEnd.TabIndex = 129;
			this.txtAngleEnd.Text = "0";
			// 
			// lblAngleEnd
			// 
			this.lblAngleEnd.Location = new System.Drawing.Point(240, 165);
			this.lblAngleEnd.Name = "lblAngleEnd";
			this.lblAngleEnd.Size = new System.Drawing.Size(30, 20);
			this.lblAngleEnd.TabIndex = 128;
			this.lblAngleEnd.Text = "end:";
			this.lblAngleEnd.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblAngleUnits
			// 
			this.lblAngleUnits.Location = new System.Drawing.Point(370, 165);
			this.lblAngleUnits.Name = "lblAngleUnits";
			this.lblAngleUnits.Size = new System.Drawing.Size(25, 20);
			this.lblAngleUnits.TabIndex = 127;
			this.lblAngleUnits.Text = "deg";
			this.lblAngleUnits.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			// 
			// lblAngleStart
			// 
			this.lblAngleStart.Location = new System.Drawing.Point(10, 165);
			this.lblAngleStart.Name = "lblAngleStart";
			this.lblAngleStart.Size = new System.Drawing.Size(120, 20);
			this.lblAngleStart.TabIndex = 126;
			this.lblAngleStart.Text = "Angle start:";
			this.lblAngleStart.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtRadiusY
			// 
			this.txtRadiusY.Location = new System.Drawing.Point(270, 130);
			this.txtRadiusY.Name = "txtRadiusY";
			this.txtRadiusY.TabIndex = 123;
			this.txtRadiusY.Text = "0";
			// 
			// lblRadiusY
			// 
			this.lblRadiusY.Location = new System.Drawing.Point(255, 130);
			this.lblRadiusY.Name = "lblRadiusY";
			this.lblRadiusY.Size = new System.Drawing.Size(16, 20);
			this.lblRadiusY.TabIndex = 121;
			this.lblRadiusY.Text = "Y:";
			this.lblRadiusY.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblRadiusUnits
			// 
			this.lblRadiusUnits.Location = new System.Drawing.Point(370, 130);
			this.lblRadiusUnits.Name = "lblRadiusUnits";
			this.lblRadiusUnits.Size = new System.Drawing.Size(20, 20);
			this.lblRadiusUnits.TabIndex = 136;
			this.lblRadiusUnits.Text = "mi";
			this.lblRadiusUnits.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			// 
			// txtTotalArea
			// 
			this.txtTotalArea.Location = new System.Drawing.Point(135, 200);
			this.txtTotalArea.Name = "txtTotalArea";
			this.txtTotalArea.TabIndex = 120;
			this.txtTotalArea.Text = "0";
			// 
			// lblRadiusX
			// 
			this.lblRadiusX.Location = new System.Drawing.Point(115, 130);
			this.lblRadiusX.Name = "lblRadiusX";
			this.lblRadiusX.Size = new System.Drawing.Size(16, 20);
			this.lblRadiusX.TabIndex = 119;
			this.lblRadiusX.Text = "X:";
			this.lblRadiusX.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblRadius
			// 
			this.lblRadius.Location = new System.Drawing.Point(10, 130);
			this.lblRadius.Name = "lblRadius";
			this.lblRadius.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.lblRadius.Size = new System.Drawing.Size(106, 20);
			this.lblRadius.TabIndex = 118;
			this.lblRadius.Text = "Radius";
			this.lblRadius.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtPoints
			// 
			this.txtPoints.Location = new System.Drawing.Point(135, 385);
			this.txtPoints.Name = "txtPoints";
			this.txtPoints.TabIndex = 117;
			this.txtPoints.Text = "0";
			// 
			// lblPoints
			// 
			this.lblPoints.Location = new System.Drawing.Point(30, 385);
			this.lblPoints.Name = "lblPoints";
			this.lblPoints.Size = new System.Drawing.Size(100, 20);
			this.lblPoints.TabIndex = 116;
			this.lblPoints.Text = "Points:";
			this.lblPoints.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtSections
			// 
			this.txtSections.Location = new System.Drawing.Point(135, 325);
			this.txtSections.Name = "txtSections";
			this.txtSections.TabIndex = 115;
			this.txtSections.Text = "0";
			// 
			// lblSections
			// 
			this.lblSections.Location = new System.Drawing.Point(10, 325);
			this.lblSections.Name = "lblSections";
			this.lblSections.Size = new System.Drawing.Size(120, 20);
			this.lblSections.TabIndex = 113;
			this.lblSections.Text = "Sections:";
			this.lblSections.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtTotalLength
			// 
			this.txtTotalLength.Location = new System.Drawing.Point(135, 230);
			this.txtTotalLength.Name = "txtTotalLength";
			this.txtTotalLength.TabIndex = 111;
			this.txtTotalLength.Text = "0";
			// 
			// lblTotalLength
			// 
			this.lblTotalLength.Location = new System.Drawing.Point(10, 230);
			this.lblTotalLength.Name = "lblTotalLength";
			this.lblTotalLength.Size = new System.Drawing.Size(120, 20);
			this.lblTotalLength.TabIndex = 109;
			this.lblTotalLength.Text = "Total length:";
			this.lblTotalLength.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtRadiusX
			// 
			this.txtRadiusX.Location = new System.Drawing.Point(135, 130);
			this.txtRadiusX.Name = "txtRadiusX";
			this.txtRadiusX.TabIndex = 108;
			this.txtRadiusX.Text = "0";
			// 
			// lblTotalArea
			// 
			this.lblTotalArea.Location = new System.Drawing.Point(10, 200);
			this.lblTotalArea.Name = "lblTotalArea";
			this.lblTotalArea.Size = new System.Drawing.Size(120, 20);
			this.lblTotalArea.TabIndex = 107;
			this.lblTotalArea.Text = "Total area:";
			this.lblTotalArea.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtAngleStart
			// 
			this.txtAngleStart.Location = new System.Drawing.Point(135, 165);
			this.txtAngleStart.Name = "txtAngleStart";
			this.txtAngleStart.TabIndex = 106;
			this.txtAngleStart.Text = "0";
			// 
			// txtHeight
			// 
			this.txtHeight.Location = new System.Drawing.Point(270, 70);
			this.txtHeight.Name = "txtHeight";
			this.txtHeight.TabIndex = 134;
			this.txtHeight.Text = "0";
			// 
			// lblWidthHeightY
			// 
			this.lblWidthHeightY.Location = new System.Drawing.Point(255, 70);
			this.lblWidthHeightY.Name = "lblWidthHeightY";
			this.lblWidthHeightY.Size = new System.Drawing.Size(16, 20);
			this.lblWidthHeightY.TabIndex = 133;
			this.lblWidthHeightY.Text = "Y:";
			this.lblWidthHeightY.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblWidthHeightUnits
			// 
			this.lblWidthHeightUnits.Location = new System.Drawing.Point(370, 70);
			this.lblWidthHeightUnits.Name = "lblWidthHeightUnits";
			this.lblWidthHeightUnits.Size = new System.Drawing.Size(20, 20);
			this.lblWidthHeightUnits.TabIndex = 135;
			this.lblWidthHeightUnits.Text = "mi";
			this.lblWidthHeightUnits.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			// 
			// txtWidth
			// 
			this.txtWidth.Location = new System.Drawing.Point(135, 70);
			this.txtWidth.Name = "txtWidth";
			this.txtWidth.TabIndex = 132;
			this.txtWidth.Text = "0";
			// 
			// lblWidthHeightX
			// 
			this.lblWidthHeightX.Location = new System.Drawing.Point(115, 70);
			this.lblWidthHeightX.Name = "lblWidthHeightX";
			this.lblWidthHeightX.Size = new System.Drawing.Size(16, 20);
			this.lblWidthHeightX.TabIndex = 130;
			this.lblWidthHeightX.Text = "X:";
			this.lblWidthHeightX.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblWidthHeight
			// 
			this.lblWidthHeight.Location = new System.Drawing.Point(5, 70);
			this.lblWidthHeight.Name = "lblWidthHeight";
			this.lblWidthHeight.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.lblWidthHeight.Size = new System.Drawing.Size(106, 20);
			this.lblWidthHeight.TabIndex = 131;
			this.lblWidthHeight.Text = "Width and height";
			this.lblWidthHeight.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtBoundsMaxY
			// 
			this.txtBoundsMaxY.Location = new System.Drawing.Point(270, 35);
			this.txtBoundsMaxY.Name = "txtBoundsMaxY";
			this.txtBoundsMaxY.TabIndex = 124;
			this.txtBoundsMaxY.Text = "0";
			// 
			// lblBoundsMaxY
			// 
			this.lblBoundsMaxY.Location = new System.Drawing.Point(255, 35);
			this.lblBoundsMaxY.Name = "lblBoundsMaxY";
			this.lblBoundsMaxY.Size = new System.Drawing.Size(16, 20);
			this.lblBoundsMaxY.TabIndex = 122;
			this.lblBoundsMaxY.Text = "Y:";
			this.lblBoundsMaxY.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblBoundsMaxUnits
			// 
			this.lblBoundsMaxUnits.Location = new System.Drawing.Point(370, 35);
			this.lblBoundsMaxUnits.Name = "lblBoundsMaxUnits";
			this.lblBoundsMaxUnits.Size = new System.Drawing.Size(20, 20);
			this.lblBoundsMaxUnits.TabIndex = 125;
			this.lblBoundsMaxUnits.Text = "mi";
			this.lblBoundsMaxUnits.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			// 
			// txtBoundsMaxX
			// 
			this.txtBoundsMaxX.Location = new System.Drawing.Point(135, 35);
			this.txtBoundsMaxX.Name = "txtBoundsMaxX";
			this.txtBoundsMaxX.TabIndex = 114;
			this.txtBoundsMaxX.Text = "0";
			// 
			// lblNEBoundsX
			// 
			this.lblNEBoundsX.Location = new System.Drawing.Point(115, 35);
			this.lblNEBoundsX.Name = "lblNEBoundsX";
			this.lblNEBoundsX.Size = new System.Drawing.Size(16, 20);
			this.lblNEBoundsX.TabIndex = 110;
			this.lblNEBoundsX.Text = "X:";
			this.lblNEBoundsX.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblBoundsMax
			// 
			this.lblBoundsMax.Location = new System.Drawing.Point(10, 35);
			this.lblBoundsMax.Name = "lblBoundsMax";
			this.lblBoundsMax.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.lblBoundsMax.Size = new System.Drawing.Size(106, 20);
			this.lblBoundsMax.TabIndex = 112;
			this.lblBoundsMax.Text = "NE Bounds:  max";
			this.lblBoundsMax.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtBoundsMinY
			// 
			this.txtBoundsMinY.Location = new System.Drawing.Point(270, 10);
			this.txtBoundsMinY.Name = "txtBoundsMinY";
			this.txtBoundsMinY.TabIndex = 104;
			this.txtBoundsMinY.Text = "0";
			// 
			// lblBoundsMinY
			// 
			this.lblBoundsMinY.Location = new System.Drawing.Point(255, 10);
			this.lblBoundsMinY.Name = "lblBoundsMinY";
			this.lblBoundsMinY.Size = new System.Drawing.Size(16, 20);
			this.lblBoundsMinY.TabIndex = 103;
			this.lblBoundsMinY.Text = "Y:";
			this.lblBoundsMinY.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblBoundsMinUnit
			// 
			this.lblBoundsMinUnit.Location = new System.Drawing.Point(370, 10);
			this.lblBoundsMinUnit.Name = "lblBoundsMinUnit";
			this.lblBoundsMinUnit.Size = new System.Drawing.Size(20, 20);
			this.lblBoundsMinUnit.TabIndex = 105;
			this.lblBoundsMinUnit.Text = "mi";
			this.lblBoundsMinUnit.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			// 
			// txtBoundsMinX
			// 
			this.txtBoundsMinX.Location = new System.Drawing.Point(135, 10);
			this.txtBoundsMinX.Name = "txtBoundsMinX";
			this.txtBoundsMinX.TabIndex = 102;
			this.txtBoundsMinX.Text = "0";
			// 
			// lblBoundsMinX
			// 
			this.lblBoundsMinX.Location = new System.Drawing.Point(115, 10);
			this.lblBoundsMinX.Name = "lblBoundsMinX";
			this.lblBoundsMinX.Size = new System.Drawing.Size(16, 20);
			this.lblBoundsMinX.TabIndex = 100;
			this.lblBoundsMinX.Text = "X:";
			this.lblBoundsMinX.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblBoundsMin
			// 
			this.lblBoundsMin.Location = new System.Drawing.Point(10, 10);
			this.lblBoundsMin.Name = "lblBoundsMin";
			this.lblBoundsMin.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.lblBoundsMin.Size = new System.Drawing.Size(106, 20);
			this.lblBoundsMin.TabIndex = 101;
			this.lblBoundsMin.Text = "SW Bounds:  min";
			this.lblBoundsMin.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtCenterY
			// 
			this.txtCenterY.Location = new System.Drawing.Point(270, 95);
			this.txtCenterY.Name = "txtCenterY";
			this.txtCenterY.TabIndex = 99;
			this.txtCenterY.Text = "0";
			// 
			// lblCenterY
			// 
			this.lblCenterY.Location = new System.Drawing.Point(255, 95);
			this.lblCenterY.Name = "lblCenterY";
			this.lblCenterY.Size = new System.Drawing.Size(16, 20);
			this.lblCenterY.TabIndex = 98;
			this.lblCenterY.Text = "Y:";
			this.lblCenterY.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblCenterUnits
			// 
			this.lblCenterUnits.Location = new System.Drawing.Point(370, 95);
			this.lblCenterUnits.Name = "lblCenterUnits";
			this.lblCenterUnits.Size = new System.Drawing.Size(20, 20);
			this.lblCenterUnits.TabIndex = 97;
			this.lblCenterUnits.Text = "mi";
			this.lblCenterUnits.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			// 
			// txtCenterX
			// 
			this.txtCenterX.Location = new System.Drawing.Point(135, 95);
			this.txtCenterX.Name = "txtCenterX";
			this.txtCenterX.TabIndex = 96;
			this.txtCenterX.Text = "0";
			// 
			// lblCenterX
			// 
			this.lblCenterX.Location = new System.Drawing.Point(115, 95);
			this.lblCenterX.Name = "lblCenterX";
			this.lblCenterX.Size = new System.Drawing.Size(16, 20);
			this.lblCenterX.TabIndex = 95;
			this.lblCenterX.Text = "X:";
			this.lblCenterX.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblCenter
			// 
			this.lblCenter.Location = new System.Drawing.Point(10, 95);
			this.lblCenter.Name = "lblCenter";
			this.lblCenter.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.lblCenter.Size = new System.Drawing.Size(106, 20);
			this.lblCenter.TabIndex = 94;
			this.lblCenter.Text = "Center";
			this.lblCenter.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// ObjectInfoDlg
			// 
			this.AcceptButton = this.buttonAccept;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(409, 485);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.lblPerimeterUnit,
																		  this.lblTotalLengthUnit,
																		  this.lblTotalAreaUnit,
																		  this.lblCornerRadiusUnit,
																		  this.txtLineSegments,
																		  this.lblLineSegments,
																		  this.txtCornerRadius,
																		  this.lblCornerRadius,
																		  this.txtPolygons,
																		  this.lblPolygons,
																		  this.txtPerimeter,
																		  this.lblPerimeter,
																		  this.txtAngleEnd,
																		  this.lblAngleEnd,
																		  this.lblAngleUnits,
																		  this.lblAngleStart,
																		  this.txtRadiusY,
																		  this.lblRadiusY,
																		  this.lblRadiusUnits,
																		  this.txtTotalArea,
																		  this.lblRadiusX,
																		  this.lblRadius,
																		  this.txtPoints,
																		  this.lblPoints,
																		  this.txtSections,
																		  this.lblSections,
																		  this.txtTotalLength,
																		  this.lblTotalLength,
																		  this.txtRadiusX,
																		  this.lblTotalArea,
																		  this.txtAngleStart,
																		  this.txtHeight,
																		  this.lblWidthHeightY,
																		  this.lblWidthHeightUnits,
																		  this.txtWidth,
																		  this.lblWidthHeightX,
																		  this.lblWidthHeight,
																		  this.txtBoundsMaxY,
																		  this.lblBoundsMaxY,
																		  this.lblBoundsMaxUnits,
																		  this.txtBoundsMaxX,
																		  this.lblNEBoundsX,
																		  this.lblBoundsMax,
																		  this.txtBoundsMinY,
																		  this.lblBoundsMinY,
																		  this.lblBoundsMinUnit,
																		  this.txtBoundsMinX,
																		  this.lblBoundsMinX,
																		  this.lblBoundsMin,
																		  this.txtCenterY,
																		  this.lblCenterY,
																		  this.lblCenterUnits,
																		  this.txtCenterX,
																		  this.lblCenterX,
																		  this.lblCenter,
																		  this.buttonHelp,
																		  this.buttonCancel,
																		  this.buttonAccept});
			this.Name = "ObjectInfoDlg";
			this.Text = "ObjectInfoDlg";
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Setting DialogResult closes a modal dialog, and ShowDialog returns OK.
		/// </summary>
		private void buttonAccept_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// buttonCancel also carries DialogResult.Cancel and is the form's CancelButton, so
		/// pressing Escape closes the dialog with the same result.
		/// </summary>
		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
		}
	}
}
