using System;
using System.Collections.Generic;
using System.Windows;

namespace TeltaTro.Types.Data
{
    /// <summary>
    /// Describes a MapBasic Layer
    /// </summary>
    public partial interface ILayer
    {
        #region interface ILayer

        /// <summary>
        /// Returns the name of this layer
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Bounds of this layer
        /// </summary>
        Rect Bounds { get; }

        /// <summary>
        /// Returns the layer's data coordinate system if one was applied to the 'Create Map For' clause using the Coordsys clause. If no coordinate system is applied then the default will be returned. Unlike the table's coordinate system which is set when a table is opened or by first creating a new table (see set coordsys). The layer's display coordinate system is applied when a new map is made from a specified list of tables.
        /// </summary>
        string CoordSysClause { get; set; }

        /// <summary>
        /// Determine if the layer supports information window. False for graduated layers or if
        /// the location it refers to doesn't exist.
        /// </summary>
        bool CanInformationWindow { get; }


        /// <summary>
        /// True if the layer is a cosmetic layer. A cosmetic layer cannot be listed in the Label expression and only ever display labels.
        /// </summary>
        bool IsCosmetic { get; }

        bool Active { get; set; }

        /// <summary>
        /// Returns the display properties of this layer
        /// </summary>
        ILayerDisplayProperties LayerDisplayProperties { get; }



        /// <summary>
        /// All the tables that this layer is derively from
        /// </summary>
        IEnumerable<ITable> BaseTables { get; }

        /// <summary>
        /// Returns the visible time extents applied to the layer.
        /// </summary>
        DateTime[] VisibleStart { get; set; }

        /// <summary>
        /// Returns the visible time extents applied to the layer.
        /// </summary>
        DateTime[] VisibleEnd { get; set; }

        /// <summary>
        /// Returns whether the visible time extents intervals are inclusive of the ends of the period.
        /// </summary>
        bool[] VisibleStartInclusive { get; set; }

        /// <summary>
        /// Returns whether the visible time extents intervals are inclusive of the ends of the period.
        /// </summary>
        bool[] VisibleEndInclusive { get; set; }

        /// <summary>
        ///  Selects or Clears the selection whether the map is to use the time settings in a layer to filter the content of the layer.
        /// </summary>
        bool TimeEnabled { get; set; }

        /// <summary>
        /// Gets/sets the visible time start for single periods.
        /// </summary>
        DateTime TimeVisibleStart { get; set; }

        /// <summary>
        /// Gets/sets the visible time end for single periods.
        /// </summary>
        DateTime TimeVisibleEnd { get; set; }

        /// <summary>
        /// Indicates whether the interval is inclusive of the end of the period.
        /// </summary>
        bool TimeVisibleInclusive { get; set; }

        /// <summary>
        /// Returns time string for when the time settings are to filter the content of the layer.
        /// </summary>
        string TimeFilter { get; set; }

        /// <summary>
        /// Specifies the type of the column to construct the time filter on/from.
        /// </summary>
        LayerTimeType TimeType { get; set; }

        /// <summary>
        /// Returns the name of the column that contains the start time.
        /// </summary>
        string TimeColumn1 { get; set; }

        /// <summary>
        /// Returns the Interval Clause of the column that contains the time interval.
        /// </summary>
        string TimeColumn2 { get; set; }

        /// <summary>
        /// Returns the column that contains the end time for the layer or map.
        /// </summary>
        string TimeColumn3 { get; set; }


        /// <summary>
        ///  Returns the state/status of visibility expression
        /// </summary>
        LayerVisibilityExpressionState VisibilityExpressionStatus { get; set; }

        /// <summary>
        /// Get all the selected features in this layer
        /// </summary>
        /// <returns>A Layer containing the selected fatures</returns>
        ILayer GetSelection();

        /// <summary>
        /// Sets the selectable attribute of a Layer. Ser Selectable must be set to On for the Set Target command to work.
        /// </summary>
        /// <param name="target">True if a layer is Selectable and can be a target. False for otherwise if it was set to Off.</param>
        /// <param name="featureCount">The feauture count</param>
        /// <param name="featureCentroid">The feature centroid</param>
        /// <param name="bounds">The bounds</param>
        void SetTarget(bool target, int featureCount, Point featureCentroid, Rect bounds);
        #endregion interface ILayer
    }
}
