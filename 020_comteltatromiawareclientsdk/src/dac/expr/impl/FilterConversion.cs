/*
 * Converts query filters in both directions between the SDK filter model (IFilter with its
 * logical, contains, overlap, distance, nearest and simple attribute kinds) and the MXP stub
 * filter types used in requests. ToFilter(IFilter) dispatches on the FilterType tag and builds
 * stub objects, and it recurses through ToCompoundFilter for logical filters. ToFilter(Object,
 * String) dispatches on the stub's runtime type and builds SDK filters, passing a coordinate
 * system string down to ToGeometry so that each rebuilt geometry gets that SRS name. Simple
 * attribute filters are split by attribute type (numeric, date, string, boolean) and by operator
 * arity (binary, ternary range or n-ary list), and each pair maps to its own stub shape.
 * Predicates such as HasSpatialFilter and HasParameters let ParseStaticFilter reject filters with
 * spatial parts or parameters, and no member keeps state between calls.
 */
using System;
using System.Collections;
using System.Xml;

using com.teltatro.miaware.clientsdk.common;
using com.teltatro.miaware.clientsdk.common.geometry;
using com.teltatro.miaware.clientsdk.stub;
using com.teltatro.miaware.clientsdk.dac.attribute;
using com.teltatro.miaware.clientsdk.dac;
using com.teltatro.miaware.clientsdk.uom;

namespace com.teltatro.miaware.clientsdk.dac.expr.impl
{
	/// <summary>
	/// This Util class contains static methods to convert between the miaware API
	/// filter and the <see cref="com.teltatro.miaware.clientsdk.stub.MXPQueryType"/> filters.
	/// </summary>
	public class FilterConversion
	{
		/// <summary>
		/// Operator string written into SpatialFilterType for contains filters and compared,
		/// ignoring case, when a stub is read back. Both directions use this one constant, so
		/// changing it changes what is written and what is recognized together.
		/// </summary>
		public const String CONTAINS_OP = "teltatro:op contains";
		/// <summary>
		/// Operator string for overlap filters, used the same way as CONTAINS_OP. A spatial stub
		/// whose operator equals neither constant converts to no filter at all.
		/// </summary>
		public const String OVERLAPS_OP = "teltatro:op overlaps";

		/*
		* Used to parse static filters.  Check for spatial and parameters and
		* throws an exception.
		*/
		public static ISimpleAttributeFilter ParseStaticFilter( Object f ,String reqCS )
		{
			// Stays null when f is null, so a missing static filter is returned as null and
			// neither check runs.
			IFilter attrF = null;

			if ( f != null )
			{
				// Converts the stub object to an SDK filter. An unrecognized stub type, or a
				// spatial stub with an unknown operator, yields null and skips both checks below.
				attrF =  ToFilter(f,reqCS);

				if ( attrF != null )
				{
					// Because attrF is typed as IFilter, this calls the overload that inspects SDK
					// filter types and recurses through logical filters. The request filter f is
					// also checked, since conversion skips spatial children of compound filters.
					bool hasSpatial = HasSpatialFilter(attrF) || HasSpatialFilter(f);
					if ( hasSpatial ) 
					{
						// A spatial part anywhere in the filter rejects the whole static filter
						// with this error key.
						throw new miAwareException( "SPATIAL_FILTER_IN_STATIC_FILTER" );
					}
	
					// Only logical filters and simple attribute filters are searched for
					// parameters, through the IFilter overload of HasParameters.
					bool hasParam = HasParameters( attrF ) ;
					if ( hasParam )
					{
						throw new miAwareException( "NO_PARAMS_IN_STATIC_FILTER" );
					}
				}
			}

			// Returns null when f is null or converts to nothing. Otherwise the converted filter
			// is returned through a cast to ISimpleAttributeFilter.
			return (ISimpleAttributeFilter)attrF ;
		}
		
		/// <summary>
		/// From a miaware filter {@link IFilter}, returns a filter type {@link com.teltatro.miaware.clientsdk.stub.AbstractMXPFilterType}.
		/// </summary>
		/// <param name="f">a miaware filter {@link IFilter}.</param>
		/// <returns>a filter type {@link com.teltatro.miaware.clientsdk.stub.AbstractMXPFilterType}.</returns>
		public static AbstractMXPFilterType ToFilter(IFilter f)
		{
			// Stays null for a null filter or for a FilterType with no branch below.
			AbstractMXPFilterType ft = null;
			if (f!= null)
			{
				// Dispatch is by the FilterType tag, and each branch casts f to the matching
				// interface, so the tag and the interface the object implements must agree or the
				// cast throws.
				FilterType type = f.FilterType;

				if (type==FilterType.CONTAINS_FILTER)
				{
					// Contains and overlap filters both become SpatialFilterType and differ only
					// in the operator string.
					ft = ToSpatialFilter((IContainsFilter)f);
				}
				else if (type==FilterType.DISTANCE_FILTER)
				{
					ft = ToWithinDistanceFilter((IDistanceFilter)f);
				}
				else if (type==FilterType.LOGICAL_FILTER)
				{
					// Logical filters recurse back into this method for each child through
					// ToCompoundFilter.
					ft = ToCompoundFilter((ILogicalFilter)f);
				}
				else if (type==FilterType.NEAREST_FILTER)
				{
					ft = ToFindNearestFilter((INearestFilter)f);
				}
				else if (type==FilterType.OVERLAP_FILTER)
				{
					ft = ToSpatialFilter((IOverlapFilter)f);
				}
				else if (type==FilterType.SIMPLE_ATTRIBUTE_FILTER)
				{
					// Simple attribute filters are split again by the left operand's attribute
					// type in ToAttributeFilterType.
					ft = ToAttributeFilterType((ISimpleAttributeFilter)f);
				}
			}
			return ft;
		}

		/// <summary>
		/// From an object, returns a miaware filter {@link IFilter}.
		/// </summary>
		/// <param name="ft">object already in filter format</param>
		/// <param name="reqCS">ISO 19111 value for requested SRID</param>
		/// <returns>a miaware filter </returns>
		public static IFilter ToFilter(Object ft,String reqCS)
		{
			IFilter f = null;
			// A null input returns null at once.
			if (ft==null)
			{
				return f;
			}
			if (ft is CompoundMXPFilterType)
			{
				f = ToLogicalFilter((CompoundMXPFilterType)ft, reqCS);
			}
			else if (ft is BooleanFilterType)
			{
				f = ToAttributeFilter((BooleanFilterType)ft);
			}
			else if (ft is NumericFilterType)
			{
				f = ToAttributeFilter((NumericFilterType)ft);
			}
			else if (ft is FindNearestFilterType)
			{
				f = ToNearestFilter((FindNearestFilterType)ft,reqCS);
			}
			else if (ft is FindWithinDistanceFilterType)
			{
				f = ToDistanceFilter((FindWithinDistanceFilterType)ft,reqCS);
			}
			else if (ft is SpatialFilterType)
			{
				// Operator is read without a null check, so a spatial stub must carry an operator
				// string.
				String op = ((SpatialFilterType)ft).Operator;
				// The comparison ignores case, so "TELTATRO:OP CONTAINS" also matches.
				if (op.ToUpper().Equals(CONTAINS_OP.ToUpper()))
				{
					// Contains and overlaps are the only spatial operators recognized here. Any
					// other operator string leaves f null.
					f = ToContainsFilter((SpatialFilterType)ft,reqCS);
				}
				else if(op.ToUpper().Equals(OVERLAPS_OP.ToUpper()))
				{
					f = ToOverlapFilter((SpatialFilterType)ft,reqCS);
				}
			}
			else if (ft is StringFilterType)
			{
				f = ToAttributeFilter((StringFilterType)ft);
			}
			else if (ft is DateFilterType)
			{
				f = ToAttributeFilter((DateFilterType)ft);
			}
			else if (ft is MXPNotType)
			{
				// A NOT stub wraps a single child, which is converted by recursing into this
				// method.
				f = ToNotFilter((MXPNotType)ft,reqCS);
			}
			
			// Stub types with no branch, including an unknown class, return null here.
			// ToLogicalFilter instead throws for an unknown child.
			return f;
		}
		//---------------------------------------------------------

		//	
		// compound filter..(logical)

