/*
 * Adds an ARCSFORGIS tab to the host's ribbon and routes its buttons and map tools to a shared
 * MIARCSBase object. Initialize must run first: it stores the host, resolves the named script
 * application, hands it to baseObj before baseObj.Initialize, and builds the ribbon last. Each map
 * tool handler asks the script application for the drawn coordinates as a delimited string, parses
 * them into doubles or points, and passes them with a ToolType value to
 * baseObj.OpenChartsListDialog. Unload removes the tab kept in _myTab.
 */
namespace ArcsForGISTeltaTrox64
{
    using TeltaTro.Types;
    using ArcsForGISTeltaTrox64;
    using System;
    using System.IO.MemoryMappedFiles;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Xml.Serialization;
    using System.Web.Services;
    using System.Security.Cryptography.X509Certificates;
    using System.Security.Policy;
    using miadm;
    using System.Windows;
    using Point = System.Windows.Point;
    using System.Windows.Input;



    public class ArcsForGISTeltaTroAddIn : ITeltaTroProArcsForGISTeltaTroAddIn
    {
        #region Properties --------------

        /// <summary>
        /// Shared chart dialog object that every ribbon handler calls into, so it must be set by
        /// Initialize before any command fires.
        /// </summary>
        MIARCSBase baseObj;
        protected ITeltaTroPro TeltaTroApplication;
        /// <summary>
        /// Script application resolved from mbxname; the coordinate handlers query it through
        /// baseObj.MapBasic, and OnEndApplication ends it.
        /// </summary>
        public IMapBasicApplication ThisApplication { get; set; }
        /// <summary>
        /// Kept so that Unload can remove the same tab instance that AddNewRibbonTab created.
        /// </summary>
        public IRibbonTab _myTab;

        public void Initialize(ITeltaTroPro teltaTroApplication, String mbxname)
        {
            // Registers a parser for the "pack" scheme so that pack URIs can be built in this
            // AppDomain before any of the WPF-based ribbon resources use them, unless the host or an
            // earlier Initialize has registered it already.
            if (!System.UriParser.IsKnownScheme("pack"))
                System.UriParser.Register(new GenericUriParser(GenericUriParserOptions.GenericAuthority), "pack", -1);

            TeltaTroApplication = teltaTroApplication;
            ThisApplication = TeltaTroApplication.GetMapBasicApplication(mbxname);
            // Prints the current AppDomain id and the application name through the host, which
            // shows which domain this instance runs in.
            TeltaTroApplication.RunMapBasicCommand(string.Format("print \"app domain id {0}, mbxname {1}\"", AppDomain.CurrentDomain.Id, ThisApplication.Name), false);
            baseObj = new MIARCSBase();
            // Assigned before baseObj.Initialize runs, so the script application is already on
            // baseObj when it initialises.
            baseObj.MapBasic = ThisApplication;
            baseObj.Initialize(teltaTroApplication, mbxname, this);
            // The ribbon is built last, so no command is bound before baseObj is ready.
            AddNewRibbonTab();
        }


