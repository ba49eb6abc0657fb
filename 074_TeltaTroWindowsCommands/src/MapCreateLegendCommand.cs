/*
 * Builds a legend window for the active map and docks it at the right edge. It adds one
 * cartographic frame per feature layer, headed by the name of the second column of that layer's
 * table. Each frame gets a red or blue 3-pixel border, and the frames are then laid out in a grid
 * of three per row and three per column. Nothing happens when no map view is active. The private
 * constructor leaves the static Instance as the only object of this command.
 */
namespace TeltaTro.Windows.Commands
{
	#region Namespace Imports
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using TeltaTro.Data;
	using TeltaTro.Engine;
	using TeltaTro.Mapping;
	using TeltaTro.Mapping.Legends;
	using TeltaTro.Windows;
	using TeltaTro.Windows.Application;
	using TeltaTro.Windows.Dialogs;
	using TeltaTro.Windows.Controls;
	using TeltaTro.Windows.Forms;
	using TeltaTro.Styles;
	using TeltaTro.Windows.Framework;
	#endregion
			
	/// <summary>
	/// Creates a legend for the feature layers of the active map and docks it on the right.
	/// </summary>
	public sealed class MapCreateLegendCommand  : MapCommandBase
	{
		public static readonly MapCreateLegendCommand Instance = new MapCreateLegendCommand();

        private MapCreateLegendCommand() : base(false)
        {
        }

        public override void Execute()
        {
            // ActiveMapView is read once into a local, so the null check and every later use refer
            // to the same view.
            TeltaTro.Windows.Application.IMapDocumentView mixvActiveMapView = ActiveMapView;
            if (mixvActiveMapView != null)
            {
                TeltaTro.Mapping.Map mapCurrent = mixvActiveMapView.MapControl.Map;

                // Initialize the Legend
                LegendForm legendDock = new LegendForm(mapCurrent);
                // One 3-pixel width object is shared by both border styles; the two styles differ
                // only in color.
                TeltaTro.Styles.LineWidth lineWidth = new TeltaTro.Styles.LineWidth(3.0,TeltaTro.Styles.LineWidthUnit.Pixel);
                TeltaTro.Styles.SimpleLineStyle redBorderStyle = new TeltaTro.Styles.SimpleLineStyle(lineWidth);
                redBorderStyle.Color = System.Drawing.Color.Red;
                TeltaTro.Styles.SimpleLineStyle blueBorderStyle = new TeltaTro.Styles.SimpleLineStyle(lineWidth);
                blueBorderStyle.Color = System.Drawing.Color.Blue;
                
                // The resource string is used as a format pattern with the map name as its {0}
                // argument, so the window title names the map.
                legendDock.Text = String.Format(CommandUtilities.Resources.GetString("Legend.DefaultTitle"), mapCurrent.Name);

                // add layers
                TeltaTro.Mapping.Legends.Legend legend = legendDock.LegendControl.Legend;
                // Loops by index rather than by type because i also picks the border color.
                // Non-feature layers are skipped but still advance i, so layers [feature, raster,
                // feature] give red, nothing, red.
                for (int i = 0; i < mapCurrent.Layers.Count; i++)
                {
                    TeltaTro.Mapping.FeatureLayer fl = mapCurrent.Layers[i] as TeltaTro.Mapping.FeatureLayer;

                    if (fl != null)
                    {
                        LegendFrame legendFrame = null;

                        // define a cartographic frame for this layer
                        Table table = fl.Table;
                        // A reader is opened on the layer's table only to read a column name; it
                        // is closed and disposed at the end of this branch.
                        MIDataReader reader = table.ExecuteReader();
                        // Index 1 is the reader's second column, so each feature layer's table
                        // needs at least two columns; that one name serves as both frame headers.
                        string displayColumn = reader.GetName(1);
                        legendFrame = LegendFrameFactory.CreateCartographicLegendFrame(
                            fl,  // the layer to be added
                            displayColumn, // the first header to use (a column name)
                            displayColumn, // the second header to use (a column name)
                            RowTextSourceType.Expression);

                        // add the frame to the legend
                        legend.Frames.Append(legendFrame);

                        // alternate the border colors between even and odd layers
                        if (i % 2 == 0)
                        {
                            legendFrame.BorderLineStyle = redBorderStyle;
                        }
                        else
                        {
                            legendFrame.BorderLineStyle = blueBorderStyle;
                        }

                        // The border is switched on after its line style is chosen, so each frame
                        // shows its red or blue outline.
                        legendFrame.Border = LegendFrameBorder.On;

                        reader.Close();
                        reader.Dispose();
                        reader = null;
                    }
                }

                // move them to a grid format
                LegendFormat f = new LegendFormat();
                // Frames flow horizontally, three per row and three per column, with padding of 3
                // in each direction; five feature layers give one row of three and one row of two.
                f.FrameAlignment = LegendFrameAlignment.Horizontal;
                f.FramesPerRow = 3;
                f.FramesPerColumn = 3;
                f.HorizontalFramePadding = 3;
                f.VerticalFramePadding = 3;
                legend.Format = f;

                // The form is registered with the window manager before its dock properties are
                // set; the dock caption copies the legend title.
                WindowManager.RegisterFloatingForm(legendDock);
                legendDock.DockProperties.Text = legendDock.Text;
                legendDock.DockProperties.Dock(DockingStyle.Right, 300, null);
            }
        }
    }
}