		public static CompoundMXPFilterType ToCompoundFilter( ILogicalFilter lf)
		{
			CompoundMXPFilterType cft = null;

			if (lf!=null)
			{
				cft = new CompoundMXPFilterType();

				// The logical operator is written as its codespace string. ToLogicalFilter turns
				// it back into an operator through LogicalFilterOperator.GetOperator.
				cft.Operator = lf.Operator.TeltaTroCodespaceString;

				int numChildren = lf.ChildrenCount ;
				// With no children, _Filter is left unset rather than set to an empty array.
				if (numChildren>0)
				{
					AbstractMXPFilterType [] childCompoundFilters = 
						new AbstractMXPFilterType[ numChildren ] ;

					for (int i=0; i< numChildren; i++)
					{
						IFilter childFilter = lf.GetChildNode(i);
						// Each child converts through ToFilter(IFilter), so a child whose
						// FilterType has no branch becomes a null slot. Slots keep the child
						// order.
						childCompoundFilters[i] = ToFilter( childFilter ) ;
					}

					cft._Filter = childCompoundFilters ;
				}
			}
			return cft;
		}

		public static SpatialFilterType ToSpatialFilter( IContainsFilter cf)
		{
			SpatialFilterType sft = null;
			if (cf!=null)
			{
				sft= new SpatialFilterType();

				SpatialValueExpressionType sve = new SpatialValueExpressionType();
				// The geometry column name goes into the spatial value expression, which names the
				// attribute that the operator tests.
				sve.AttributeName = cf.GeometryAttributeColumn;
				sft.SpatialValueExpression = sve;

				sft.Operator = CONTAINS_OP;
				
				// ToGeometryType returns null for circles and for unlisted geometry kinds, and in
				// those cases the stub carries no geometry.
				sft._Geometry =ToGeometryType(cf.Geometry);
			}
			return sft;
		}

		public static SpatialFilterType ToSpatialFilter(IOverlapFilter of)
		{
			SpatialFilterType sft = null;
			if (of!=null)
			{
				sft= new SpatialFilterType();

				SpatialValueExpressionType sve = new SpatialValueExpressionType();
				sve.AttributeName = of.GeometryAttributeColumn;
				sft.SpatialValueExpression = sve;

				// Same construction as the contains overload, and only this operator constant
				// differs. ToSpatialFilter(SpatialFilterType, String) relies on that constant to
				// tell the two kinds apart on the way back.
				sft.Operator = OVERLAPS_OP;
				
				sft._Geometry =ToGeometryType(of.Geometry);
			}
			return sft;
		}

		//-- simple attribute filter

		public static AbstractMXPFilterType ToAttributeFilterType(ISimpleAttributeFilter filter)
		{
			AbstractMXPFilterType sft = null;

			// filter is dereferenced without a null check, so it must not be null. The IsNumeric
			// test comes first, so any type reporting itself numeric goes to ToNumericFilter
			// before the exact DATE, STRING and BOOLEAN comparisons.
			if ( filter.LeftOperand.Type.IsNumeric ) {
				sft = ToNumericFilter( filter ) ;
			} else if ( filter.LeftOperand.Type == ScalarAttributeType.DATE  ) {
				sft = ToDateFilter( filter );
			} else if ( filter.LeftOperand.Type == ScalarAttributeType.STRING  ) {
				sft = ToStringFilter( filter );
			} else if ( filter.LeftOperand.Type == ScalarAttributeType.BOOLEAN  ) {
				sft = ToBooleanFilter( filter );
			}
			// Any other attribute type returns null, which the caller stores as a null stub.
			return sft;
		}

		public static StringFilterType ToStringFilter( ISimpleAttributeFilter af ) 
		{
			StringFilterType sft = null;
        
			if ( af != null )
			{
				sft = new StringFilterType();
				// The left operand supplies the attribute name. The right operands supply the
				// values, and their count and meaning depend on the operator's arity.
				String attributeName = af.LeftOperand.Name;

				StringValueExpressionType sve = new StringValueExpressionType();
				sve.AttributeName = attributeName ;
				sft.StringValueExpression = sve;

				sft.Operator = ToOperatorType(af.Operator);

                // Binary operators carry one right operand, read at index 0, which becomes exactly
                // one of a parameter, a null or a literal string.
                if (af.Operator.OperatorType == SimpleAttributeOperatorType.BINARY) 
                {
                    // Parameters are tested before IsNull, so a parameter operand is always sent
                    // as a parameter and never as a null.
                    if (af.GetRightOperand(0).AttributeValueType == AttributeValueTypes.SCALAR_PARAMETER) 
                    {
                        StringValueParameterType svp = new StringValueParameterType();
                        IScalarAttributeParameter sap = (IScalarAttributeParameter)af.GetRightOperand(0);
                        svp.name = sap.ParameterName;
                        sft.StringValueParameter = svp ;
                    } 
                    else if (af.GetRightOperand(0).IsNull) 
                    {
                        NullType nullt = new NullType();
                        // The null records the operand's type name, written through ToString.
                        nullt.type = af.GetRightOperand(0).Type.ToString();
                        sft.@null = nullt ;
                    } 
                    else if (af.GetRightOperand(0).AttributeValueType == AttributeValueTypes.SCALAR_VALUE) 
                    {
                        // The binary literal is taken from the operand's ToString, while the range
                        // and list branches read its String property.
                        sft.StringValue = af.GetRightOperand(0).ToString();
                    }
                } 
                else if (af.Operator.OperatorType == SimpleAttributeOperatorType.TERTIARY) 
                {
                    StringValueRange svr = new StringValueRange();

                    System.Collections.ArrayList vp = new System.Collections.ArrayList();
                    // A range always reads exactly two operands, the lower and upper bound. They
                    // go into one array in that order, so a parameter lower bound with a literal
                    // upper bound keeps its place.
                    for (int i=0; i<2;i++) 
                    {
                        if (af.GetRightOperand(i).AttributeValueType == AttributeValueTypes.SCALAR_PARAMETER) 
                        {
                            StringValueParameterType svp = new StringValueParameterType();
                            IScalarAttributeParameter sap = (IScalarAttributeParameter)af.GetRightOperand(i);
                            svp.name = sap.ParameterName;
                            vp.Add( svp );
                        } 
                        else 
                        {
                            String strv = new System.Text.StringBuilder().ToString();
                            // Any range operand that is not a parameter, including a null one, is
                            // taken as its String value here. The binary and n-ary branches test
                            // IsNull separately.
                            strv = af.GetRightOperand(i).String;
                            vp.Add( strv );
                        }

                    }

                    // Items holds parameters and plain strings mixed together.
                    // ToAttributeFilter(StringFilterType) tells them apart by runtime type.
                    svr.Items = vp.ToArray();
                    sft.StringValueRange = svr ;
                } 
                else if (af.Operator.OperatorType == SimpleAttributeOperatorType.NIARY) 
                {
                    // The n-ary branch reads every right operand, however many there are.
                    int p = af.NumRightOperands;

                    StringValueList svl = new StringValueList();
                    System.Collections.ArrayList vp = new System.Collections.ArrayList();
                    System.Collections.ArrayList sv  = new System.Collections.ArrayList();
                    // Operands are sorted into three lists by kind, so the order across kinds is
                    // lost and each kind keeps only its own relative order. For example, a
                    // literal, a parameter, a null and a second literal give a StringValue array
                    // with both literals, one parameter entry and one null entry.
                    System.Collections.ArrayList nl = new System.Collections.ArrayList();

                    for (int i=0; i<p;i++) 
                    {
                        if (af.GetRightOperand(i).AttributeValueType == AttributeValueTypes.SCALAR_PARAMETER) 
                        {
                            StringValueParameterType svp = new StringValueParameterType();
                            IScalarAttributeParameter sap = (IScalarAttributeParameter)af.GetRightOperand(i);
                            svp.name = sap.ParameterName;
                            vp.Add( svp );
                        } 
                        else if (af.GetRightOperand(i).IsNull) 
                        {
                            NullType nullt = new NullType();
                            nullt.type = af.GetRightOperand(i).Type.ToString();
                            nl.Add( nullt );
                        } 
                        else if (af.GetRightOperand(i).AttributeValueType == AttributeValueTypes.SCALAR_VALUE) 
                        {
                            String strv = new System.Text.StringBuilder().ToString();
                            strv = af.GetRightOperand(i).String;
                            sv.Add( strv );
                        }
                    }

                    // A kind with no operands leaves its array unset rather than empty.
                    if (vp.Count != 0) 
                    {
                        svl.StringValueParameter = (StringValueParameterType[])vp.ToArray(typeof(StringValueParameterType));
                    }

                    if (sv.Count != 0) 
                    {
                        svl.StringValue = (String[])sv.ToArray(typeof(String));
                    }

                    if (nl.Count != 0) 
                    {
                        svl.@null = (NullType[])nl.ToArray(typeof(NullType));
                    }

                    // The value list is attached even when all three arrays stayed unset.
                    sft.StringValueList = svl ;
                } 
                else if (HasNull( af )) 
                {
                    // unary operator such as "is null" or "is not null":
                    // no values are present.
					sft.@null = new NullType();
                }
			}
			// Null when af is null, otherwise a stub with the attribute name and operator string
			// always set.
			return sft;
		}