        /// <summary>
        /// Adds one group and then adds and configures each control in turn; if the host returns
        /// null, or a control that fails the as-cast, the method returns there, so that control and
        /// all later ones are missing while earlier ones stay.
        /// </summary>
        private void AddNewRibbonTab()
        {
            //Creating Ribbon Tab and Ribbon Contents 

            _myTab = TeltaTroApplication.Ribbon.Tabs.Add("ARCSFORGIS", "ARCSFORGIS");

            if (_myTab != null)
            {

                // If the group cannot be created, the tab stays empty.
                var group = _myTab.Groups.Add("PML", "TalbeVio Marine Ltd");

                if (!(group == null))
                {

                    // The as-cast yields null if the added control is not a button, which stops
                    // the build.
                    var openChart = group.Controls.Add("OpenChart", "Open Chart", ControlType.Button) as IRibbonButtonControl;
                    if (openChart == null)
                    {
                        return;
                    }

                    openChart.ToolTip = new TeltaTroRibbonToolTip() { ToolTipDescription = "Description", ToolTipText = "Open an Arcs Chart", ToolTipDisabledText = "Tool to Open an Arcs Chart" };
                    openChart.IsLarge = true;
                    // Icons are loaded from the application base directory; PathToUri gives null
                    // instead of throwing if the path cannot form a Uri.
                    openChart.LargeIcon = PathToUri(AppDomain.CurrentDomain.BaseDirectory +"\\arcs_open.bmp");
                    // Built without a predicate, so CanExecute always returns true for this
                    // button.
                    openChart.Command = CommandAdapters.ViewToContractAdapter(new DelegateCommand(this.OpenArcsChart));

                    // Tool buttons' handlers ignore the command parameter and read the tool's
                    // result back through a script function.
                    var PointSelector = group.Controls.Add("PointSelector", "Point Selector", ControlType.ToolButton) as IRibbonToolButtonControl;
                    if (PointSelector == null)
                    {
                        return;
                    }

                    PointSelector.ToolTip = new TeltaTroRibbonToolTip() { ToolTipDescription = "Description", ToolTipText = "Select a point on Map", ToolTipDisabledText = "Tool to Select a point on Map" };
                    PointSelector.Cursor = "3";
                    PointSelector.IsLarge = true;
                    PointSelector.LargeIcon = PathToUri(AppDomain.CurrentDomain.BaseDirectory + "\\point_selector_gm.bmp");
                    PointSelector.Command = CommandAdapters.ViewToContractAdapter(new DelegateCommand(this.CaptureMouseCoordinate));

                    var WithinRectSelector = group.Controls.Add("RectSelector", "Within Rect", ControlType.ToolButton) as IRibbonToolButtonControl;
                    if (WithinRectSelector == null)
                    {
                        return;
                    }

                    WithinRectSelector.ToolTip = new TeltaTroRibbonToolTip() { ToolTipDescription = "Description", ToolTipText = "Draw a Rectangle on Map", ToolTipDisabledText = "Draw a Rectangle on Map" };
                    // Both rectangle tools use the same draw mode; only the ToolType each handler
                    // passes tells "within" from "part".
                    WithinRectSelector.DrawMode = 32;
                    WithinRectSelector.Cursor = "3";
                    WithinRectSelector.IsLarge = true;
                    WithinRectSelector.LargeIcon = PathToUri(AppDomain.CurrentDomain.BaseDirectory + "\\within_rect.bmp");
                    WithinRectSelector.Command = CommandAdapters.ViewToContractAdapter(new DelegateCommand(this.CaptureRectCoordinateWithinRect));

                    var PartRectSelector = group.Controls.Add("RectSelector", "Part Rect", ControlType.ToolButton) as IRibbonToolButtonControl;
                    if (PartRectSelector == null)
                    {
                        return;
                    }

                    PartRectSelector.ToolTip = new TeltaTroRibbonToolTip() { ToolTipDescription = "Description", ToolTipText = "Draw a Rectangle on Map", ToolTipDisabledText = "Draw a Rectangle on Map" };
                    PartRectSelector.DrawMode = 32;
                    PartRectSelector.Cursor = "3";
                    PartRectSelector.IsLarge = true;
                    PartRectSelector.LargeIcon = PathToUri(AppDomain.CurrentDomain.BaseDirectory + "\\part_rect.bmp");
                    PartRectSelector.Command = CommandAdapters.ViewToContractAdapter(new DelegateCommand(this.CaptureRectCoordinatePartRect));

                    var WithinPolySelector = group.Controls.Add("PolySelector", "Within Poly", ControlType.ToolButton) as IRibbonToolButtonControl;
                    if (WithinPolySelector == null)
                    {
                        return;
                    }

                    WithinPolySelector.ToolTip = new TeltaTroRibbonToolTip() { ToolTipDescription = "Description", ToolTipText = "Draw a Polygon on Map", ToolTipDisabledText = "Draw a Polygon on Map" };
                    // Both polygon tools share this draw mode and differ only in the ToolType
                    // their handlers pass.
                    WithinPolySelector.DrawMode = 35;
                    WithinPolySelector.Cursor = "3";
                    WithinPolySelector.IsLarge = true;
                    WithinPolySelector.LargeIcon = PathToUri(AppDomain.CurrentDomain.BaseDirectory + "\\within_poly.bmp");
                    WithinPolySelector.Command = CommandAdapters.ViewToContractAdapter(new DelegateCommand(this.CapturePolyCoordinateWithinPoly));

                    var PartPolySelector = group.Controls.Add("PolySelector", "Part Poly", ControlType.ToolButton) as IRibbonToolButtonControl;
                    if (PartPolySelector == null)
                    {
                        return;
                    }

                    PartPolySelector.ToolTip = new TeltaTroRibbonToolTip() { ToolTipDescription = "Description", ToolTipText = "Draw a Polygon on Map", ToolTipDisabledText = "Draw a Polygon on Map" };
                    PartPolySelector.DrawMode = 35;
                    PartPolySelector.Cursor = "3";
                    PartPolySelector.IsLarge = true;
                    PartPolySelector.LargeIcon = PathToUri(AppDomain.CurrentDomain.BaseDirectory + "\\part_poly.bmp");
                    PartPolySelector.Command = CommandAdapters.ViewToContractAdapter(new DelegateCommand(this.CapturePolyCoordinatePartPoly));

                    var ARCSSettings = group.Controls.Add("Settings", "ARCS Settings", ControlType.Button) as IRibbonButtonControl;
                    if (ARCSSettings == null)
                    {
                        return;
                    }

                    ARCSSettings.ToolTip = new TeltaTroRibbonToolTip() { ToolTipDescription = "Description", ToolTipText = "ARCS for GIS Settings", ToolTipDisabledText = "ARCS for GIS Settings" };
                    ARCSSettings.IsLarge = true;
                    ARCSSettings.LargeIcon = PathToUri(AppDomain.CurrentDomain.BaseDirectory + "\\settings.bmp");
                    ARCSSettings.Command = CommandAdapters.ViewToContractAdapter(new DelegateCommand(this.OpenSettingsDialog));

                    var About = group.Controls.Add("AboutTalbeVio", "About TalbeVio", ControlType.Button) as IRibbonButtonControl;
                    if (About == null)
                    {
                        return;
                    }

                    About.ToolTip = new TeltaTroRibbonToolTip() { ToolTipDescription = "Description", ToolTipText = "About TalbeVio Marine Ltd", ToolTipDisabledText = "About TalbeVio Marine Ltd" };
                    About.IsLarge = true;
                    About.LargeIcon = PathToUri(AppDomain.CurrentDomain.BaseDirectory + "\\About.bmp");
                    About.Command = CommandAdapters.ViewToContractAdapter(new DelegateCommand(this.OpenAboutDialog));
                }
            }
        }

