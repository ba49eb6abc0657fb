using System.Globalization;

namespace TeltaTro.RasterEngine.OM
{
    /// <summary>
    /// MapBasic statements and expressions run in the host, and the host windows they open.
    /// </summary>
    public class MiMapBasicUtility
    {
        /// <summary>Runs a MapBasic statement in the host.</summary>
        public static void ExecuteMapBasicCommand(string command)
        {
            MiApplication.MiApp.RunMapBasicCommand(command, false);
        }

        /// <summary>Evaluates a MapBasic expression in the host and returns its text.</summary>
        public static string EvalMapBasicCommand(string expression)
        {
            return MiApplication.MiApp.EvalMapBasicCommand(expression);
        }

        /// <summary>The CoordSys clause of the front map window.</summary>
        public static string GetMapperCoordinateSystem()
        {
            return EvalMapBasicCommand("MapperInfo(FrontWindow(), MAPPER_INFO_COORDSYS_CLAUSE)");
        }

        /// <summary>
        /// The point (x, y) given in <paramref name="fromCoordSys"/> in <paramref name="toCoordSys"/>,
        /// as its X and Y text (both CoordSys clauses).
        /// </summary>
        public static string[] ConvertPointToRasterCoordsys(string fromCoordSys, string toCoordSys, double x, double y)
        {
            ExecuteMapBasicCommand("Dim rasterConvertedPoint As Object");
            ExecuteMapBasicCommand("Set " + fromCoordSys);
            ExecuteMapBasicCommand(string.Format(CultureInfo.InvariantCulture, "rasterConvertedPoint = CreatePoint({0}, {1})", x, y));
            ExecuteMapBasicCommand("Set " + toCoordSys);
            return new[] { EvalMapBasicCommand("CentroidX(rasterConvertedPoint)"), EvalMapBasicCommand("CentroidY(rasterConvertedPoint)") };
        }

        /// <summary>
        /// Asks the user for a projection in the host's projection dialog, starting from
        /// <paramref name="coordSys"/>; the CoordSys clause chosen, or empty when cancelled.
        /// </summary>
        public static string SelectProjectionInfo(string coordSys = "")
        {
            return EvalMapBasicCommand(string.Format("ChooseProjection$(\"{0}\", TRUE)", coordSys));
        }

        /// <summary>The path of one of the host's data files.</summary>
        public static string GetTeltaTroDataFilePath(MapBasicEnums.TELTATRO_DATAFILE_PATH path)
        {
            return EvalMapBasicCommand(string.Format("LocateFile$({0})", path));
        }

        /// <summary>Opens the raster's table in a map window.</summary>
        public void OpenMapWindow(string fileName, UI.Preferences.OpenFileInto openFileInto)
        {
            OpenMapWindowForTabFile(fileName, openFileInto);
        }

        /// <summary>
        /// Opens the table and shows it in a new map, or in the front map for
        /// <see cref="UI.Preferences.OpenFileInto.CurrentMapper"/>; it stays unshown for NoView.
        /// </summary>
        public void OpenMapWindowForTabFile(string fileName, UI.Preferences.OpenFileInto openFileInto)
        {
            ExecuteMapBasicCommand(string.Format("Open Table \"{0}\" Interactive", fileName.Replace("\"", "\"\"")));
            switch (openFileInto)
            {
                case UI.Preferences.OpenFileInto.NoView:
                    break;
                case UI.Preferences.OpenFileInto.CurrentMapper:
                    ExecuteMapBasicCommand("Add Map Window FrontWindow() Layer TableInfo(0, TAB_INFO_NAME)");
                    break;
                default:
                    ExecuteMapBasicCommand("Map From TableInfo(0, TAB_INFO_NAME)");
                    break;
            }
        }
    }

    /// <summary>
    /// MapBasic values the raster dialogs pass to the host.
    /// </summary>
    public static class MapBasicEnums
    {
        /// <summary>The folders GetFolderPath$ returns.</summary>
        public enum TELTATRO_DATAFILE_PATH
        {
            TELTATRO_PATH_PROGRAM_DIRECTORY = 0
        }
    }
}