		public static NumericFilterType ToNumericFilter(ISimpleAttributeFilter af) 
		{
			NumericFilterType nft = null;
        
			if ( af != null ) {
				nft = new NumericFilterType();
				String attributeName = af.LeftOperand.Name;

				NumericValueExpressionType nve = new NumericValueExpressionType();
				nve.AttributeName = attributeName ;
				nft.NumericValueExpression = nve;

				nft.Operator = ToOperatorType(af.Operator);
				// The left operand's type name is stamped on each numeric value and parameter.
				// ToAttributeFilter(NumericFilterType) reads it back through ToAttributeType to
				// recover the attribute type.
				String ntype = af.LeftOperand.Type.ToString();

				if (af.Operator.OperatorType == SimpleAttributeOperatorType.BINARY) {

					// As for strings, the single binary operand is tested as a parameter, then as
					// a null, then as a literal.
					if (af.GetRightOperand(0).AttributeValueType == AttributeValueTypes.SCALAR_PARAMETER ) {
						NumericValueParameterType svp = new NumericValueParameterType();
						IScalarAttributeParameter sap = (IScalarAttributeParameter)af.GetRightOperand(0);
						svp.name = sap.ParameterName;
						svp.type = ntype;
						nft.NumericValueParameter = svp ;
					} else if (af.GetRightOperand(0).IsNull) {
						NullType nullt = new NullType();
						nullt.type = af.GetRightOperand(0).Type.ToString();
						nft.@null =nullt;
					} else if (af.GetRightOperand(0).AttributeValueType == AttributeValueTypes.SCALAR_VALUE) {
						NumericValueType nv = new NumericValueType();
						// The literal is read through the Double property and sent as a double
						// whatever the attribute's numeric kind. ntype carries the kind beside it.
						nv.Value = af.GetRightOperand(0).Double;
						nv.type = ntype;
						nft.NumericValue = nv;
					}
				} else if (af.Operator.OperatorType == SimpleAttributeOperatorType.TERTIARY ) {
					NumericValueRangeType nvr = new NumericValueRangeType();

					// Lower and upper bound go into one array in that order, parameters and
					// values alike.
					System.Collections.ArrayList vp = new System.Collections.ArrayList();

					// Only indexes 0 and 1 are read. An operand that is neither a parameter nor a
					// value, such as a null, is dropped.
					for (int i=0; i<2;i++) {
						if (af.GetRightOperand(i).AttributeValueType == AttributeValueTypes.SCALAR_PARAMETER ) {
							NumericValueParameterType svp = new NumericValueParameterType();
							IScalarAttributeParameter sap = (IScalarAttributeParameter)af.GetRightOperand(i);
							svp.name = sap.ParameterName;
							svp.type = ntype;
							vp.Add( svp );
						} else if (af.GetRightOperand(i).AttributeValueType == AttributeValueTypes.SCALAR_VALUE) {
							NumericValueType nvt = new NumericValueType();
							nvt.type = ntype;
							nvt.Value = af.GetRightOperand(i).Double ;
							vp.Add( nvt );
						}
					}

					// If both operands are dropped, Items stays unset, but the empty range is
					// still attached below.
					if (vp.Count != 0) {
						nvr.Items = vp.ToArray();
					}
					nft.NumericValueRange = nvr;
				} else if (af.Operator.OperatorType == SimpleAttributeOperatorType.NIARY ) {
					int p = af.NumRightOperands;
					System.Collections.ArrayList vp = new System.Collections.ArrayList();
					System.Collections.ArrayList nv  = new System.Collections.ArrayList();
					// As in ToStringFilter, operands are grouped by kind into parameters, literals
					// and nulls. Each group keeps its relative order, and a group with no members
					// leaves its array unset.
					System.Collections.ArrayList nl = new System.Collections.ArrayList();

					NumericValueListType nvl = new NumericValueListType();
					for (int i=0; i<p;i++) {
						if (af.GetRightOperand(i).AttributeValueType == AttributeValueTypes.SCALAR_PARAMETER ) {
							NumericValueParameterType svp = new NumericValueParameterType();
							IScalarAttributeParameter sap = (IScalarAttributeParameter)af.GetRightOperand(i);
							svp.name = sap.ParameterName;
							svp.type = ntype;
							vp.Add( svp );
						} else if (af.GetRightOperand(i).IsNull) {
							NullType nullt = new NullType();
							nullt.type = af.GetRightOperand(i).Type.ToString();
							nl.Add( nullt );
						} else if (af.GetRightOperand(i).AttributeValueType == AttributeValueTypes.SCALAR_VALUE) {
							NumericValueType nvt = new NumericValueType();
							nvt.type = ntype;
							nvt.Value = af.GetRightOperand(i).Double ;
							nv.Add( nvt );
						}
					}

					if (vp.Count != 0) {
						nvl.NumericValueParameter = (NumericValueParameterType[])vp.ToArray(typeof(NumericValueParameterType));
					}

					if (nv.Count != 0) {
						nvl.NumericValue = (NumericValueType[])nv.ToArray(typeof(NumericValueType));
					}

					if (nl.Count != 0) {
						nvl.@null = (NullType[])nl.ToArray(typeof(NullType));
					}
					// The list is attached even when every group is empty.
					nft.NumericValueList = nvl;
				}
			}
			return nft;
		}

		public static DateFilterType ToDateFilter( ISimpleAttributeFilter af ) 
		{
			DateFilterType dft = null;
        
			if ( af != null ) {
				dft = new DateFilterType();

				DateValueExpressionType nve = new DateValueExpressionType();
				nve.AttributeName = af.LeftOperand.Name ;
				dft.DateValueExpression = nve;

				// The operator travels as its codespace string, just as in the string and numeric
				// conversions.
				dft.Operator = ToOperatorType(af.Operator);

				if (af.Operator.OperatorType == SimpleAttributeOperatorType.BINARY ) {

					if (af.GetRightOperand(0).AttributeValueType == AttributeValueTypes.SCALAR_PARAMETER ) {
						DateValueParameterType svp = new DateValueParameterType();
						IScalarAttributeParameter sap = (IScalarAttributeParameter)af.GetRightOperand(0);
						svp.name = sap.ParameterName;
						dft.DateValueParameter = svp ;
					} else if (af.GetRightOperand(0).IsNull) {
						NullType nullt = new NullType();
						nullt.type = af.GetRightOperand(0).Type.ToString();
						dft.@null = nullt ;
					} else if (af.GetRightOperand(0).AttributeValueType == AttributeValueTypes.SCALAR_VALUE) {
						// A binary date literal is sent as the operand's String value. Range and
						// list dates are instead formatted through DateTimeToStringArray.
						dft.DateValue = af.GetRightOperand(0).String ;
					}
				} else if (af.Operator.OperatorType == SimpleAttributeOperatorType.TERTIARY ) {
					int p = af.NumRightOperands;
					// Lower and upper bound go into one array in that order, parameters and
					// dates alike.
					System.Collections.ArrayList vp = new System.Collections.ArrayList();

					DateValueRangeType dvr = new DateValueRangeType();
					// Only indexes 0 and 1 are read, whatever NumRightOperands reports.
					for (int i=0; i<2;i++) {
						if (af.GetRightOperand(i).AttributeValueType == AttributeValueTypes.SCALAR_PARAMETER ) {
							DateValueParameterType svp = new DateValueParameterType();
							IScalarAttributeParameter sap = (IScalarAttributeParameter)af.GetRightOperand(i);
							svp.name = sap.ParameterName;
							vp.Add( svp );
						} else if (af.GetRightOperand(i).AttributeValueType == AttributeValueTypes.SCALAR_VALUE) {
							// A ternary date operand that is neither parameter nor value, such as
							// a null, is dropped, because ranges carry no null array.
							// Dates are sent as date-only strings; see DateTimeToStringArray.
							vp.Add( DateTimeToStringArray(new DateTime[] { af.GetRightOperand(i).DateTime })[0] );
						}
					}

					if (vp.Count != 0) {
						dvr.Items = vp.ToArray();
					}
					// The range is attached even when both bounds were dropped and Items stayed
					// unset.
					dft.DateValueRange = dvr ;
				} else if (af.Operator.OperatorType == SimpleAttributeOperatorType.NIARY ) {
					DateValueListType dvl = new DateValueListType();
					System.Collections.ArrayList vp = new System.Collections.ArrayList();
					System.Collections.ArrayList dv  = new System.Collections.ArrayList();
					System.Collections.ArrayList nl = new System.Collections.ArrayList();
					int p = af.NumRightOperands;

					for (int i=0; i<p;i++) {
						if (af.GetRightOperand(i).AttributeValueType == AttributeValueTypes.SCALAR_PARAMETER ) {
							DateValueParameterType svp = new DateValueParameterType();
							IScalarAttributeParameter sap = (IScalarAttributeParameter)af.GetRightOperand(i);
							svp.name = sap.ParameterName;
							vp.Add( svp );
						} else if (af.GetRightOperand(i).IsNull) {
							NullType nullt = new NullType();
							nullt.type = af.GetRightOperand(i).Type.ToString();
							nl.Add( nullt );
						} else if (af.GetRightOperand(i).AttributeValueType == AttributeValueTypes.SCALAR_VALUE) {
							// List dates are collected as DateTime values and converted to strings
							// together after the loop.
							dv.Add( af.GetRightOperand(i).DateTime );
						}
					}

					if (vp.Count != 0) {
						dvl.DateValueParameter = (DateValueParameterType[])vp.ToArray(typeof(DateValueParameterType));
					}
					if (dv.Count != 0) {
						DateTime[] dts = (DateTime[])dv.ToArray(typeof(DateTime));
						// Each date becomes yyyy-MM-dd text, so any time of day is dropped from
						// list values.
						dvl.DateValue = DateTimeToStringArray(dts);
					}
					if (nl.Count != 0) {
						dvl.@null = (NullType[])nl.ToArray(typeof(NullType));
					}
					dft.DateValueList = dvl;
				}
			}
			return dft;
		}

