using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Markup;
using TeltaTro.Types.Data;

namespace TeltaTro.Types
{
    /// <summary>
    /// The host window's title bar, where add-ins may put controls.
    /// </summary>
    public interface ITitleBar
    {
        ITeltaTroControlCollection Controls { get; }
    }

    /// <summary>
    /// The host window's status bar, where add-ins may put controls.
    /// </summary>
    public interface IStatusBar
    {
        ITeltaTroControlCollection Controls { get; }
    }

    /// <summary>
    /// Container for all the views and design surfaces the host hands to add-ins.
    /// </summary>
    public interface IDesigner
    {
    }

    /// <summary>
    /// The command a key runs in a kind of window, and the modifiers it needs.
    /// </summary>
    [Serializable]
    public class MappedKeyCommand
    {
        public int Command { get; set; }

        public bool Control { get; set; }

        public bool Shift { get; set; }
    }

    /// <summary>
    /// The state of the user's subscription to the cloud location APIs.
    /// </summary>
    [Serializable]
    public class LiApiSubscriptionInfo
    {
        public bool IsSubscribed { get; set; }

        public string Plan { get; set; }

        public DateTime? ExpiryDate { get; set; }
    }

    /// <summary>
    /// What a registered custom tool runs: its command, the parameter and the control the
    /// command is routed from.
    /// </summary>
    public class ToolButtonCommandParameter : IDisposable
    {
        public ICommand Command { get; set; }

        public object CommandParameter { get; set; }

        public IInputElement Control { get; set; }

        public bool Enabled { get; set; } = true;

        public void Dispose()
        {
            Command = null;
            CommandParameter = null;
            Control = null;
        }
    }

    /// <summary>
    /// What a custom layout frame shows while it is not active (and when printed): its content,
    /// kept as XAML so it can cross to the host's application domain.
    /// </summary>
    [Serializable]
    public class InactiveLayoutContent
    {
        public InactiveLayoutContent(FrameworkElement content)
        {
            Xaml = content == null ? null : XamlWriter.Save(content);
        }

        public string Xaml { get; }

        public FrameworkElement CreateContent()
        {
            if (Xaml == null)
            {
                return null;
            }
            using (var reader = new StringReader(Xaml))
            using (var xml = System.Xml.XmlReader.Create(reader))
            {
                return (FrameworkElement)XamlReader.Load(xml);
            }
        }
    }
}

namespace TeltaTro.Types.Data
{
    /// <summary>
    /// A map scale: so many screen units show so many map units. The host reports a scale as the
    /// map distance shown by one screen centimetre.
    /// </summary>
    [Serializable]
    public class MapScale
    {
        public MapScale(double mapDistance, DistanceUnit mapDistanceUnit)
            : this(1, DistanceUnit.Centimeters, mapDistance, mapDistanceUnit)
        {
        }

        public MapScale(double screenDistance, DistanceUnit screenDistanceUnit, double mapDistance, DistanceUnit mapDistanceUnit)
        {
            ScreenDistance = screenDistance;
            ScreenDistanceUnit = screenDistanceUnit;
            MapDistance = mapDistance;
            MapDistanceUnit = mapDistanceUnit;
        }

        public double ScreenDistance { get; set; }

        public DistanceUnit ScreenDistanceUnit { get; set; }

        public double MapDistance { get; set; }

        public DistanceUnit MapDistanceUnit { get; set; }
    }

    /// <summary>
    /// How the frames of a time series are put together into a video.
    /// </summary>
    [Serializable]
    public class VideoGenerateProperties
    {
        public VideoExportFormat VideoExportFormat { get; set; }

        public uint DelayBetweenFrames { get; set; }

        public uint FrameRate { get; set; }
    }

    /// <summary>
    /// Override styles of a layer (or of a style or label override): pens, brushes, lines and
    /// symbols as the script language writes them (e.g. "Pen (1,2,0)"), and a font clause.
    /// ToString gives the clause that follows the layer part of a Set Map command.
    /// </summary>
    [Serializable]
    public class StyleOverride
    {
        public StyleOverride(LayerType layerType, string[] pens, string[] brushes, string[] lines, string[] symbols, string font)
        {
            LayerType = layerType;
            Pens = pens;
            Brushes = brushes;
            Lines = lines;
            Symbols = symbols;
            Font = font;
        }

        public LayerType LayerType { get; }

        public string[] Pens { get; set; }

        public string[] Brushes { get; set; }

        public string[] Lines { get; set; }

        public string[] Symbols { get; set; }

        public string Font { get; set; }

        public override string ToString()
        {
            var clauses = new[] { Pens, Brushes, Lines, Symbols }
                .Where(styles => styles != null)
                .Select(styles => string.Join(", ", styles.Where(s => !string.IsNullOrWhiteSpace(s))))
                .Concat(new[] { Font })
                .Where(s => !string.IsNullOrWhiteSpace(s));
            return string.Join(" ", clauses);
        }
    }
}

namespace TeltaTro.MapBasicTools
{
    /// <summary>
    /// Attributes of LayerInfo(); the names are the script language's constants.
    /// </summary>
    public enum MiInfoPropLayerProperty
    {
        LAYER_INFO_LBL_LINE_PEN,
        LAYER_INFO_LBL_FONT
    }
}
