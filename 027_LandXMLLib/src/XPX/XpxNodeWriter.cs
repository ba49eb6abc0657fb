/*
 * Turns one pipe-network structure into a block of XPX text lines. It writes a NODE line with the
 * name and plan coordinates, then DATA lines keyed by that name. Storage, outfall, inlet capacity
 * and up to five runoff catchments each add their own lines. A node with neither hydraulic nor
 * hydrology data gets only a non-storage flag. Lengths and areas go through the context's unit
 * converter when the unit keys taken from the LandXML ask for it, and are otherwise written as
 * read. The shared context supplies the converter and a running node counter used to name unnamed
 * nodes.
 */
using System;
using System.Globalization;
using System.Text;
using LandXmlLib.Callbacks;
using LandXmlLib.LandXMLClasses;
using LandXmlLib.LandXMLClasses.PipeNetworks.Structs;
using LandXmlLib.LandXMLClasses.PipeNetworks.Structs.xpswmmStructs;
using LandXmlLib.Unit;
using LandXMLLib;

namespace LandXmlLib.XPX
{
	public class XpxNodeWriter : IXpxObjectWriter<Struct>
	{
		/// <summary>
		/// Writes a DEPC line coding the depth criterion: Yc gives 1, Yn gives 2 and any other
		/// value gives 0.
		/// </summary>
		public void ExportDepthCriterion(DepthCriterion criterion, string nodeName, System.IO.TextWriter writer)
		{
			writer.WriteLine(string.Format("DATA DEPC \"{0}\" 0 1 {1}", nodeName, criterion switch
			{
				DepthCriterion.Yc => 1,
				DepthCriterion.Yn => 2,
				_ => 0
			}));
		}

		public void Export(Struct node, LandXmlReader landXml, IXpxWriterContext context, System.IO.TextWriter writer)
		{
			// The unit keys decide which branch is taken for every length and area below. Linear
			// values use the Linear key and areas use the Area key.
			var unitKeys = UnitConverterHelper.CreateUnitStringKeys(landXml);
			writer = writer ?? throw new ArgumentNullException("writer");
			node = node ?? throw new ArgumentNullException("node");
			context = context ?? throw new ArgumentNullException("context");
			// A null converter is refused up front because the conversion branches below call it.
			if (context.UnitConverter == null)
			{
				throw new ArgumentNullException("UnitConverter");
			}

			// The NODE header is written without a line end, so the name and coordinates follow on
			// the same line.
			writer.Write("NODE 134 ");
			// The counter advances for every node, named or not. So if the third node exported
			// with this context has no name, it becomes NUnk3.
			context.IncrementNodeId();

			string name = node.Name ?? string.Format("NUnk{0}", context.NodeId);
			writer.Write("\"" + name + "\" ");

			double x, y, invertElev, rimElev;

			// East feeds x and North feeds y; a missing coordinate becomes 0 through
			// GetValueOrDefault. The sump elevation later goes to the Z line and the rim elevation
			// to GRELEV.
			if (unitKeys.ConvertLinear)
			{
				x = context.UnitConverter.ConvertSize(
					node.Center.East.GetValueOrDefault(), unitKeys.Linear, ConversionType_t.INCH_FEET);

				y = context.UnitConverter.ConvertSize(
					node.Center.North.GetValueOrDefault(), unitKeys.Linear, ConversionType_t.INCH_FEET);

				invertElev = context.UnitConverter.ConvertSize(
					node.ElevSump, unitKeys.Linear, ConversionType_t.INCH_FEET);

				rimElev = context.UnitConverter.ConvertSize(
					node.ElevRim, unitKeys.Linear, ConversionType_t.INCH_FEET);
			}
			else
			{
				x = node.Center.East.GetValueOrDefault();
				y = node.Center.North.GetValueOrDefault();
				invertElev = node.ElevSump;
				rimElev = node.ElevRim;
			}

			// Numbers are written with the invariant culture, so a comma-decimal culture puts no
			// commas into the space-separated fields.
			writer.Write(string.Format(CultureInfo.InvariantCulture, "{0} ", x));
			// WriteLine after y closes the NODE line that was opened above.
			writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0} ", y));

			writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "DATA {0} \"{1}\" 0 1 {2}", "Z", name, invertElev));
			writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "DATA {0} \"{1}\" 0 1 {2}", "GRELEV", name, rimElev));

			// Only a node with neither sub-object reaches the else branch. A hydraulic node
			// without storage writes no NODST line at all.
			if (node.HydraulicNode != null || node.HydrologyNode != null)
			{
				if (node.HydraulicNode != null)
				{
					if (node.HydraulicNode.Storage != null)
					{
						writer.WriteLine("DATA NODST \"" + name + "\" 0 1 1");
						// SDEPTH is 0 when depth is measured from the node invert and 1 for any
						// other choice.
						writer.WriteLine(string.Format("DATA {0} \"{1}\" 0 1 {2}", "SDEPTH", name,
							node.HydraulicNode.Storage.MeasureDepthFrom == MeasureDepthFrom.NodeInvert ? 0 : 1));

						// Using the node's own surcharge elevation writes USESPIL 0 plus a ZTOP
						// elevation. Any other choice writes USESPIL 1 and no ZTOP.
						if (node.HydraulicNode.Storage.SurchargeElevation == SurchargeElevation.NodeSurcharge)
						{
							writer.WriteLine("DATA USESPIL \"" + name + "\" 0 1 0");
							writer.WriteLine("DATA ZTOP \"" + name + "\" 0 1 " + (unitKeys.ConvertLinear ? string.Format(CultureInfo.InvariantCulture, "{0} ", context.UnitConverter.ConvertSize(
									node.HydraulicNode.Storage.NodeSurchargeElevation, unitKeys.Linear, ConversionType_t.INCH_FEET))
								: string.Format(CultureInfo.InvariantCulture, "{0} ", node.HydraulicNode.Storage.NodeSurchargeElevation)));
						}
						else
						{
							writer.WriteLine("DATA USESPIL \"" + name + "\" 0 1 1");
						}

						// CNTLS selects the storage form: 3 for a stepwise curve, and 2 for both
						// power-function and constant storage. An Item of any other type writes no
						// CNTLS line.
						switch (node.HydraulicNode.Storage.Item)
						{
							case StepwiseLinear stepwiseLinear:
							{
								writer.WriteLine("DATA CNTLS \"" + name + "\" 0 1 3");
								string qcl = string.Empty;
								string qca = string.Empty;
								// Depths and surface areas build two space-separated lists.
								// Example without conversion: points (1, 50) and (2, 80) give "1 2
								// " and "50 80 ".
								for (int index = 0; index < stepwiseLinear.StepwisePoint.Length; index++)
								{
									// Entries that are not StepwisePoint instances add nothing to
									// either list.
									var point = stepwiseLinear.StepwisePoint.GetValue(index) as StepwisePoint;
									if (point != null)
									{
										qcl += unitKeys.ConvertLinear ? string.Format(CultureInfo.InvariantCulture, "{0} ", context.UnitConverter
											.ConvertSize(point.Depth, unitKeys.Linear, ConversionType_t.INCH_FEET))
											: string.Format(CultureInfo.InvariantCulture, "{0} ", point.Depth);

										qca += unitKeys.ConvertArea ? string.Format(CultureInfo.InvariantCulture, "{0} ", context.UnitConverter
											.ConvertSize(point.SurfaceArea, unitKeys.Area, ConversionType_t.INCH_FEET))
											: string.Format(CultureInfo.InvariantCulture, "{0} ", point.SurfaceArea);
									}
								}

								// The count field is the point array length, placed before the
								// list built above.
								writer.WriteLine(string.Format("DATA QCURRL \"{0}\" 0 {1} {2}", name, stepwiseLinear.StepwisePoint.Length, qcl));
								writer.WriteLine(string.Format("DATA QCURA \"{0}\" 0 {1} {2}", name, stepwiseLinear.StepwisePoint.Length, qca));
								break;
							}
							// The coefficient goes to CONST and the exponent to EXPO, and neither
							// is unit-converted.
							case PowerFunction powerFunction:
								writer.WriteLine("DATA CNTLS \"" + name + "\" 0 1 2");
								// CONST and EXPO lines carry the same "1" count field as the other
								// single-value lines.
								writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "DATA {0} \"{1}\" 0 1 {2}", "CONST", name, powerFunction.Coefficient));
								writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "DATA {0} \"{1}\" 0 1 {2}", "EXPO", name, powerFunction.Exponent));
								break;
							case Constant constant:
							{
								// The constant storage area is converted with the area key, not
								// the linear one.
								string astore = unitKeys.ConvertArea ? string.Format(CultureInfo.InvariantCulture, "{0} ", context.UnitConverter.ConvertSize(
									constant.AreaStorage, unitKeys.Area, ConversionType_t.INCH_FEET)) : string.Format(CultureInfo.InvariantCulture, "{0} ", constant.AreaStorage);

								writer.WriteLine("DATA CNTLS \"" + name + "\" 0 1 2");
								writer.WriteLine("DATA ASTORE \"" + name + "\" 0 1 " + astore);
								break;
							}
						}
					}

					// The outfall block is independent of the storage block, so a node may write
					// both sets of lines.
					if (node.HydraulicNode.Outfall != null)
					{
						writer.WriteLine("DATA FLGOUTF \"" + name + "\" 0 1 1");
						// GATE is 1 with a tide gate and 0 without.
						writer.WriteLine(string.Format("DATA {0} \"{1}\" 0 1 {2}", "GATE", name, node.HydraulicNode.Outfall.TideGate ? 1 : 0));
						// NTIDE codes the boundary type from 1 to 7 in the order of these cases.
						// Only free and fixed-backwater outfalls also get a DEPC line.
						switch (node.HydraulicNode.Outfall.Item)
						{
							case FreeOutfall freeOutfall:
								writer.WriteLine("DATA NTIDE \"" + name + "\" 0 1 1");
								this.ExportDepthCriterion(freeOutfall.DepthCriterion, name, writer);
								break;
							case FixedBackwater fixedBackwater:
								writer.WriteLine("DATA NTIDE \"" + name + "\" 0 1 2");
								// The backwater value is written as read, without linear
								// conversion.
								writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "DATA {0} \"{1}\" 0 1 {2}", "A1A", name, fixedBackwater.Backwater));
								this.ExportDepthCriterion(fixedBackwater.DepthCriterion, name, writer);
								break;
							case UserTideCoefficients userTideCoefficients:
								writer.WriteLine("DATA NTIDE \"" + name + "\" 0 1 3");
								// The user tide time and the seven coefficients are each written
								// as a single value, unconverted.
								writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "DATA W \"{0}\" 0 1 {1}", name, userTideCoefficients.Time));
								writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "DATA A1 \"{0}\" 0 1 {1}", name, userTideCoefficients.A1));
								writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "DATA A2 \"{0}\" 0 1 {1}", name, userTideCoefficients.A2));
								writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "DATA A3 \"{0}\" 0 1 {1}", name, userTideCoefficients.A3));
								writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "DATA A4 \"{0}\" 0 1 {1}", name, userTideCoefficients.A4));
								writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "DATA A5 \"{0}\" 0 1 {1}", name, userTideCoefficients.A5));
								writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "DATA A6 \"{0}\" 0 1 {1}", name, userTideCoefficients.A6));
								writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "DATA A7 \"{0}\" 0 1 {1}", name, userTideCoefficients.A7));
								break;
							case ComputedTideCoefficients computedTideCoefficients:
								writer.WriteLine("DATA NTIDE \"" + name + "\" 0 1 4");
								writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "DATA {0} \"{1}\" 0 1 {2}", "DELTA", name, computedTideCoefficients.ConvergenceCriterion));
								writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "DATA {0} \"{1}\" 0 1 {2}", "WA", name, computedTideCoefficients.TidalPeriod));
								writer.WriteLine(string.Format("DATA {0} \"{1}\" 0 1 {2}", "NCHTID", name, computedTideCoefficients.EchoResults ? 1 : 0));
								// KO 0 is added only when the computed coefficients come from a
								// stage history.
								if (computedTideCoefficients.Item is StageHistory)
								{
									writer.WriteLine("DATA KO \"" + name + "\" 0 1 0");
								}

								break;
							case UserStageHistory userStageHistory:
							{
								writer.WriteLine("DATA NTIDE \"" + name + "\" 0 1 5");
								writer.WriteLine(string.Format("DATA NCHTID \"{0}\" 0 1 {1}", name, userStageHistory.EchoResults ? 1 : 0));
								// A null or empty point array leaves just the NTIDE and NCHTID
								// lines. Times are written as read, while stages use the linear
								// conversion.
								if (userStageHistory.TimeStagePoint != null && userStageHistory.TimeStagePoint.Length > 0)
								{
									var xSb = new StringBuilder();
									var ySb = new StringBuilder();
									foreach (var tsp in userStageHistory.TimeStagePoint)
									{
										xSb.Append(string.Format(CultureInfo.InvariantCulture, "{0} ", tsp.Time));
										string stage = unitKeys.ConvertLinear
											? string.Format(CultureInfo.InvariantCulture, "{0} ", context.UnitConverter.ConvertSize(tsp.Stage, unitKeys.Linear, ConversionType_t.INCH_FEET))
											: string.Format(CultureInfo.InvariantCulture, "{0} ", tsp.Stage);
										ySb.Append(stage);
									}

									// TT and YY both carry the point count, so two points give "0
									// 2" ahead of each list.
									writer.WriteLine(string.Format("DATA TT \"{0}\" 0 {1} {2}", name,
										userStageHistory.TimeStagePoint.Length, xSb));
									writer.WriteLine(string.Format("DATA YY \"{0}\" 0 {1} {2}", name,
										userStageHistory.TimeStagePoint.Length, ySb));
								}

								break;
							}
							case FlowHistory flowHistory:
							{
								writer.WriteLine("DATA NTIDE \"" + name + "\" 0 1 6");
								if (flowHistory.TimeFlowPoint != null && flowHistory.TimeFlowPoint.Length > 0)
								{

								}

								break;
							}
							case UserRatingCurve userRatingCurve:
							{
								writer.WriteLine("DATA NTIDE \"" + name + "\" 0 1 7");
								if (userRatingCurve.FlowStagePoint != null && userRatingCurve.FlowStagePoint.Length > 0)
								{

								}

								break;
							}
						}
					}

					if (node.HydraulicNode.InletCapacity != null)
					{
						// Inlet capacity lines put "0 0" before the value, where the node lines
						// above use "0 1".
						writer.WriteLine("DATA F_ICAP \"" + name + "\" 0 0 1");
						// Only an HEC22 inlet type adds F_IFLAG 2 and its fields. The crossfall
						// and HEC22 names are written unquoted.
						if (node.HydraulicNode.InletCapacity.InletCapacityType is HEC22 hec22)
						{
							writer.WriteLine("DATA F_IFLAG \"" + name + "\" 0 0 2");
							writer.WriteLine("DATA F_PAVEREF \"" + name + "\" 0 0 " + hec22.CrossfallName);
							writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "DATA F_GLSLP \"{0}\" 0 0 {1}", name, hec22.LongSlope));
							writer.WriteLine("DATA F_HC12RET \"" + name + "\" 0 0 " + hec22.HEC22Name);
						}
					}
				}

				if (node.HydrologyNode != null)
				{
					// Hydrology output fills five parallel slot lists, one value per catchment
					// slot. These are written after the loop, so each quantity ends up on a single
					// line.
					writer.WriteLine("DATA FLGBMP_RNF \"" + name + "\" 0 1 0");
					var impSb = new StringBuilder();
					var widthSb = new StringBuilder();
					var slopeSb = new StringBuilder();
					var flagSb = new StringBuilder();
					var areaSb = new StringBuilder();

					// index is the catchment's slot number, 0 to 4, which also appears as the
					// second field of the per-slot routing lines.
					int index = 0;
					foreach (Catchment catchment in node.HydrologyNode.Catchment)
					{
						if (index >= 5)
						{
							break;
						}

						// A filled slot gets flag 1. Area uses the area key and width the linear
						// key; impervious and slope are written as read.
						if (catchment != null)
						{
							var area = unitKeys.ConvertArea ? string.Format(CultureInfo.InvariantCulture, "{0} ", context.UnitConverter.ConvertSize(catchment.Area, unitKeys.Area,
								ConversionType_t.INCH_FEET)) : string.Format(CultureInfo.InvariantCulture, "{0} ", catchment.Area);

							var width = unitKeys.ConvertLinear ? string.Format(CultureInfo.InvariantCulture, "{0} ", context.UnitConverter.ConvertSize(catchment.Width,
								unitKeys.Linear, ConversionType_t.INCH_FEET)) : string.Format(CultureInfo.InvariantCulture, "{0} ", catchment.Width);

							areaSb.Append(area);
							flagSb.Append("1 ");
							impSb.Append(catchment.Impervious.ToString(CultureInfo.InvariantCulture) + " ");
							widthSb.Append(width);
							slopeSb.Append(string.Format(CultureInfo.InvariantCulture, "{0} ", catchment.Slope));

							// Routing lines are written as each slot is met, so they come before
							// the five list lines. R_FSCS is 0 for SWMM runoff, 4 for SBUH and 1
							// for SCS; any other method writes no routing line.
							switch (catchment.CatchmentRoutingMethod)
							{
								case CatchmentRoutingMethod.SWMMRunoff:
									writer.WriteLine(string.Format("DATA R_FSCS \"{0}\" {1} 1 0",
										name, index));
									break;
								case CatchmentRoutingMethod.SBUH:
									writer.WriteLine(string.Format("DATA R_FSCS \"{0}\" {1} 1 4",
										name, index));
									writer.WriteLine(string.Format("DATA R_ROUMODE \"{0}\" {1} 1 4",
										name, index));
									// TC and the curve number are read only when the routing
									// method is a UnitHydrograph; here the curve number goes to
									// R_SHF.
									if (catchment.RoutingMethod is UnitHydrograph uh)
									{
										writer.WriteLine(string.Format("DATA R_TC \"{0}\" {1} 1 {2}",
											name, index, uh.TimeOfConcentration.ToString(
												CultureInfo.InvariantCulture)));
										writer.WriteLine(string.Format("DATA R_SHF \"{0}\" {1} 1 {2}",
											name, index, uh.PerviousCurveNumber.ToString(
												CultureInfo.InvariantCulture)));
									}
									
									break;
								case CatchmentRoutingMethod.SCS:
									writer.WriteLine(string.Format("DATA R_FSCS \"{0}\" {1} 1 1",
										name, index));
									// For SCS hydrology the curve number goes to R_CN instead.
									if (catchment.RoutingMethod is SCSHydrology scs)
									{
										writer.WriteLine(string.Format("DATA R_TC \"{0}\" {1} 1 {2}",
											name, index, scs.TimeOfConcentration.ToString(
												CultureInfo.InvariantCulture)));
										writer.WriteLine(string.Format("DATA R_CN \"{0}\" {1} 1 {2}",
											name, index, scs.PerviousCurveNumber.ToString(
												CultureInfo.InvariantCulture)));
									}
									break;
							}
						}
						else
						{
							areaSb.Append("0 ");
							flagSb.Append("0 ");
							impSb.Append("0 ");
							widthSb.Append("0 ");
							slopeSb.Append("0 ");
						}

						++index;
					}

					// Pads the five-slot runoff arrays. With 2 catchments, slots 3 to 5 get "0 ".
					// Catchments beyond the fifth slot are not written, so exactly 5 values
					// follow the declared count of 5.
					index = node.HydrologyNode.Catchment.Length;
					for (; index < 5; ++index)
					{
						areaSb.Append("0 ");
						flagSb.Append("0 ");
						impSb.Append("0 ");
						widthSb.Append("0 ");
						slopeSb.Append("0 ");
					}

					// Every list is declared with a count of 5, matching the padded slot lists.
					writer.WriteLine(string.Format("DATA R_RFCMNT \"{0}\" 0 5 {1}", name, flagSb));
					writer.WriteLine(string.Format("DATA R_WAREA \"{0}\" 0 5 {1}", name, areaSb));
					writer.WriteLine(string.Format("DATA R_WSLOPE \"{0}\" 0 5 {1}", name, slopeSb));
					writer.WriteLine(string.Format("DATA R_WIDTH \"{0}\" 0 5 {1}", name, widthSb));
					writer.WriteLine(string.Format("DATA R_WIMP \"{0}\" 0 5 {1}", name, impSb));
				}
			}
			else
			{
				// The node has neither hydraulic nor hydrology data, so it is flagged as
				// non-storage.
				writer.WriteLine("DATA NODST \"" + name + "\" 0 1 0");
			}
		}
	}
}