		public static BooleanFilterType ToBooleanFilter( ISimpleAttributeFilter af ) {
			BooleanFilterType bft = null;
			if ( af != null) {
				bft = new BooleanFilterType();
				String attributeName = af.LeftOperand.Name ;

				BooleanValueExpressionType bve = new BooleanValueExpressionType();
				bve.AttributeName = attributeName;
				bft.BooleanValueExpression = bve;

				// The operator is mapped the same way as for the other attribute types.
				bft.Operator = ToOperatorType(af.Operator);

				// Only binary operators get a value. For any other arity, the stub carries the
				// attribute and operator but no right operand.
				if (af.Operator.OperatorType == SimpleAttributeOperatorType.BINARY) {

					if (af.GetRightOperand(0).AttributeValueType == AttributeValueTypes.SCALAR_PARAMETER ) {
						BooleanValueParameterType bvp = new BooleanValueParameterType();
						bvp.name = af.GetRightOperand(0).ToString();
						bft.BooleanValueParameter = bvp ;
					} else if (af.GetRightOperand(0).IsNull) {
						NullType nullt = new NullType();
						nullt.type = af.GetRightOperand(0).Type.ToString();
						bft.@null = nullt ;
					} else if (af.GetRightOperand(0).AttributeValueType == AttributeValueTypes.SCALAR_VALUE) {
						// A boolean literal is sent through the Boolean property, with no type
						// name attached.
						bft.BooleanValue = af.GetRightOperand(0).Boolean ;
					}
				}
			}
			return bft;
		}

		public static FindNearestFilterType ToFindNearestFilter(INearestFilter nf)
		{
			
			FindNearestFilterType nft = null;
			if (nf !=null)
			{
				nft = new FindNearestFilterType();
			
				SpatialValueExpressionType sve = new SpatialValueExpressionType();
				sve.AttributeName = nf.GeometryAttributeColumn;

				nft.SpatialValueExpression = sve;
				// MaxResults is a string in the stub, so the candidate count is written with
				// Convert.ToString. ToNearestFilter parses it back with Convert.ToInt32.
				nft.MaxResults = Convert.ToString(nf.NumCandidates);
				
				// A null or empty Distances array leaves MaxDistance unset. ToNearestFilter reads
				// an unset array as the variant without distances.
				if( ( nf.Distances != null) && (nf.Distances.Length > 0))
				{
					nft.MaxDistance = new LengthType[ nf.Distances.Length ];
					for ( int i=0; i < nf.Distances.Length; i ++) 
					{
						nft.MaxDistance[i] = new LengthType();
						// Each distance keeps its value, and EnumMapper translates its unit into a
						// unit-of-measure string.
						nft.MaxDistance[i].Value = nf.Distances[i].Value;
						nft.MaxDistance[i].uom = ToUom(nf.Distances[i].DistanceUnitType);
					}
				}
			
				// The search geometry goes through ToGeometryType, so a circle or unlisted
				// geometry leaves it null.
				nft._Geometry = ToGeometryType(nf.Geometry);
			}
			
			return nft;
		}

		public static FindWithinDistanceFilterType  ToWithinDistanceFilter( IDistanceFilter df)
		{
			FindWithinDistanceFilterType fdft =null;
			if ( df != null )
			{
				fdft = new FindWithinDistanceFilterType();
				SpatialValueExpressionType sve = new SpatialValueExpressionType();
				sve.AttributeName = df.GeometryAttributeColumn ;
				fdft.SpatialValueExpression =sve ;

				// A single distance is sent here, unlike the array of maximum distances on a
				// nearest filter.
				LengthType lt = new LengthType();
				// df.Distance is read without a null check, so a distance filter must carry a
				// distance.
				lt.Value = df.Distance.Value;
				lt.uom = ToUom(df.Distance.DistanceUnitType);
				fdft.Distance = lt;

				fdft._Geometry = ToGeometryType(df.Geometry);
			}
			return fdft;
		}
	
		//---------------------------------------------------------

		//
		// From filter type to IFilter 
		//
		/// <summary>
		/// Used to search the filter for a spatial filter.   This method is recursive.
		/// It handles any immediate children of the type CompoundMXPFilterType.
		/// (CompoundMXPFilterType may include any of MXPNotType, BooleanFilterType, FindNearestType, 
		/// FindWithinDistanceType, NumericFilterType, SpatialFilterType, and StringFilterType.)
		/// </summary>
		/// <param name="f">Filter being examined.</param>
		/// <returns>An ISpatialFilter or null if not found.</returns>
		public static ISpatialFilter GetSpatialFilter(Object f , String defCS) 
		{
			ISpatialFilter sFilter = null;
			if (f is CompoundMXPFilterType) 
			{
				CompoundMXPFilterType cf = (CompoundMXPFilterType)f;
				// _Filter is read without a null check, so a compound stub must have a child
				// array.
				Object[] filter = cf._Filter;
				int i = 0;
				// Children are searched depth first in array order, and the loop stops at the
				// first spatial filter found, so with two spatial children only the first is
				// returned. A spatial stub with an unrecognized operator converts to null, and the
				// search moves on to the next child.
				while (i < filter.Length && sFilter==null) 
				{
					sFilter = GetSpatialFilter(filter[i], defCS);
					i++;
				}
			}
			else if (f is SpatialFilterType) 
			{
				// The SpatialFilterType overload chooses contains or overlap by the operator
				// string.
				sFilter = ToSpatialFilter((SpatialFilterType)f,defCS);
			}
			else if (f is FindNearestFilterType) 
			{
				sFilter = (INearestFilter)ToNearestFilter((FindNearestFilterType)f,defCS);
			}
			else if (f is FindWithinDistanceFilterType) 
			{
				sFilter = (IDistanceFilter)ToDistanceFilter((FindWithinDistanceFilterType)f,defCS);
			}
			// Attribute stubs, NOT stubs, unknown types and null all give null.
			return sFilter;
		}

		/// <summary>
		/// Used to search the filter for a non-spatial filter such as BooleanFilter,
		/// StringFilter, NumericFilter and the like.   This method is recursive.
		/// It handles any immediate children of the type CompoundMXPFilterType.
		/// (CompoundMXPFilterType may include any of MXPNotType, BooleanFilterType, FindNearestType, 
		/// FindWithinDistanceType, NumericFilterType, SpatialFilterType, and StringFilterType.)
		/// </summary>
		/// <param name="f">Filter being examined.</param>
		/// <returns>An ISimpleFilter or null if not found.</returns>
		public static IFilter GetAttributeFilter(Object f , String reqCS) 
		{
			IFilter aFilter = null;
			if (f is CompoundMXPFilterType) 
			{
				// Building the logical filter skips spatial children. A compound holding one
				// spatial and one attribute filter therefore yields one child.
				aFilter = ToLogicalFilter((CompoundMXPFilterType)f, reqCS);
				// With exactly one child, the logical wrapper is dropped and that child is
				// returned on its own. The cast requires the child to be a simple attribute
				// filter.
				if (aFilter.ChildrenCount == 1) 
				{
                    //we only care about the WHERE values
                    //dont have to worry about  joins since
                    // in base layer this method is used only
                    // to ge ta clause
					aFilter = (ISimpleAttributeFilter) aFilter.GetChildNode(0);	
				}

			}
			else if (f is NumericFilterType) 
			{
				// Single attribute stubs convert directly through the matching ToAttributeFilter
				// overload.
				aFilter = ToAttributeFilter((NumericFilterType)f);
			}
			else if (f is StringFilterType) 
			{
				aFilter = (ISimpleAttributeFilter)ToAttributeFilter((StringFilterType)f);
			}
			else if (f is BooleanFilterType) 
			{
				aFilter = ToAttributeFilter((BooleanFilterType)f);
			}
			else if (f is DateFilterType) 
			{
				aFilter = ToAttributeFilter((DateFilterType)f);
			}
			// Spatial, NOT and unknown stubs give null.
			return aFilter;
		}

