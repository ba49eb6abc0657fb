using System;

namespace TeltaTro.RasterEngine.UI.Preferences
{
    /// <summary>How the raster dialogs are shown.</summary>
    public enum WindowMode
    {
        Docked,
        Floating
    }

    /// <summary>Where an operation's output raster is opened.</summary>
    public enum OpenFileInto
    {
        Automatic,
        CurrentMapper,
        NewMapper,
        NoView
    }

    /// <summary>Where the log of a finished task is written.</summary>
    public enum TaskLog
    {
        DontLog,
        LogWithOutputFile,
        LogWithGeneralPath
    }

    /// <summary>
    /// The user's preferences of the raster dialogs (not the engine's, which RasterConfig keeps).
    /// </summary>
    [Serializable]
    public class Preferences
    {
        public Preferences()
        {
            Windows = new WindowsPreference();
            Display = new DisplayPreference();
            RasterFiles = new RasterFilesPreference();
            ProcessingAndAnalysis = new ProcessingAndAnalysisPreference();
            GriddingPreference = new GriddingPreference();
        }

        public WindowsPreference Windows { get; set; }

        public DisplayPreference Display { get; set; }

        public RasterFilesPreference RasterFiles { get; set; }

        public ProcessingAndAnalysisPreference ProcessingAndAnalysis { get; set; }

        public GriddingPreference GriddingPreference { get; set; }
    }

    [Serializable]
    public class WindowsPreference
    {
        public WindowMode WindowMode { get; set; }

        public bool PreserveScale { get; set; }

        public bool RestrictDecimals { get; set; }

        public int DecimalPrecision { get; set; } = 6;
    }

    [Serializable]
    public class DisplayPreference
    {
        public bool AutoApplyChanges { get; set; }

        public bool ShowBandUnit { get; set; }

        public bool ShowColorName { get; set; }

        public bool TaskManagerSequentialMode { get; set; }
    }

    [Serializable]
    public class RasterFilesPreference
    {
        public bool DisplayRasterOnCompletion { get; set; } = true;

        public OpenFileInto OpenFileInto { get; set; }

        public TaskLog TaskLogInto { get; set; }

        public string TaskSaveLogPath { get; set; }

        /// <summary>Driver id of the format new rasters are written in.</summary>
        public string DefaultOutputFormat { get; set; } = "MI_MRR";
    }

    [Serializable]
    public class ProcessingAndAnalysisPreference
    {
        public uint SampleFrequency { get; set; } = 1;

        public bool UseParallelismInBatchMode { get; set; }
    }

    [Serializable]
    public class GriddingPreference
    {
        /// <summary>Gridding cache in MB.</summary>
        public uint GriddingCacheSize { get; set; } = 1024;

        public bool GriddingUseAutoSize { get; set; } = true;

        public string GriddingTempDirectory { get; set; }
    }
}
