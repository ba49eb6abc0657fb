/*
 * Static entry points that build each kind of filter and return it through its interface, so
 * callers never name the implementation classes in the impl namespace. Each method passes its
 * arguments straight to one constructor. The only extra step is in the four-argument nearest
 * filter, which sets Distance after building.
 */
using System;
using com.teltatro.miaware.clientsdk.common.geometry;
using com.teltatro.miaware.clientsdk.dac.attribute;
using Distance = com.teltatro.miaware.clientsdk.uom.Distance;
using DistanceFilterImpl = com.teltatro.miaware.clientsdk.dac.expr.impl.DistanceFilterImpl;
using LogicalFilterImpl = com.teltatro.miaware.clientsdk.dac.expr.impl.LogicalFilterImpl;
using ContainsFilterImpl = com.teltatro.miaware.clientsdk.dac.expr.impl.ContainsFilterImpl;
using NearestFilterImpl = com.teltatro.miaware.clientsdk.dac.expr.impl.NearestFilterImpl;
using OverlapFilterImpl = com.teltatro.miaware.clientsdk.dac.expr.impl.OverlapFilterImpl;
using SimpleAttributeFilterImpl = com.teltatro.miaware.clientsdk.dac.expr.impl.SimpleAttributeFilterImpl;

namespace com.teltatro.miaware.clientsdk.dac.expr
{

	public class FilterFactory
	{

		public static IContainsFilter NewContainsFilter(String geometryAttribute, Geometry geometry)
		{
			return new ContainsFilterImpl(geometryAttribute, geometry);
		}//end of NewContainsFilter method

		public static IDistanceFilter NewDistanceFilter(String geometryAttribute, Geometry geometry, Distance distance)
		{
			return new DistanceFilterImpl(geometryAttribute, geometry, distance);
		}//end of NewDistanceFilter method

		/// <summary>
		/// Both operands and the operator go to LogicalFilterImpl unchanged, and nothing is checked
		/// at this point.
		/// </summary>
		public static ILogicalFilter NewLogicalFilter(IFilter filter1, IFilter filter2, LogicalFilterOperator op)
		{
			return new LogicalFilterImpl(filter1, filter2, op);
		}//end of NewLogicalFilter method

		public static INearestFilter NewNearestFilter(String geometryAttribute, Geometry geometry, int numCandidates)
		{
			return new NearestFilterImpl(geometryAttribute, geometry, numCandidates);
		}//end of NewNearestFilter method

		/// <summary>
		/// Builds through the three-argument overload and then sets Distance through the interface.
		/// The result matches a filter made without a distance except for that property.
		/// </summary>
		public static INearestFilter NewNearestFilter(String geometryAttribute, Geometry geometry, int numCandidates, Distance distance)
		{
            INearestFilter nf = NewNearestFilter(geometryAttribute, geometry, numCandidates);
			nf.Distance = distance;
            return nf;
		}//end of NewNearestFilter method

		public static IOverlapFilter NewOverlapFilter(String geometryAttribute, Geometry geometry)
		{
			return new OverlapFilterImpl(geometryAttribute, geometry);
		}//end of NewOverlapFilter method

		/// <summary>
		/// Takes a single comparison value. The array overload below passes several values, since
		/// BETWEEN and IN compare against more than one. Neither overload checks here that the
		/// operator suits the number of values.
		/// </summary>
		public static ISimpleAttributeFilter NewSimpleAttributeFilter(IScalarAttributeDefinition leftOperand, IScalarAttributeValue attributeValue, SimpleAttributeOperator op)
		{
			return new SimpleAttributeFilterImpl(leftOperand, attributeValue, op);
		}

		public static ISimpleAttributeFilter NewSimpleAttributeFilter(IScalarAttributeDefinition leftOperand, IScalarAttributeValue[] attributeValues, SimpleAttributeOperator op)
		{
			return new SimpleAttributeFilterImpl(leftOperand, attributeValues, op);
		}

	}//end of FilterFactory class

}//end of namespace com.teltatro.miaware.clientsdk.dac.expr