		// -------------------conversion utils------------

		// geometry-to-filter
		public static AbstractGeometryType ToGeometryType( Geometry geom)
		{
			AbstractGeometryType ag = null;
			if ( geom != null )
			{
				// Each supported geometry converts itself through its own toXLS method, and this
				// method only picks the branch.
				if (geom is Point) 
				{
					ag = ((Point)geom).toXLS();
				}
				else if (geom is Polygon )
				{
					ag = ((Polygon)geom).toXLS();
				}
				else if (geom is com.teltatro.miaware.clientsdk.common.geometry.Envelope)
				{
					EnvelopeType e = ((com.teltatro.miaware.clientsdk.common.geometry.Envelope)geom).toXLS();
					ag = e;
				}
				else if (geom is MultiPolygon)
				{
					ag =((MultiPolygon)geom).toXLS();
				}
				else if (geom is Ellipse)
				{
					ag = ((Ellipse)geom).toXLS();
				}
				else if (geom is CircularArc)
				{
					ag = ((CircularArc)geom).toXLS();
				}
				else if (geom is CircleByCenterPoint)
				{
					// circles are not converted
					ag = null;
				}
				else if (geom is LineString)
				{
					// Line strings are the last kind tested. A geometry matching no branch falls
					// through with a null result.
					ag = ((LineString)geom).toXLS();
				}
			}
			// Null is returned for a null input, for a circle, or for any geometry kind not
			// listed.
			return ag;
		}

		/// <summary>
		/// Used to convert a filter geometry into a useable Geometry for MXP
		/// </summary>
		/// <param name="geom">geometry in filter format</param>
		/// <returns>geometry to be used in MXP</returns>
		public static Geometry ToGeometry(AbstractGeometryType geom, String defCS)
		{
			
			Geometry g = null;
			
			if (geom != null ) 
			{
				// Each branch wraps the stub in the matching SDK geometry and then overwrites its
				// SRS name with defCS, so the coordinate system of every geometry built here is
				// the caller's, whatever the stub carried.
				if (geom is PointType) 
				{
					g = new Point((PointType)geom);
					((Point)g).SrsName = defCS;
				} 
				else if (geom is PolygonType) 
				{
					g= new Polygon((PolygonType)geom);
					((Polygon)g).srsName = defCS;
				} 
				else if (geom is MultiPolygonType ) 
				{
					g = new MultiPolygon((MultiPolygonType)geom);
					((MultiPolygon)g).SrsName = defCS;
				} 
				else if (geom is EllipseType ) 
				{
					g = new Ellipse((EllipseType)geom);
					((Ellipse)g).SrsName = defCS;
				} 
				else if (geom is CircularArcType ) 
				{
					g = new CircularArc((CircularArcType)geom);
					((CircularArc)g).SrsName = defCS;
				} 
				else if (geom is LineStringType ) 
				{
					g = new LineString((LineStringType)geom);
					((LineString)g).SrsName = defCS;
				} 
				else if (geom is EnvelopeType ) 
				{
					g = new com.teltatro.miaware.clientsdk.common.geometry.Envelope((EnvelopeType)geom);
					((com.teltatro.miaware.clientsdk.common.geometry.Envelope)g).srsName = defCS;
				} 
				else if (geom is LinearRingType ) 
				{
					g = new LinearRing((LinearRingType)geom);
					((LinearRing)g).SrsName = defCS;
				} 
			}
			// Unlisted stub types and null return null. LinearRing has a branch here but none in
			// ToGeometryType, and circles are handled the other way round, so the two methods are
			// not exact inverses.
			return g;
		}

		public static String ToOperatorType(SimpleAttributeOperator op)
		{
			// Attribute operators travel as this codespace string.
			// SimpleAttributeOperator.GetOperator turns the string back into an operator in the
			// ToAttributeFilter overloads.
			return op.TeltaTroCodespaceString;
		}
	
		public static ILogicalFilter ToLogicalFilter( CompoundMXPFilterType cft , String reqCS)
		{
			ILogicalFilter lf = null;
			if (cft!=null)
			{
				// The stub's operator string is mapped back with
				// LogicalFilterOperator.GetOperator, the inverse of the codespace string that
				// ToCompoundFilter writes.
				lf = new LogicalFilterImpl(LogicalFilterOperator.GetOperator(cft.Operator));
				// _Filter is read without a null check, so a compound stub must have a child
				// array, even an empty one.
				Object[] filters = cft._Filter ;
				
				for ( int i=0; i < filters.Length; i++)
				{
					IFilter childFilter = null;

					// Children are converted and added in array order, and nested compounds
					// recurse with the same reqCS.
					if ( filters[i] is NumericFilterType ) 
					{
						childFilter = ToAttributeFilter( (NumericFilterType)filters[i] );
					} 
					else if  ( filters[i] is StringFilterType) 
					{
						childFilter = ToAttributeFilter( (StringFilterType)filters[i] );
					} 
					else if  ( filters[i] is BooleanFilterType) 
					{
						childFilter = ToAttributeFilter( (BooleanFilterType)filters[i] );
					} 
					else if  ( filters[i] is DateFilterType) 
					{
						childFilter = ToAttributeFilter( (DateFilterType)filters[i] );
					} 
					else if  ( filters[i] is CompoundMXPFilterType) 
					{
						childFilter = ToLogicalFilter( (CompoundMXPFilterType)filters[i] , reqCS);
					}
					else if  ( filters[i] is MXPNotType) 
					{
						childFilter = ToNotFilter( (MXPNotType)filters[i] ,reqCS);
					} 
					else if ((filters[i] is FindNearestFilterType) || 
						( filters[i] is FindWithinDistanceFilterType ) ||
						(filters[i] is SpatialFilterType))
					{
						// do nothing
						// continue for others
					} 
					else 
					{
						// A child type outside the listed attribute, logical, NOT and spatial stub
						// types aborts the whole conversion, including the children already added.
						throw new Exception("UNSUPPORTED_FILTER_TYPE: "+ filters[i].GetType() );
					}
					
					// Spatial children leave childFilter null and are skipped, which separates the
					// attribute parts from the spatial ones. The result can therefore have fewer
					// children than the stub.
					if ( childFilter != null) 
					{
						lf.AddFilter(childFilter);
					}
				}
	
			}
			return lf;
		}

		public static ISpatialFilter ToSpatialFilter( SpatialFilterType sft , String defCS )
		{
			ISpatialFilter sf = null;
			if (sft != null ) 
			{
				// Matching ignores case, as in ToFilter(Object, String), and an operator equal to
				// neither constant returns null. Operator is read without a null check.
				if (sft.Operator.ToUpper().Equals(CONTAINS_OP.ToUpper())) 
				{
					sf = ToContainsFilter(sft, defCS);
				} 
				else if (sft.Operator.ToUpper().Equals(OVERLAPS_OP.ToUpper())) 
				{
					 sf = ToOverlapFilter(sft, defCS);
				}
			}
			return sf;
		}

		public static IOverlapFilter ToOverlapFilter( SpatialFilterType sft , String defCS )
		{
			IOverlapFilter of = null;
			if (sft != null ) 
			{
				// SpatialValueExpression is dereferenced directly, so it must be present. The
				// geometry may be null, because ToGeometry passes null through.
				of = new OverlapFilterImpl( sft.SpatialValueExpression.AttributeName , ToGeometry( sft._Geometry ,defCS ) ) ;
			}
			return of;
		}

		public static IContainsFilter ToContainsFilter( SpatialFilterType sft , String defCS )
		{
			IContainsFilter cf = null;
			if (sft != null ) 
			{
				// Built the same way as ToOverlapFilter, except that this creates a contains
				// filter.
				cf = new ContainsFilterImpl( sft.SpatialValueExpression.AttributeName , ToGeometry( sft._Geometry,defCS )) ;
			}
			return cf;
		}