        /// <summary>
        /// RelativeOrAbsolute accepts both relative and absolute strings; any exception from the
        /// constructor, such as a null or malformed string, is swallowed and null is returned.
        /// </summary>
        public static Uri PathToUri(string uri)
        {
            try
            {
                return new Uri(uri, UriKind.RelativeOrAbsolute);
            }
            catch (Exception)
            {
                return null;
            }
        }


        /// <summary>
        /// Cast to int and passed to OpenChartsListDialog, so the values follow declaration order:
        /// Point 0 through PartPoly 4; reordering members changes those numbers.
        /// </summary>
        public enum ToolType
        {
            Point,
            WithinRect,
            PartRect,
            WithinPoly,
            PartPoly
        }

        private void OpenArcsChart(object obj)
        {
            baseObj.OpenChartsListDialog();
        }

        /// <summary>
        /// Expects "lon;lat"; for example "-1.5;50.2" gives lon -1.5 and lat 50.2. Extra fields are
        /// ignored, fewer than two throw IndexOutOfRangeException and a non-numeric field throws
        /// FormatException, neither caught here.
        /// </summary>
        private void CaptureMouseCoordinate(object obj)
        {
            String coordinates = baseObj.MapBasic.EvaluateMapBasicFunction("GetCoordinate");
            Double lon = Double.Parse(coordinates.Split(';')[0]);
            Double lat = Double.Parse(coordinates.Split(';')[1]);

            baseObj.OpenChartsListDialog(lon, lat, (int)ToolType.Point);
        }

