/*
 * Settings for classifying a grid: the input and output grid paths, interval bounds and lines, and
 * how undefined values become null. The two constructors do not call each other. Only the
 * parameterless one builds NullValueClassInfo; only the other one sets
 * UseNullValueForUnDefinedValue.
 */
using System;
using System.Collections.Generic;
using TeltaTro.RasterEngine.Common;
using TeltaTro.RasterEngine.UI.Helpers;
using TeltaTroStrings = TeltaTro.RasterEngine.UI.Resources.Strings;

namespace TeltaTro.RasterEngine.UI.Models
{
    public class ClassificationModel
    {
        /// <summary>
        /// NullValueClassInfo stays null here, so code that reads it after this constructor must
        /// check for null first.
        /// </summary>
        public ClassificationModel(bool useNullValueForUnDefinedValue)
        {
            UseNullValueForUnDefinedValue = useNullValueForUnDefinedValue;
        }
        /// <summary>
        /// The null class starts set to null undefined ranges, with opaque white and the resource
        /// label. UseNullValueForUnDefinedValue keeps its default of false.
        /// </summary>
        public ClassificationModel()
        {
            NullValueClassInfo = new UndefinedClassInfo();
            NullValueClassInfo.SetNullForUndefinedRange = true;
            NullValueClassInfo.UndefinedClassColor = System.Drawing.Color.FromArgb(255, 255, 255, 255);
            NullValueClassInfo.UndefinedClassLabel = TeltaTroStrings.Classify_NullValueLabel;            
        }
        public String InputGridPath { get; set; }

        public String OutputGridPath { get; set; }

        public ClassificationType GridOutputType { get; set; }

        public RasterFieldType InputGridFieldType { get; set; }

        public decimal InputIntervalMin { get; set; }

        public decimal InputIntervalMax { get; set; }

        public decimal UserDefinedIntervalMin { get; set; }

        public decimal UserDefinedIntervalMax { get; set; }

        public decimal NumberofIntervalLines { get; set; }

        public decimal EachIntervalLineValue { get; set; }

        public List<IntervalLine> IntervalLines { get; set; }

        public int SelectedMethod { get; set; }

        public Boolean UseNullValueForUnDefinedValue { get; set; }

        public UndefinedClassInfo NullValueClassInfo { get; set; }

        public SourceListModel SourceListData { get; set; }

        public IList<DragableGroupItem> DestinationListData { get; set; }

        public String DriverId { get; set; }

        public ColorLookup SelectedLutColor { get; set; }

        public UInt32 InputGridFieldIndex { get; set; }

        public UInt32 InputGridBandIndex { get; set; }
    }
}