		public static INearestFilter ToNearestFilter( FindNearestFilterType nft , String reqCS )
		{
			INearestFilter nf = null;
			if ( nft != null ) 
			{
				// Convert.ToInt32 on a string throws FormatException for non-numeric text and
				// returns 0 for a null string.
				int pNC = Convert.ToInt32( nft.MaxResults  );
				// Any negative count means no limit. For example, a MaxResults of "-1" gives
				// Int32.MaxValue, while "0" stays 0.
				int numCandidates = pNC < 0 ? Int32.MaxValue : pNC ;
				// When distances are present, the constructor that takes them is used. Otherwise
				// the distance-free constructor is used.
				if ( nft.MaxDistance != null && nft.MaxDistance.Length>0) 
				{
					// rtreeindex
					Distance[] d = new Distance[nft.MaxDistance.Length];
					for (int i=0; i <nft.MaxDistance.Length ; i++) 
					{
						// Each LengthType becomes a Distance with its unit string mapped back to a
						// DistanceUnitType.
						d[i] = ToDistance(nft.MaxDistance[i]);
					}

					nf = new NearestFilterImpl( nft.SpatialValueExpression.AttributeName , 
						ToGeometry( nft._Geometry ,reqCS) ,
						d , numCandidates );
				} 
				else 
				{
					// rtree
					nf = new NearestFilterImpl( nft.SpatialValueExpression.AttributeName , 
						ToGeometry( nft._Geometry ,reqCS) ,numCandidates);
				}
			}
			return nf;
		}

		public static IDistanceFilter ToDistanceFilter( FindWithinDistanceFilterType dft,String reqCS) 
		{
			IDistanceFilter df = null;
			if ( dft != null ) 
			{
				// ToDistance dereferences the LengthType, so a within-distance stub must carry a
				// distance.
				Distance d = ToDistance(dft.Distance);
				df = new DistanceFilterImpl( dft.SpatialValueExpression.AttributeName ,
					ToGeometry(dft._Geometry,reqCS) ,d);
			}
			return df;
		}

		public static ISimpleAttributeFilter ToAttributeFilter( BooleanFilterType bft ) 
		{
			ISimpleAttributeFilter af = null;
			if (bft != null )
			{
				BooleanValueExpressionType bve = bft.BooleanValueExpression;
				ScalarAttributeDefinitionImpl sd = new ScalarAttributeDefinitionImpl(bve.AttributeName,ScalarAttributeType.BOOLEAN);
				IScalarAttributeValue sv = null;
				// Exactly one right operand is built, in the priority order parameter, null,
				// literal. When neither a parameter nor a null is set, the BooleanValue field is
				// used.
				if (bft.BooleanValueParameter!=null) 
				{
					sv = new ScalarAttributeParameterImpl(bft.BooleanValueParameter.name,ScalarAttributeType.BOOLEAN);
				} 
				else if (bft.@null!=null) 
				{
					// A null is built from the BOOLEAN type alone, with no value.
					sv = new ScalarAttributeValueImpl(ScalarAttributeType.BOOLEAN);
				} 
				else 
				{
					sv = new ScalarAttributeValueImpl(bft.BooleanValue);
				}
				
				// The operator string is mapped back to a SimpleAttributeOperator for the rebuilt
				// filter.
				af = new SimpleAttributeFilterImpl(sd, 
					sv , 
					SimpleAttributeOperator.GetOperator(bft.Operator));
			}
			return af;
		}

		public static ISimpleAttributeFilter ToAttributeFilter( DateFilterType dft ) 
		{
			ISimpleAttributeFilter af = null;
			if (dft != null )
			{
				ScalarAttributeDefinitionImpl sd = new ScalarAttributeDefinitionImpl(dft.DateValueExpression.AttributeName,ScalarAttributeType.DATE);
				IScalarAttributeValue sv = null;
				System.Collections.ArrayList values = null;
				// DateValue is checked on its own, outside the chain that follows. If
				// DateValueParameter is also set, the parameter replaces this value, and if a
				// range or list is set, values is used and this sv is ignored.
				if (dft.DateValue!=null) 
				{
					// DateValue is sent as a string in form of yyyy-mm-dd
					sv = new ScalarAttributeValueImpl(XmlConvert.ToDateTime(dft.DateValue));
				} 
				// From here on only one of parameter, range, list, DateList, DateRange or null is
				// taken, in that order.
				if (dft.DateValueParameter!=null) 
				{
					sv = new ScalarAttributeParameterImpl(dft.DateValueParameter.name,ScalarAttributeType.DATE);
				} 
				else if (dft.DateValueRange!=null) 
				{
					// Range items mix parameters and date strings in lower-then-upper order, as
					// ToDateFilter writes them.
					values = new System.Collections.ArrayList(2); 
					object[] p = dft.DateValueRange.Items;
					if (p!=null) 
					{
						for (int i=0; i<p.Length ; i++) 
						{
							if (p[i] is DateValueParameterType)
							{
								sv = new ScalarAttributeParameterImpl(((DateValueParameterType)p[i]).name,ScalarAttributeType.DATE);
							}
							else
							{
								// Any item that is not a parameter is cast to String and parsed
								// with XmlConvert.ToDateTime, so it must be XML date text.
								sv = new ScalarAttributeValueImpl(XmlConvert.ToDateTime((String)p[i]));
							}
							values.Add( sv );
						}
						// Clearing sv makes the final step use the values array and not the last
						// item built.
						sv = null;
					}
					sv = null;
				} 
				else if (dft.DateValueList!=null) 
				{
					values = new System.Collections.ArrayList(5); 
					// Dates are parsed first, then parameters, then nulls, so the rebuilt operand
					// list is grouped by kind in that order rather than in the order of the
					// original operands.
					DateTime [] dts = StringToDateTimeArray(dft.DateValueList.DateValue);
					if (dts != null ) 
					{
						for (int i=0; i < dts.Length; i++)
						{
							sv = new ScalarAttributeValueImpl(dts[i]);
							values.Add( sv );
						}
						sv = null;
					}

					if (dft.DateValueList.DateValueParameter != null ) 
					{
						DateValueParameterType[] p = dft.DateValueList.DateValueParameter;
						if (p!=null)
						{
							for (int i=0; i<p.Length ; i++)
							{
								sv = new ScalarAttributeParameterImpl(p[i].name,ScalarAttributeType.DATE);
								values.Add( sv );
							}
							sv = null;
						}
					}

					if (dft.DateValueList.@null!=null) 
					{
						NullType[] nt = dft.DateValueList.@null;
						if (nt!=null)
						{
							for (int i=0; i<nt.Length ; i++)
							{
								// A date null is built from a null string together with the DATE
								// type.
								sv = new ScalarAttributeValueImpl((String)null,ScalarAttributeType.DATE);
								values.Add( sv );
							}
							sv = null;
						}
					}
					sv = null;
				} 
				else if (dft.DateList!=null) 
				{
					// DateList and DateRange are rejected with an exception that names the element
					// to use instead.
					throw new miAwareException ("Unsupported Element: DateList, use DateValueList");
				} 
				else if (dft.DateRange!=null) 
				{
					throw new miAwareException ("Unsupported Element: DateRange, use DateValueRange");
				}
				else if (dft.@null != null) 
				{
					// A bare null element gives a single untyped DATE null operand.
					sv = new ScalarAttributeValueImpl(ScalarAttributeType.DATE);
				}

				// A range or list gives a multi-operand filter from values. Every other case
				// builds a single-operand filter from sv, which may be null when the stub carries
				// no value.
				if (values!= null ) 
				{
					IScalarAttributeValue[] osv = (IScalarAttributeValue[])values.ToArray(typeof(IScalarAttributeValue));
					af = new SimpleAttributeFilterImpl(sd, 
						osv,
						SimpleAttributeOperator.GetOperator(dft.Operator));
				} 
				else 
				{
					af = new SimpleAttributeFilterImpl(sd, 
						sv,
						SimpleAttributeOperator.GetOperator(dft.Operator));
				}
			}
			return af;
		}

		
		public static ISimpleAttributeFilter ToAttributeFilter( NumericFilterType nft ) 
		{
			ISimpleAttributeFilter af = null;
			if ( nft!=null ) 
			{
				NumericValueExpressionType nve = nft.NumericValueExpression;
				// Unlike the other attribute overloads, the attribute type is not fixed. It is
				// recovered from the type names carried on the values and filled in by whichever
				// branch runs.
				ScalarAttributeType type  = null;

				IScalarAttributeValue sv= null;

				System.Collections.ArrayList values = null;

				if (nft.NumericValue!=null) 
				{
					NumericValueType nvt = nft.NumericValue;
					type = ToAttributeType(nvt.type);
					// The double is first rendered as text according to its type, with integer
					// values truncated, and then handed over together with that type.
					String NumericValue = ToNumericValue(nvt.Value,nvt.type);
					sv = new ScalarAttributeValueImpl(NumericValue,
						ToAttributeType(nvt.type));
				}
				else if (nft.NumericValueParameter!=null) 
				{
					type = ToAttributeType(nft.NumericValueParameter.type);
					sv = new ScalarAttributeParameterImpl(nft.NumericValueParameter.name,type);
				} 
				else if (nft.NumericValueList!=null) 
				{
					values = new System.Collections.ArrayList(5); 

					NumericValueListType nvl = nft.NumericValueList;
					if (nvl.NumericValue!=null && nvl.NumericValue.Length>0) 
					{
						NumericValueType [] nv = nvl.NumericValue;
						// type is first taken from the first literal and then overwritten by each
						// parameter's type in the loop below. When parameters are present, the
						// last parameter therefore decides the attribute type.
						type = ToAttributeType(nv[0].type);
						if (nv!=null) 
						{
							for (int i=0; i < nv.Length; i++)
							{
								String rs = ToNumericValue(nv[i].Value,nv[i].type);
								sv = new ScalarAttributeValueImpl(rs, ToAttributeType(nv[i].type));
								values.Add( sv );
							}
							sv = null;
						}
					}

					// Parameters follow the literals, so the rebuilt list is grouped as literals,
					// parameters, nulls.
					if (nvl.NumericValueParameter!=null && nvl.NumericValueParameter.Length>0) 
					{
						NumericValueParameterType[] np = nvl.NumericValueParameter;
						if (np!=null) 
						{
							for (int i=0; i<np.Length ; i++)
							{
								type = ToAttributeType(np[i].type);
								sv = new ScalarAttributeParameterImpl(np[i].name,type);
								values.Add( sv );
							}
							sv = null;
						}
					}

					if (nvl.@null!=null && nvl.@null.Length>0) 
					{
						NullType[] nu = nvl.@null;
						if ( nu != null ) 
						{
							for (int i=0; i<nu.Length; i++)
							{
								// Each null gets its own type name but does not change type.
								sv = new ScalarAttributeValueImpl(ToAttributeType(nu[i].type));
								values.Add( sv );
							}
							sv = null;
						}
					}

					sv = null;

				} 
				else if (nft.NumericValueRange!=null) 
				{
					// Range items are rebuilt in their stored order, lower bound then upper.
					values = new System.Collections.ArrayList(2); 
					NumericValueRangeType nvr = nft.NumericValueRange;
					if (nvr.Items!=null && nvr.Items.Length>0) 
					{
						object[] np = nvr.Items;
						for (int i=0; i<np.Length ; i++)
						{
							if (np[i] is NumericValueType)
							{
								type = ToAttributeType(((NumericValueType)np[i]).type);
								// Range literals keep their double value directly, without the
								// ToNumericValue text step used for single and list values.
								sv = new ScalarAttributeValueImpl(((NumericValueType)np[i]).Value);
							}
							else
							{
								// Any item that is not a NumericValueType is cast as a parameter,
								// so range items must be one of these two types.
								type = ToAttributeType(((NumericValueParameterType)np[i]).type);
								sv = new ScalarAttributeParameterImpl(((NumericValueParameterType)np[i]).name,type);
							}
							values.Add( sv );
						}
						sv = null;
					}
				}
				else if (nft.@null!= null) 
				{
					// A bare null takes its attribute type from the null's own type name.
					type = ToAttributeType(nft.@null.type);
					sv = new ScalarAttributeValueImpl(type);
				}
				else if (nft.NumericList!=null) 
				{
					// NumericList and NumericRange are rejected, and each message names the
					// element to use instead.
					throw new miAwareException ("UnsupportedElement: NumericList, use NumericValueList");
				} 
				else if (nft.NumericRange!=null) 
				{
					throw new miAwareException ("Unsupported Element: NumericRange, use NumericValueRange");
				}

				// When no branch set type, for example for a list holding only nulls or a range
				// with no items, the definition is built with a null type.
				ScalarAttributeDefinitionImpl sd = 
					new ScalarAttributeDefinitionImpl(nve.AttributeName,
					type);

				// A list or range becomes a multi-operand filter. A single value, parameter or
				// null becomes a one-operand filter.
				if (values!=null) 
				{
					IScalarAttributeValue[] osv  = (IScalarAttributeValue[])values.ToArray(typeof(IScalarAttributeValue));
					af = new SimpleAttributeFilterImpl(sd,osv, SimpleAttributeOperator.GetOperator(nft.Operator));
				} 
				else 
				{
					af = new SimpleAttributeFilterImpl(sd,sv, SimpleAttributeOperator.GetOperator(nft.Operator));
				}
			}
			return af;
		}