        /// <summary>
        /// Expects four ';'-separated fields read as the first corner's lon and lat, then the
        /// second corner's lon and lat; parsing fails as in CaptureMouseCoordinate.
        /// </summary>
        private void CaptureRectCoordinateWithinRect(object obj)
        {
            String coordinates = baseObj.MapBasic.EvaluateMapBasicFunction("GetRectCoordinate");
            Double lon1 = Double.Parse(coordinates.Split(';')[0]);
            Double lat1 = Double.Parse(coordinates.Split(';')[1]);
            Double lon2 = Double.Parse(coordinates.Split(';')[2]);
            Double lat2 = Double.Parse(coordinates.Split(';')[3]);

            baseObj.OpenChartsListDialog(lon1, lat1, lon2, lat2, (int)ToolType.WithinRect);
        }

        private void CapturePolyCoordinateWithinPoly(object obj)
        {
            String coordinates = baseObj.MapBasic.EvaluateMapBasicFunction("GetPolygonCoordinate");

            // Pairs are separated by ':' and the last piece after splitting is dropped, so a
            // trailing ':' is expected: "1;2:3;4:" splits into "1;2", "3;4" and "" and gives two
            // points. Without the trailing ':' the last real pair is lost, and an empty string
            // gives zero points.
            Point[] points = new Point[coordinates.Split(':').Length-1];

            for (int i = 0; i < points.Length; i++)
            {
                // The first field of each pair becomes X and the second becomes Y, matching the
                // lon;lat order used by the other tools.
                Point pt = new Point(Double.Parse(coordinates.Split(':')[i].Split(';')[0]), Double.Parse(coordinates.Split(':')[i].Split(';')[1]));
                points[i] = pt;
            }

            baseObj.OpenChartsListDialog(points, (int)ToolType.WithinPoly);
        }

        private void CapturePolyCoordinatePartPoly(object obj)
        {
            // Same parsing as CapturePolyCoordinateWithinPoly; only the ToolType passed on
            // differs.
            String coordinates = baseObj.MapBasic.EvaluateMapBasicFunction("GetPolygonCoordinate");

            Point[] points = new Point[coordinates.Split(':').Length - 1];

            for (int i = 0; i < points.Length; i++)
            {
                Point pt = new Point(Double.Parse(coordinates.Split(':')[i].Split(';')[0]), Double.Parse(coordinates.Split(':')[i].Split(';')[1]));
                points[i] = pt;
            }

            baseObj.OpenChartsListDialog(points, (int)ToolType.PartPoly);
        }

        /// <summary>
        /// Same parsing as CaptureRectCoordinateWithinRect; only the ToolType passed on differs.
        /// </summary>
        private void CaptureRectCoordinatePartRect(object obj)
        {
            String coordinates = baseObj.MapBasic.EvaluateMapBasicFunction("GetRectCoordinate");
            Double lon1 = Double.Parse(coordinates.Split(';')[0]);
            Double lat1 = Double.Parse(coordinates.Split(';')[1]);
            Double lon2 = Double.Parse(coordinates.Split(';')[2]);
            Double lat2 = Double.Parse(coordinates.Split(';')[3]);

            baseObj.OpenChartsListDialog(lon1, lat1, lon2, lat2, (int)ToolType.PartRect);
        }

        private void OpenAboutDialog(object obj)
        {
            About AboutDialog = new About();
            // ShowDialog is modal, so the command handler does not return until the dialog closes.
            AboutDialog.ShowDialog();
        }


        private void OpenSettingsDialog(object obj)
        {
            Settings SettingsDialog = new Settings();
            // Also modal; the handler waits until the settings dialog is closed.
            SettingsDialog.ShowDialog();
        }

        #endregion

        #region    Event Handlers --------------

        /// <summary>
        /// Ends the script application only if Initialize has resolved one; before that it does
        /// nothing.
        /// </summary>
        private void OnEndApplication(object sender)
        {
            if (this.ThisApplication != null)
            {
                this.ThisApplication.EndApplication();
            }
        }

        #endregion

        /// <summary>
        /// Removes the tab and then clears the reference.
        /// </summary>
        public virtual void Unload()
        {
            this.UnloadNewRibbonTab();
            _myTab = null;
        }

        private void UnloadNewRibbonTab()
        {
            // Passes the stored tab reference, so it removes exactly the tab Initialize added.
            this.TeltaTroApplication.Ribbon.Tabs.Remove(_myTab);
        }
    }
}
