/*
 * Represents one scale bar frame on a layout page. It holds the WPF content, a
 * LayoutScaleBarControl, along with the wrapper control that places it, its size and position as
 * dimensioned values, and the map window the bar measures. The UpdateScaleBar overloads and
 * UpdateScaleBarStyle store the layout page scale and refresh the control from ScaleBarModel's
 * view model. UpdateScaleBarFrame then turns the control's size into centimetres, resizes the
 * wrapper and gives it a static snapshot. Printing re-renders at the print scale and restores the
 * screen scale afterwards, and GetScaleBarFrameControlInfo gathers the state, with the map frame's
 * position, for saving.
 */
using System;
using System.Windows;
using TeltaTro.MelsaNex.Samples.LayoutScaleBarAddIn.Models;
using TeltaTro.Types;
using System.Xml.Serialization;
using TeltaTro.MelsaNex.Samples.LayoutScaleBarAddIn.Scalebars;

namespace TeltaTro.MelsaNex.Samples.LayoutScaleBarAddIn.Views.Scalebars
{
    [Serializable]
    public class ScaleBarFrameControl : CrossAppDomainCustomFrame, IAddInCustomFrame, IDisposable
    {
        /// <summary>
        /// The highest possible z-order; ZOrder starts from this value and ZIndex reports it.
        /// </summary>
        private const int _zIndex = int.MaxValue;
        private const string _name = "Scalebar";

        private DimensionedValue _frameHeight = new DimensionedValue();
        private DimensionedValue _frameWidth = new DimensionedValue();
        private DimensionedValue _xCoord = new DimensionedValue();
        private DimensionedValue _yCoord = new DimensionedValue();

        /// <summary>
        /// Supplies the view model that every refresh reads, so it must be set before any update
        /// method runs.
        /// </summary>
        public ScaleBarModel ScaleBarModel { get; set; }
        /// <summary>
        /// The host that is resized and given the inactive content; it must be set before
        /// UpdateScaleBarFrame resizes it, and Dispose disposes it.
        /// </summary>
        public IActivatableFrameControl WrapperControl;

        private double _scale;

        public int AssociatedMapWindowFrameIndex { get; set; }
        public int AssociatedMapWindowPageIndex { get; set; }
        public double AssociatedMapWindowXCoord { get; set; }
        public double AssociatedMapWindowYCoord { get; set; }
        public double AssociatedMapWindowHeight { get; set; }
        public double AssociatedMapWindowWidth { get; set; }
        public bool WriteToDisk { get; set; }
        public string MbPenString { get; set; }
        public string MbBrushString { get; set; }
        public virtual bool Active { get; set; }

        private int _associatedMapWinId;
        private string _associatedMapWinName;
        private IWindowInfo _associatedLayoutWindowInfo;

        /// <summary>
        /// Setting the id also copies it into the model's MapFrameInfo when a model is present; a
        /// model assigned later does not get an id set earlier. The map window name below behaves
        /// the same way.
        /// </summary>
        public int AssociatedMapWinId
        {
            get
            {
                return _associatedMapWinId;
            }
            set
            {
                _associatedMapWinId = value;
                if (ScaleBarModel != null)
                {
                    ScaleBarModel.MapFrameInfo.MapWindowID = _associatedMapWinId;
                }
            }
        }
        public string AssociatedMapWinName
        {
            get
            {
                return _associatedMapWinName;
            }
            set
            {
                _associatedMapWinName = value;
                if (ScaleBarModel != null)
                {
                    ScaleBarModel.MapFrameInfo.MapWindowName = _associatedMapWinName;
                }
            }
        }
        public IWindowInfo AssociatedLayoutWindowInfo
        {
            get
            {
                return _associatedLayoutWindowInfo;
            }
            set
            {
                _associatedLayoutWindowInfo = value;
            }
        }

        public int LayoutPageNum { get; set; }
        /// <summary>
        /// Path of the .mbx file in the add-in assembly's directory.
        /// </summary>
        public string AddinMBXFileName { get { return Helper.AssemblyDirectory + "\\LayoutScaleBarAddIn.mbx"; } }
        public int ZOrder = _zIndex;

        /// <summary>
        /// The frame cannot be activated, resized or have its content removed through the host, and
        /// it keeps no fixed aspect ratio.
        /// </summary>
        public bool CanActivate
        {
            get
            {
                return false;
            }
        }

        public bool CanResize
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Gets or sets the height of the bounding box
        /// </summary>
        public DimensionedValue FrameHeight
        {
            get
            {
                return _frameHeight;
            }
            set
            {
                _frameHeight = value;
            }
        }


        /// <summary>
        /// Gets or sets the width of the bounding box
        /// </summary>
        public DimensionedValue FrameWidth
        {
            get
            {
                return _frameWidth;
            }
            set
            {
                _frameWidth = value;
            }
        }

        /// <summary>
        /// WPF units per centimetre in effect: UpdateScaleBarFrame divides the control's size by
        /// this value to get centimetres.
        /// </summary>
        public double LayoutPageScale
        {
            get
            {
                return _scale;
            }
            set
            {
                _scale = value;
            }
        }