		public static ISimpleAttributeFilter ToAttributeFilter( StringFilterType sft ) 
		{
			ISimpleAttributeFilter af = null;
			if ( sft!=null ) 
			{
				StringValueExpressionType sve = sft.StringValueExpression;
				ScalarAttributeDefinitionImpl sd = new ScalarAttributeDefinitionImpl(sve.AttributeName,ScalarAttributeType.STRING);
				IScalarAttributeValue sa = null;
				System.Collections.ArrayList values = null; 
				// An empty StringValue counts as absent and falls through to the parameter, list,
				// range and null checks.
				if (sft.StringValue!=null && sft.StringValue.Length>0) 
				{
					sa = new ScalarAttributeValueImpl(sft.StringValue);
				} 
				else if ( sft.StringValueParameter != null && sft.StringValueParameter.name != null && sft.StringValueParameter.name.Length>0) 
				{
					// A parameter with a null or empty name likewise counts as absent.
					sa = new ScalarAttributeParameterImpl(sft.StringValueParameter.name,ScalarAttributeType.STRING);
				} 

				else if ( sft.StringValueList != null )
				{
					// A list with none of its three arrays set leaves values null, which gives a
					// single-operand filter with no value.
					if ( sft.StringValueList.StringValue!= null ||
						sft.StringValueList.StringValueParameter != null ||
						sft.StringValueList.@null != null )
					{
						// Literals, then parameters, then nulls are appended, so the rebuilt
						// operand order is grouped by kind.
						values = new System.Collections.ArrayList(5);
						StringValueList svl = sft.StringValueList;
						if ( svl.StringValue != null ) 
						{
							String[] s = svl.StringValue;
							if (s!=null) 
							{
								for (int i=0; i < s.Length; i++)
								{
									sa = new ScalarAttributeValueImpl(s[i]);
									values.Add( sa );
								}
								sa = null;
							}
						}

						if ( svl.StringValueParameter != null ) 
						{
							StringValueParameterType[] sp = svl.StringValueParameter;
							if (sp!=null) 
							{
								for (int i=0; i<sp.Length ; i++)
								{
									sa = new ScalarAttributeParameterImpl(sp[i].name,ScalarAttributeType.STRING);
									values.Add( sa );
								}
								sa = null;
							}
						}

						// Each null entry becomes a STRING null without a value, and the entry's
						// own type text is not read.
						if ( svl.@null != null ) 
						{
							NullType[] nt = svl.@null;
							for (int i=0; i<nt.Length ; i++)
							{
								sa = new ScalarAttributeValueImpl(ScalarAttributeType.STRING);
								values.Add( sa );
							}
							sa = null;
						}
					} 
				} 
				
				else if ( sft.StringValueRange != null ) 
				{
					// A range with no Items leaves values null and falls to the single-operand
					// path with no value.
					if ( sft.StringValueRange.Items != null )
					{
						values = new System.Collections.ArrayList(2);
						object[] sp = sft.StringValueRange.Items;
						for (int i=0; i<sp.Length ; i++)
						{
							if (sp[i] is StringValueParameterType)
							{
								sa = new ScalarAttributeParameterImpl(((StringValueParameterType)sp[i]).name,ScalarAttributeType.STRING);
							}
							else
							{
								// Range items that are not parameters must be strings, which
								// matches what ToStringFilter writes.
								sa = new ScalarAttributeValueImpl((String)sp[i]);
							}
							values.Add( sa );
						}
						sa = null;
					} 
				} 

				else if ( sft.@null != null && sft.@null.type != null && sft.@null.type.Length > 0 )
				{
					// this means we search all NULL values
					sa = new ScalarAttributeValueImpl(ScalarAttributeType.STRING);
				}

				// In both cases the operator string is mapped back with
				// SimpleAttributeOperator.GetOperator.
				if (values!= null )

				{
					IScalarAttributeValue[] osv = (IScalarAttributeValue[])values.ToArray(typeof(IScalarAttributeValue));
					af = new SimpleAttributeFilterImpl(sd, 
						osv,
						SimpleAttributeOperator.GetOperator(sft.Operator));
				} 
				else 
				{
					af = new SimpleAttributeFilterImpl(sd, 
						sa,
						SimpleAttributeOperator.GetOperator(sft.Operator));
				}
			}
			return af;
		}

