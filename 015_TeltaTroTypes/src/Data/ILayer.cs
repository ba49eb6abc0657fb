using System;
using System.Linq;

namespace TeltaTro.Types.Data
{
    /// <summary>
    /// Represents a Layer.
    /// </summary>
    [MapBasicExclude]
    public partial interface ILayer
    {
        /// <summary>
        /// Unique identifier for the layer.
        /// </summary>
        int Id { get; }
        /// <summary>
        /// Return the parent layer Id. Returns 0 if there is no parent layer.
        /// </summary>
        int ParentLayerId { get; }
        /// <summary>
        /// Gets or sets the Layer's title. Each layer has a name, by default it is the table alias
        /// </summary>
        string Title { get; set; }
        /// <summary>
        /// Return the base table name of the layer. Returns empty if this is a Group layer.
        /// </summary>
        string TableName { get; }
        /// <summary>
        /// Returns the table path of table used to render this layer. A table path is either a file on a disk, or an object in a database
        /// </summary>
        string TablePath { get; }
        /// <summary>
        /// Layer's alias used in any expression that access the layer's base table. Returns empty if this is a Group layer.
        /// </summary>
        string LabelExpressionTableName { get; }
        /// <summary>
        /// Gets or sets a friendly name for the layer
        /// </summary>
        string FriendlyName { get; set; }
        /// <summary>
        /// Gets the parent map window.
        /// </summary>
        IMap Map { get; }
        /// <summary>
        /// Gets or sets the visibility of the layer. 
        /// </summary>
        bool Visible { get; set; }
        /// <summary>
        /// Gets or sets whether objects in the layer can be selected.
        /// MapPublisher and MapPublisher Enterprise sets all layers except visible MapXtreme layers to Selectable false.
        /// </summary>
        bool Selectable { get; set; }
        /// <summary>
        /// Gets or set whether geometry within the tables of this open layer may be changed
        /// </summary>
        bool Editable { get; set; }
        /// <summary>
        /// Gets or sets if the layer is autolabelled from the map. This act differs from the LabelProprties as the layer may not be autolabelled by the map
        /// </summary>
        bool Autolabel { get; set; }
        /// <summary>
        /// Gets the layers type
        /// </summary>
        LayerType Type { get; }
        /// <summary>
        /// Gets the groups Id
        /// </summary>
        int GroupId { get; }
        /// <summary>
        /// Gets the display properties of the layer
        /// </summary>
        ILayerDisplayProperties DisplayProperties { get; }
        /// <summary>
        /// Gets the label display properties of the layer
        /// </summary>
        ILabelDisplayProperties LabelProperties { get; }
        /// <summary>
        /// Gets StyleOverrides defining a position of the layer into the Layers sequence. Returns null for Group layers.
        /// </summary>
        IStyleOverrides StyleOverrides { get; }
        /// <summary>
        /// Gets a list of labeloverrides specified.
        /// </summary>
        ILabelOverrides LabelOverrides { get; }
        /// <summary>
        /// Returns True if any map objects in the layer are currently selected
        /// </summary>
        bool IsSelected { get; }
        /// <summary>
        /// Gets or sets the layer filter type
        /// </summary>
        LayerVisibilityExpressionState LayerVisibilityExpressionState { get; set; }
        /// <summary>
        /// Sets or gets the layer's visibility expression state, layer may not be viisble based on its zoom range if the visibility expression state is set to LayerVisibilityExpressionState.RowFilter.
        /// </summary>
        string LayerVisibilityExpression { get; set; }
        /// <summary>
        /// Returns whether the layer is visible in the map based on the LayerVisibilityExpressionState & LayerVisibilityExpression & the Layer ZoomRange properties for the current zoom level in the Map view.
        /// </summary>
        bool IsLayerHiddenDueToVisibilityExpression { get; }
        #region time setting
        /// <summary>
        /// Gets LayerTimeConfigType
        /// </summary>
        LayerTimeConfigType TimeConfigType { get; }
        /// <summary>
        /// Gets the Layer time begin type.
        /// </summary>
        LayerTimeType TimeBeginType { get; }
        /// <summary>
        /// Gets time begin expression. This is the expression giving beginning of the time interval or the exact time value.
        /// </summary>
        string TimeBeginExpr { get; }
        /// <summary>
        /// Gets the second time expression. This is used as end of the interval when the layer's TimeBeginType is LayerTimeType.Interval.
        /// </summary>
        string TimeBeginExpr2 { get; }
        /// <summary>
        /// Gets the Layer's time end type.
        /// </summary>
        LayerTimeType TimeEndType { get; }
        /// <summary>
        /// Gets the time end expression. This is expression giving end of the interval or the exact time value.
        /// </summary>
        string TimeEndExpr { get; }
        /// <summary>
        /// Gets the second time end expression. This is used as interval end when layer's TimeBeginType is LayerTimeType.Interval.
        /// </summary>
        string TimeEndExpr2 { get; }
        /// <summary>
        /// Gets is the time end is duration.
        /// </summary>
        bool TimeEndIsDuration { get; }
        /// <summary>
        /// Gets the duration unit used.
        /// </summary>
        DateTimeUnit TimeDurationUnit { get; }
        /// <summary>
        /// Helper function to set most of the above properties.
        /// </summary>
        void SetTimeExpressions(string beginExpr = null, string beginExpr2 = null, string endExpr = null,
            string endExpr2 = null, bool isDuration = false,
            DateTimeUnit durationUnit = DateTimeUnit.None, LayerTimeConfigType configType = LayerTimeConfigType.RowFilter);

