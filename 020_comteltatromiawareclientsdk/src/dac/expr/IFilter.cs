using System;
using com.teltatro.miaware.clientsdk.dac.attribute;
using Geometry = com.teltatro.miaware.clientsdk.common.geometry.Geometry;
using Distance = com.teltatro.miaware.clientsdk.uom.Distance;

namespace com.teltatro.miaware.clientsdk.dac.expr
{
    /// <summary>
    /// Kinds of filter; the values start at 1, so default(FilterType) names none of them.
    /// </summary>
    public enum FilterType
    {
        CONTAINS_FILTER = 1,
        DISTANCE_FILTER,
        LOGICAL_FILTER,
        NEAREST_FILTER,
        OVERLAP_FILTER,
        SIMPLE_ATTRIBUTE_FILTER,
    }

    /// <summary>
    /// How many values an attribute operator takes: one, two (a range) or a list.
    /// </summary>
    public enum SimpleAttributeOperatorType
    {
        UNKNOWN,
        BINARY,
        TERTIARY,
        NIARY,
    }

    /// <summary>
    /// A node of a filter tree.
    /// </summary>
    public interface IFilter
    {
        IFilter ParentNode { get; set; }
        int ChildrenCount { get; }
        bool IsValid { get; }
        IScalarAttributeParameter[] Parameters { get; }
        string[] ParameterNames { get; }
        FilterType FilterType { get; }
        bool IsResolved { get; }
        IFilter GetChildNode(int index);
        IFilter RemoveChildNode(int index);
        IScalarAttributeParameter GetParameter(string name);
        void SetParameter(string name, string val);
    }

    /// <summary>
    /// A filter on a geometry column against a geometry.
    /// </summary>
    public interface ISpatialFilter : IFilter
    {
        string GeometryAttributeColumn { get; set; }
        Geometry Geometry { get; set; }
    }

    public interface IContainsFilter : ISpatialFilter
    {
    }

    public interface IOverlapFilter : ISpatialFilter
    {
    }

    public interface IDistanceFilter : ISpatialFilter
    {
        Distance Distance { get; set; }
    }

    public interface INearestFilter : ISpatialFilter
    {
        int NumCandidates { get; set; }
        Distance Distance { get; set; }
        Distance[] Distances { get; set; }
    }

    /// <summary>
    /// Child filters joined by AND, OR or NOT.
    /// </summary>
    public interface ILogicalFilter : IFilter
    {
        LogicalFilterOperator Operator { get; set; }
        ILogicalFilter AddFilter(IFilter filter);
    }

    /// <summary>
    /// An attribute compared with one or more values or parameters.
    /// </summary>
    public interface ISimpleAttributeFilter : IFilter
    {
        IScalarAttributeDefinition LeftOperand { get; }
        SimpleAttributeOperator Operator { get; }
        int NumRightOperands { get; }
        IScalarAttributeValue GetRightOperand(int index);
    }
}
