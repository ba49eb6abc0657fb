using System.Linq;
using TeltaTro.MelsaNex.Samples.LayoutScaleBarAddIn.Views;
using TeltaTro.MelsaNex.Samples.LayoutScaleBarAddIn.Views.Scalebars;
using TeltaTro.Types;

namespace TeltaTro.MelsaNex.Samples.LayoutScaleBarAddIn
{
    /// <summary>
    /// The add-in: adds scale-bar frames to the front layout (AddScaleBar), and rebuilds a frame
    /// from its file when the host reopens a layout that has one (Reconstruct).
    /// </summary>
    public class LayoutScaleBarAddIn : ICustomFrameAddIn
    {
        public ITeltaTroPro TeltaTroApplication { get; private set; }

        public void Initialize(ITeltaTroPro teltaTroApplication, string mbxname)
        {
            TeltaTroApplication = teltaTroApplication;
            TeltaTroProAddInUtilities.Initialize(teltaTroApplication, teltaTroApplication.GetMapBasicApplication(mbxname));
        }

        public void Unload()
        {
            TeltaTroApplication = null;
        }

        /// <summary>
        /// Asks for the scale bar of a map on the front layout and adds it to the layout; does
        /// nothing without a layout holding a map, or when the dialog is cancelled.
        /// </summary>
        public void AddScaleBar()
        {
            var layoutWindow = TeltaTroProAddInUtilities.GetFrontLayoutDesignerWindowInfo();
            if (!TeltaTroProAddInUtilities.DoesMapExistOnLayout(layoutWindow))
            {
                return;
            }
            var maps = TeltaTroProAddInUtilities.GetMapFrameInfoCollection(layoutWindow.WindowId);
            var model = new ScaleBarModel { PaperWidthUnits = TeltaTroProAddInUtilities.SystemPaperUnits, MapFrameInfo = maps.First() };
            var dialog = new ScaleBarPropertiesDialog(maps, model, 0, false);
            if (dialog.ShowDialog() == true)
            {
                AddFrame(layoutWindow, dialog.DialogScaleBarModel, new DimensionedValue(), new DimensionedValue(), null, null, null, 1.0);
            }
        }

        /// <summary>
        /// Rebuilds the scale-bar frame saved in the file, at its place on the front layout.
        /// </summary>
        public void Reconstruct(string fileName, double xPosition, double yPosition, double width, double height, string penMapBasicCommand, string brushMapBasicCommand, int zIndex, string name)
        {
            var info = ScaleBarFrameControlSerializer.Deserialize(fileName);
            if (info == null)
            {
                return;
            }
            var model = new ScaleBarModel(info.ScaleBarModelInfo);
            var x = new DimensionedValue { Value = xPosition, Units = PaperUnits.Centimeters };
            var y = new DimensionedValue { Value = yPosition, Units = PaperUnits.Centimeters };
            var frame = AddFrame(TeltaTroProAddInUtilities.GetFrontLayoutDesignerWindowInfo(), model, x, y, name, penMapBasicCommand, brushMapBasicCommand, info.LayoutPageScale);
            frame.ZOrder = zIndex;
        }

        private ScaleBarFrameControl AddFrame(IWindowInfo layoutWindow, ScaleBarModel model, DimensionedValue x, DimensionedValue y, string name,
            string pen, string brush, double layoutPageScale)
        {
            var frame = new ScaleBarFrameControl
            {
                ScaleBarModel = model,
                AssociatedLayoutWindowInfo = layoutWindow,
                AssociatedMapWinId = model.MapFrameInfo.MapWindowID,
                AssociatedMapWinName = model.MapFrameInfo.MapWindowName,
                XCoord = x,
                YCoord = y,
                FrameName = name,
                MbPenString = pen,
                MbBrushString = brush,
                LayoutPageScale = layoutPageScale,
                ControlContent = new LayoutScaleBarControl(model.ScaleBarViewModel, layoutPageScale)
            };
            var designer = layoutWindow.GetDocumentControl() as ILayoutDesigner;
            frame.WrapperControl = designer?.AddActivatableFrameControl(frame, FrameType.CustomFrame);
            if (frame.WrapperControl != null)
            {
                frame.UpdateScaleBarFrame((LayoutScaleBarControl)frame.ControlContent, layoutPageScale);
            }
            return frame;
        }
    }
}