		public static ILogicalFilter ToNotFilter( MXPNotType nt , String reqCS)
		{
			ILogicalFilter lf = null;
			if (nt != null) 
			{
				lf = new LogicalFilterImpl(LogicalFilterOperator.NOT);
				// The single child goes through ToFilter(Object, String), so a child of an
				// unrecognized type passes null to AddFilter.
				IFilter index = ToFilter(nt._Filter ,reqCS);
				lf.AddFilter(index);
			}
			return lf;
		}

		public static String ToNumericValue(double num ,String numericType ) 
		{
			String rs = null;
			ScalarAttributeType sa = ToAttributeType(numericType);
			// The text form depends on the declared type. DOUBLE uses the default double-to-string
			// conversion, and INTEGER casts to int first, which truncates toward zero, so 3.7
			// becomes "3" and -3.7 becomes "-3".
			if (sa == ScalarAttributeType.DOUBLE)
			{
				rs = num+"";
			} 
			else if (sa == ScalarAttributeType.INTEGER ) 
			{
				double d = num;
				rs = Convert.ToString((int)d);
			} 
			else 
			{
				// Any type name that does not map to DOUBLE or INTEGER throws, so numeric single
				// and list literals must carry one of these two types.
				throw new miAwareException( "InvalidNumericType:"+num+", "+numericType );
			}
			return rs;
		}

		public static ScalarAttributeType ToAttributeType( String type)
		{
			// Type names map to a ScalarAttributeType through its GetType lookup. ToNumericFilter
			// writes these names with ToString.
			return ScalarAttributeType.GetType(type);
		}

		//-------------- HELPERS ------------

		protected internal static bool HasNull ( ISimpleAttributeFilter filter )  
		{
			bool hasNull = false;
			// A filter with no right operands has no null.
			if ( filter.NumRightOperands == 0) 
			{
				return hasNull;
			}
			// The loop stops at the first null operand.
			for ( int i=0; i<filter.NumRightOperands ; i++) 
			{
				if (filter.GetRightOperand(i).IsNull) 
				{
					hasNull = true; break;
				}
			}
			return hasNull ; 
		}
	
		protected internal static bool HasSpatialFilter(Object ft)
		{
			bool spatial = false;
			if (ft != null ) {
				// A compound stub is searched recursively and stops at the first spatial child.
				// NOT stubs are not looked into, so a spatial filter under a NOT is not reported
				// by this overload.
				if ( ft is CompoundMXPFilterType )
				{
					CompoundMXPFilterType cf = (CompoundMXPFilterType)ft;
					// _Filter is read without a null check, so a compound stub must have a child
					// array.
					Object[] filters = cf._Filter;

					for ( int i=0; i <filters.Length && !spatial ;i++) 
					{
						spatial = HasSpatialFilter(filters[i]);
					}
				} 
				else if (ft is FindNearestFilterType ||
					ft is FindWithinDistanceFilterType ||
					ft is SpatialFilterType )
				{
					spatial = true;
				}
			}
			return spatial;
		}

		protected internal static bool HasSimpleSpatialFilter(Object ft)
		{
			bool spatial = false;
			if (ft != null ) 
			{
				// Unlike HasSpatialFilter(Object), this does not recurse, so a compound stub
				// returns false even when its children are spatial.
				if (ft is FindNearestFilterType ||
					ft is FindWithinDistanceFilterType ||
					ft is SpatialFilterType )
				{
					spatial = true;
				}
			}
			return spatial;
		}
	
		protected internal static bool HasSpatialFilter(IFilter f)
		{
			bool spatial = false;
			if ( f != null )  {
				FilterType type = f.FilterType;
				// Contains, distance, nearest and overlap tags are spatial. A logical filter is
				// spatial when any child is, and a simple attribute filter never is.
				if (type == FilterType.CONTAINS_FILTER  ) 
				{
					spatial = true;
				} 
				else if (type == FilterType.DISTANCE_FILTER )
				{
					spatial = true;
				} 
				else if (type == FilterType.LOGICAL_FILTER ) 
				{
					ILogicalFilter lf = (ILogicalFilter )f ;
					for ( int i=0; i< lf.ChildrenCount ;i++) 
					{
						spatial = HasSpatialFilter(lf.GetChildNode(i));
						// The search stops at the first spatial child found.
						if (spatial) break;
					}
				} 
				else if (type == FilterType.NEAREST_FILTER) 
				{
					spatial = true;
				} 
				else if (type == FilterType.OVERLAP_FILTER ) 
				{
					spatial = true;
				}
			}
			return spatial;
		}

		/// <summary>
		/// Recurses through logical filters and checks simple attribute filters. Any other filter
		/// type returns false from this overload.
		/// </summary>
		protected internal static bool HasParameters( IFilter f)
		{
			bool hasParameters = false;
			if ( f != null )  
			{
				FilterType type = f.FilterType;
				if (type == FilterType.LOGICAL_FILTER ) 
				{
					ILogicalFilter lf = (ILogicalFilter )f ;
					for ( int i=0; i< lf.ChildrenCount ;i++) 
					{
						// The search stops at the first child that holds a parameter.
						hasParameters = HasParameters(lf.GetChildNode(i));
						if (hasParameters) break;
					}
				}
				else if (type == FilterType.SIMPLE_ATTRIBUTE_FILTER )
				{
					hasParameters = HasParameters((ISimpleAttributeFilter)f);
				}
			}
			return hasParameters;
		}
		
		protected internal static bool HasParameters( ISimpleAttributeFilter filter)  
		{

			bool hasParams = false;
			if ( filter.NumRightOperands == 0) 
			{
				return hasParams;
			}

			// Returns true as soon as one right operand is a parameter. Literals and nulls never
			// count.
			for ( int i=0; i<filter.NumRightOperands ; i++) 
			{

				if (filter.GetRightOperand(i).AttributeValueType==AttributeValueTypes.SCALAR_PARAMETER ) 
				{
					hasParams = true; break;
				}
			}
			return hasParams ; 
		}

		// ----- utils ----

		private static String ToUom( DistanceUnitType du)
		{
			// Translates the SDK unit enum into the unit-of-measure string that LengthType
			// carries. ToDistanceUnit maps the other way.
			return EnumMapper.MapDistanceUnit(du); 
		}

		private static DistanceUnitType ToDistanceUnit( String lu)
		{
			return EnumMapper.MapDistanceUnit(lu); 
		}

		private static Distance ToDistance( LengthType lt)
		{
			// lt is dereferenced, so a null LengthType cannot be converted.
			return new Distance(lt.Value,ToDistanceUnit(lt.uom)) ;
		}

		private static Distance ToDistance( double distance,DistanceUnitType du)
		{
			return new Distance(distance ,du );
		}

		/*
		* Converts an Object array to a Date[]
		*/
		private static DateTime[] ConvertToDateTime(Object[] obj) {
			DateTime[] dates = null;
			if (obj != null) {
				dates = new DateTime[obj.Length];
				for (int i=0; i<obj.Length;i++) {
					// Each element is unboxed, so every item must be a boxed DateTime or the cast
					// throws InvalidCastException. A null input returns null.
					dates[i] = (DateTime)obj[i];
				}
			}

			return dates;
		}

		/*
		* Converts a Date array to an Object array.
		*/
		private static Object[] ConvertToObjectArray(DateTime[] dates) {
			Object[] obj = null;
			if (dates != null) {
				obj = new Object[dates.Length];
				for (int i=0; i<dates.Length;i++) {
					// Each date is boxed into the object array, and a null input returns null.
					obj[i] = dates[i];
				}
			}

			return obj;
		}

		/*
		* Converts a Date array into an array of Strings.
		*/
		private static String[] DateTimeToStringArray(DateTime[] dates) {
			String[] dateStr = null;
			// A null or empty array returns null rather than an empty array. The range branch of
			// ToDateFilter passes a one-element array and reads index 0.
			if (dates != null && dates.Length>0) {
				dateStr = new String[dates.Length];
				for (int i=0; i<dates.Length;i++) {
					// Only the calendar date is kept. The time of day is dropped, and the pattern
					// gives a four-digit year, a two-digit month and a two-digit day.
					dateStr[i] = dates[i].ToString("yyyy-MM-dd");
				}
			}

			return dateStr;
		}

		/*
		* Converts an array of Strings to a Date array.
		* Each String should be an XML date such as yyyy-MM-dd	
		*/
		private static DateTime[] StringToDateTimeArray(String[] dateStrs) {
			DateTime[] dates = null;
			// A null or empty array returns null, which ToAttributeFilter(DateFilterType) checks
			// before looping.
			if (dateStrs != null && dateStrs.Length>0) {
				dates = new DateTime[dateStrs.Length];
				for (int i=0; i<dates.Length;i++) {
					// XmlConvert.ToDateTime throws FormatException for text that is not an XML
					// date or date-time.
					dates[i] = XmlConvert.ToDateTime(dateStrs[i]) ;
				}
			}

			return dates;
		}
	}
}