        public string FrameName { get; set; }
        public string Name = _name;
        public virtual bool PreserveAspect
        {
            get
            {
                return false;
            }
        }
        
        public void Serialize(string fileName)
        {
            ScaleBarFrameControlSerializer.Serialize(this, fileName);
        }

        /// <summary>
        /// Gets or sets the x-coordinate of the control.
        /// </summary>
        /// <value>The x coordinate.</value>
        public DimensionedValue XCoord
        {
            get { return _xCoord; }
            set { _xCoord = value; }
        }

        /// <summary>
        /// Gets or sets the y coordinate of the control.
        /// </summary>
        /// <value>The y coordinate.</value>
        public DimensionedValue YCoord
        {
            get { return _yCoord; }
            set { _yCoord = value; }
        }

        public virtual void Dispose()
        {
            WrapperControl?.Dispose();
        }

        /// <summary>
        /// Left out of XML serialization; it is the live WPF element that the update methods
        /// refresh and take snapshots of.
        /// </summary>
        [XmlIgnore]
        public FrameworkElement ControlContent { get; set; }

        /// <summary>
        /// Rebuilds the bar for a changed type or style through the control's UpdateScaleBar, then
        /// resizes the frame; unlike UpdateScaleBar, it does not refresh the labels or ScaleFactor.
        /// </summary>
        public void UpdateScaleBarStyle(double layoutPageScale)
        {
            LayoutPageScale = layoutPageScale;
            if (ControlContent is LayoutScaleBarControl scaleBarControl)
            {
                scaleBarControl.UpdateScaleBar(ScaleBarModel.ScaleBarViewModel);
                UpdateScaleBarFrame(scaleBarControl, layoutPageScale);
            }
        }

        /// <summary>
        /// Ignores scale changes from other layout windows by comparing window ids;
        /// AssociatedLayoutWindowInfo must already be set.
        /// </summary>
        public void UpdateScaleBar(double layoutPageScale, IWindowInfo layoutWindowInfo)
        {
            if (AssociatedLayoutWindowInfo.WindowId == layoutWindowInfo.WindowId)
                UpdateScaleBar(layoutPageScale);
        }

        /// <summary>
        /// Updates the scalebar model and control, and scalebar frame control.
        /// </summary>
        /// <param name="layoutPageScale">The layout page scale</param>
        public void UpdateScaleBar(double layoutPageScale)
        {
            LayoutPageScale = layoutPageScale; ;
            if (ControlContent is LayoutScaleBarControl scaleBarControl)
            {
                scaleBarControl.Update(ScaleBarModel.ScaleBarViewModel, layoutPageScale);
                UpdateScaleBarFrame(scaleBarControl, layoutPageScale);
            }
        }


        /// <summary>
        /// Updates the scalebar model and control, and scalebar frame control.
        /// </summary>
        /// <param name="mapFrameInfo">The latest associated map frame info.</param>
        /// <param name="layoutPageScale">The layout page scale</param>
        public void UpdateScaleBar(LayoutMapFrameInfo mapFrameInfo, double layoutPageScale)
        {
            LayoutPageScale = layoutPageScale;
            // The model's map frame info is replaced by the result of converting the new info into
            // the bar's existing units, before the control reads the view model.
            ScaleBarModel.MapFrameInfo = ScaleBarModel.ConvertMapFrameInfoToExistingScaleBarUnits(mapFrameInfo);
            if (ControlContent is LayoutScaleBarControl scaleBarControl)
            {
                scaleBarControl.Update(ScaleBarModel.ScaleBarViewModel, layoutPageScale);
                UpdateScaleBarFrame(scaleBarControl, layoutPageScale);
            }
        }

        public void UpdateScaleBarFrame(LayoutScaleBarControl scaleBarControl, double layoutPageScale)
        {
            // The control's size is divided by the page scale to give centimetres; for example, a
            // control 300 units wide at a scale of 100 gives a frame 3 cm wide.
            var width = scaleBarControl.ActualWidth / layoutPageScale;
            var height = scaleBarControl.ActualHeight / layoutPageScale;

            DimensionedValue widthDimVal = new DimensionedValue()
            {
                Value = width,
                Units = PaperUnits.Centimeters

            };

            DimensionedValue heightDimVal = new DimensionedValue()
            {
                Value = height,
                Units = PaperUnits.Centimeters
            };

            FrameWidth = widthDimVal;
            FrameHeight = heightDimVal;

            // The wrapper is resized only when both sizes are positive, so a control of size zero
            // that has not been laid out leaves it unchanged. The snapshot is passed on only when
            // the wrapper is an ICustomFrameControl, and WriteToDisk is forwarded with it.
            if (FrameHeight.Value > 0 && FrameWidth.Value > 0)
                WrapperControl.Resize(FrameWidth.Value, FrameHeight.Value, PaperUnits.Centimeters);

            (WrapperControl as ICustomFrameControl)?.SetInactiveContent(new InactiveLayoutContent(ControlContent), WriteToDisk);
        }


