using System.Drawing;
using System.Runtime.InteropServices;

namespace TeltaTro.RasterEngine.Common
{
    /// <summary>
    /// One output class of ClassifyRaster: cells from LowerBound to UpperBound become NewValue.
    /// </summary>
    public class ClassInfo
    {
        public float LowerBound { get; set; }
        public float UpperBound { get; set; }
        public float NewValue { get; set; }
        public string NewLabel { get; set; }
        public Color NewColor { get; set; }
    }

    /// <summary>
    /// One class of ReclassifyRaster: the class OldValue/OldLabel becomes NewValue/NewLabel.
    /// </summary>
    public class ReclassInfo
    {
        public string OldLabel { get; set; }
        public uint OldValue { get; set; }
        public string NewLabel { get; set; }
        public uint NewValue { get; set; }
        public Color NewColor { get; set; }
        public bool SetNull { get; set; }
    }

    /// <summary>
    /// A class of a classified field's class table with its new label and colour, as the colour
    /// tool edits it (RasterDatasetFactory.EditClassTable).
    /// </summary>
    public class ClassRecordInfo
    {
        public ClassRecordInfo(uint classValue, Color color, string label)
        {
            Class = classValue;
            Color = color;
            Label = label;
        }

        public uint Class { get; private set; }
        public Color Color { get; private set; }
        public string Label { get; private set; }
    }

    /// <summary>
    /// What ClassifyRaster writes for cells that fall in no class.
    /// </summary>
    public class UndefinedClassInfo
    {
        public bool SetNullForUndefinedRange { get; set; }
        public float UndefinedValue { get; set; }
        public string UndefinedClassLabel { get; set; }
        public Color UndefinedClassColor { get; set; }
    }

    /// <summary>
    /// A colour as the native classification records hold it; RGB is red in the low byte.
    /// </summary>
    internal struct ColorInfo
    {
        public byte Red;
        public byte Green;
        public byte Blue;
        public uint RGB;
    }
}