        /// <summary>
        /// Gets the layer time extent begin. This is used in context of layers configured with fixedTime where the layer carries no time values and is shown each fixedTime+n*fixedInterval
        /// </summary>
        DateTime TimeExtentBegin { get; }
        /// <summary>
        /// Gets the layer time extent end. This is used in context of layers configured with fixedTime where the layer carries no time values and is shown each fixedTime+n*fixedInterval
        /// </summary>
        DateTime TimeExtentEnd { get; }
        /// <summary>
        /// Setter method for timeExtent.
        /// </summary>
        void SetTimeExtent(DateTime begin, DateTime end);
        /// <summary>
        /// Gets the count of the time interval.
        /// </summary>
        int TimeIntervalCount { get; }
        /// <summary>
        /// Gets the time unit.
        /// </summary>
        DateTimeUnit TimeIntervalUnit { get; }
        /// <summary>
        /// Gets if time nulls to be ignored
        /// </summary>
        bool TimeIgnoreNulls { get; }
        /// <summary>
        /// Setter method for time interval.
        /// </summary>
        void SetTimeInterval(int count, DateTimeUnit unit);
        #endregion time setting
        /// <summary>
        /// Set's the interface mapper zoom such that the bounds of this layer are visible
        /// </summary>
        void ZoomEntire(bool tileServerLevel = false);
        #region WMS Layer specific properties
        /// <summary>
        /// WMS only. Gets the Wms dimension begin time extent.
        /// </summary>
        DateTime WmsDimensionTimeExtentBegin { get; }
        /// <summary>
        /// WMS only. Gets the WMS dimension end time extent.
        /// </summary>
        DateTime WmsDimensionTimeExtentEnd { get; }
        /// <summary>
        /// WMS only. Gets the WMS time begin.
        /// </summary>
        DateTime WmsDimensionTimeBegin { get; }
        /// <summary>
        /// WMS only. Gets the WMS time end.
        /// </summary>
        DateTime WmsDimensionTimeEnd { get; }
        /// <summary>
        /// WMS only. Gets the WMS server time interval count.
        /// </summary>
        int WMSDimensionServerTimeIntervalCount { get; }
        /// <summary>
        /// WMS only. Gets the WMS server time interval unit.
        /// </summary>
        DateTimeUnit WMSDimensionServerTimeIntervalUnit { get; }
        /// <summary>
        /// WMS only. Gets whether WMS time support. 
        /// </summary>
        bool IsWmsTimeSupported { get; }
        #endregion WMS Layer specific properties
    }
}