        /// <summary>
        /// Returns the content rendered at the given print scale.
        /// </summary>
        /// <returns></returns>
        InactiveLayoutContent IAddInCustomFrame.PrintContent(double printScale)
        {
            // Renders at the print scale, takes a snapshot of that content, then renders again at
            // the saved scale. The snapshot must be taken between the two calls, and each call
            // also resizes the wrapper and resets its inactive content.
            var saveScale = LayoutPageScale;
            UpdateScaleBar(printScale);
            var scaleBarControl = new InactiveLayoutContent(ControlContent);
            UpdateScaleBar(saveScale);
            return scaleBarControl;
        }

        public bool CanRemoveContent
        {
            get
            {
                return false;
            }
        }

        public ScaleBarFrameControlInfo GetScaleBarFrameControlInfo()
        {
            int currentLayoutPageNum = 0;
            // Looks up the map window's current frame index and page number on the layout and
            // stores them before they are copied into the info.
            int mbwinFrameIndex = TeltaTroProAddInUtilities.GetMapWindowFrameAndPageIndex(AssociatedLayoutWindowInfo, AssociatedMapWinId, out currentLayoutPageNum);
            AssociatedMapWindowFrameIndex = mbwinFrameIndex;
            AssociatedMapWindowPageIndex = currentLayoutPageNum;

            //Get the ScaleBarModel settings
            var scaleBarModelInfo = ScaleBarModel.GetScaleBarModelInfo();

            //Get info for locating the scale bar.
            var scaleBarFrameControlInfo = new ScaleBarFrameControlInfo()
            {
                AssociatedMapWinID = AssociatedMapWinId,
                AssociatedMapWinName = AssociatedMapWinName,
                AssociatedMapWinIndex = AssociatedMapWindowFrameIndex,
                AssociatedMapWinPageIndex = AssociatedMapWindowPageIndex,
                FrameHeight = FrameHeight,
                FrameWidth = FrameWidth,
                XCoord = XCoord,
                YCoord = YCoord,
                FrameName = FrameName,
                LayoutPageScale = LayoutPageScale,
                ScaleBarModelInfo = scaleBarModelInfo,
            };



            // The map frame's position and size are filled in only when its frame index does not
            // exceed the number of items on the page; otherwise those fields keep their defaults.
            int numberOfItemsOnLayoutPage = TeltaTroProAddInUtilities.GetNumItemsOnPage(AssociatedLayoutWindowInfo.WindowId);

            if (AssociatedMapWindowFrameIndex <= numberOfItemsOnLayoutPage)
            {
                var currentUnits = TeltaTroProAddInUtilities.GetCurrentPaperUnits();
                var x = TeltaTroProAddInUtilities.GetLayoutFrameXPosition(AssociatedLayoutWindowInfo.WindowId, AssociatedMapWindowPageIndex, AssociatedMapWindowFrameIndex);
                // Positions and sizes are read in inches and converted into the current paper
                // units.
                scaleBarFrameControlInfo.AssociatedMapWindowXCoord = TeltaTroProAddInUtilities.ConvertUnits(x, "in", currentUnits);

                var y = TeltaTroProAddInUtilities.GetLayoutFrameYPosition(AssociatedLayoutWindowInfo.WindowId, AssociatedMapWindowPageIndex, AssociatedMapWindowFrameIndex);
                scaleBarFrameControlInfo.AssociatedMapWindowYCoord = TeltaTroProAddInUtilities.ConvertUnits(y, "in", currentUnits);

                var winWidth = TeltaTroProAddInUtilities.GetLayoutFrameWindowWidth(AssociatedLayoutWindowInfo.WindowId, AssociatedMapWindowPageIndex, AssociatedMapWindowFrameIndex);
                scaleBarFrameControlInfo.AssociatedMapWindowWidth = TeltaTroProAddInUtilities.ConvertUnits(winWidth, "in", currentUnits);

                var winHeight = TeltaTroProAddInUtilities.GetLayoutFrameWindowHeight(AssociatedLayoutWindowInfo.WindowId, AssociatedMapWindowPageIndex, AssociatedMapWindowFrameIndex);
                scaleBarFrameControlInfo.AssoicatedMapWindowHeight = TeltaTroProAddInUtilities.ConvertUnits(winHeight, "in", currentUnits);
            }
            return scaleBarFrameControlInfo;
        }

        /// <summary>
        /// The brush and pen clauses return strings set from outside; nothing in this class builds
        /// them.
        /// </summary>
        public string BrushClause
        {
            get
            {
                return MbBrushString;
            }
        }

        public string PenBorderClause
        {
            get
            {
                return MbPenString;
            }
        }

        public int ZIndex
        {
            get
            {
                return ZOrder;
            }
        }

        /// <summary>
        /// The host's Name reads the public Name field, which starts out as Scalebar.
        /// </summary>
        string IAddInCustomFrame.Name
        {
            get
            {
                return Name;
            }
        }
    }
}
