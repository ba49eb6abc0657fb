/*
 * Serializes one pipe network link into XPX text: a LINK declaration line naming the link and its
 * start and end references, then a series of DATA lines that each hold one field for that link.
 * Export drives the whole sequence. It uses ExportRef to write node references, shortening long
 * names through the context's name list, and ExportDataLinePreamble to open each DATA line, which
 * the caller then completes with a value and a line break. The cross-section type of the pipe
 * picks which shape fields are written, and sizes pass through the context's unit converter when
 * the LandXML units call for it. Common fields such as inverts, length, slope and conduit factors
 * follow, and the context's link counter advances once per exported link.
 */
using System;
using System.IO;
using System.Text;
using LandXmlLib.LandXMLClasses.PipeNetworks.Pipes;
using LandXmlLib.LandXMLClasses.PipeNetworks.Pipes.PipeTypes;
using LandXmlLib.LandXMLClasses.PipeNetworks.Pipes.xpswmmPipes;
using LandXmlLib.Unit;
using LandXMLLib;

namespace LandXmlLib.XPX
{
    /// <summary>
    /// Holds no state of its own; everything that varies between calls (name list, link counter,
    /// unit converter) lives in the IXpxWriterContext passed to Export, so one instance can serve
    /// many links in turn.
    /// </summary>
    public class XpxLinkWriter : IXpxObjectWriter<Pipe>
    {
        /// <summary>
        /// Link type codes that are echoed unchanged into the LINK declaration; any other LinkType
        /// value is written as 136.
        /// </summary>
        private const int DashlineId = 138;
        private const int BridgelineId = 142;

        public XpxLinkWriter()
        {
        }

        /// <summary>
        /// Writes the opening of a DATA line without a line break, so every call must be followed
        /// by a WriteLine carrying the value. For example field ROUGH, name P1, instance 0 and
        /// count 1 give DATA ROUGH "P1" 0 1, and the caller then appends the Manning's value. Every
        /// call in this class passes instance 0 and count 1.
        /// </summary>
        private void ExportDataLinePreamble(TextWriter writer, string field, string objName, int instance, int count)
        {
            writer.Write($"DATA {field} \"{objName}\" {instance} {count} ");
        }

        /// <summary>
        /// Writes one quoted node reference followed by a space. A null reference becomes the
        /// fallback text and skips the alias lookup, so fallbacks are never aliased.
        /// </summary>
        private void ExportRef(TextWriter writer, IXpxWriterContext context, string refStr, string fallback)
        {
            var refName = refStr ?? fallback;

            // Referenced names beyond 10 chars may need to be aliased to "N#"
            if (refStr != null && refStr.Length > 10)
                foreach (var nm in context.NameList)
                    if (nm.Name == refStr)
                    {
                        // A name of 11 or more characters that matches a name list entry is
                        // replaced by N plus that entry's Index, e.g. a 14-character name whose
                        // entry has Index 7 becomes N7; the first match wins. With no match the
                        // full long name is written unchanged.
                        refName = $"N{nm.Index}";
                        break;
                    }

            writer.Write("\"" + refName + "\" ");
        }

        /// <summary>
        /// Writes the complete XPX record for one link, in the order LINK declaration, optional
        /// OBJ_DESC, shape fields, common fields, then conduit factor fields. Writer, link and
        /// context must be non-null and the context must carry a UnitConverter; landXml is not
        /// checked here but is used by the unit key and invert lookups.
        /// </summary>
        public void Export(Pipe link, LandXMLLib.LandXmlReader landXml, IXpxWriterContext context, TextWriter writer)
        {
            // Every argument is checked before anything is written, so a null input throws while
            // the writer is still untouched.
            writer = writer ?? throw new System.ArgumentNullException(nameof(writer));
            link = link ?? throw new System.ArgumentNullException(nameof(link));
            context = context ?? throw new System.ArgumentNullException(nameof(context));

            // Checked up front because the size conversions below call the converter, so a missing
            // one fails before a partial link record is written.
            if (context.UnitConverter == null)
            {
                throw new System.ArgumentNullException(nameof(context.UnitConverter));
            }

            // Link Declaration
            switch (link.LinkType)
            {
                // Only the two known link types are echoed; every other value, including zero,
                // falls to the default branch.
                case DashlineId: // Dashline
                    writer.Write("LINK " + DashlineId.ToString() + " ");
                    break;
                case BridgelineId: // Bridgeline
                    writer.Write("LINK " + BridgelineId.ToString() + " ");
                    break;
                default: // Unknown LinkType defaults to 136
                    writer.Write("LINK " + "136" + " ");
                    break;
            }

            // The counter is advanced for every link, named or not, before the name is chosen, so
            // a generated name carries the already incremented value, e.g. the counter moving to 5
            // gives LUnk5.
            context.IncrementLinkId();
            var xpName = link.Name ?? $"LUnk{context.LinkId}";
            writer.Write("\"" + xpName + "\" ");    // Name fixup
            // Start and end references complete the LINK line, which WriteLine then terminates;
            // missing ends are written as StartUnkn or EndUnkn, so the declaration always carries
            // three quoted names.
            ExportRef(writer, context, link.RefStart, "StartUnkn");
            ExportRef(writer, context, link.RefEnd, "EndUnkn");
            writer.WriteLine();
            // xpName differs from link.Name only when the name was null and had to be generated,
            // so OBJ_DESC is written just for unnamed links, with the generated name as its value.
            if (xpName != link.Name)
            {
                // This is the first DATA line; the LINK declaration before it is on its own line.
                ExportDataLinePreamble(writer, "OBJ_DESC", xpName, 0, 1);
                writer.WriteLine("\"" + xpName + "\" ");
            }
            // Supplies, for each dimension, whether conversion is needed and which unit key to
            // pass to ConvertSize; Manning's values never go through the converter.
            var unitType = UnitConverterHelper.CreateUnitStringKeys(landXml);

            // Link Subtype
            switch (link.Item)
            {
                // Each shape writes NKLASS, then DESGN or NKCTL, then roughness and dimensions. An
                // Item of any other type writes no shape fields, and control drops straight to the
                // common fields.
                case CircularPipe pipe: // Circular Pipe
                    ExportDataLinePreamble(writer, "NKLASS", xpName, 0, 1);
                    writer.WriteLine("1");

                    ExportDataLinePreamble(writer, "DESGN", xpName, 0, 1);
                    writer.WriteLine("P");

                    if (!pipe.Mannings.Equals(null))
                    {
                        ExportDataLinePreamble(writer, "ROUGH", xpName, 0, 1);
                        // FormattableString.Invariant keeps a '.' decimal separator whatever the
                        // current culture, so 0.013 never becomes 0,013; numeric values below are
                        // written the same way, each followed by a trailing space.
                        writer.WriteLine(FormattableString.Invariant($"{pipe.Mannings} "));
                    }

                    if (!pipe.Diameter.Equals(null))
                    {
                        ExportDataLinePreamble(writer, "DEEP", xpName, 0, 1);
                        if (unitType.ConvertDiameter)
                        {
                            // Diameter is written as DEEP; when ConvertDiameter is set the value
                            // goes through ConvertSize with the diameter unit key, otherwise it is
                            // written as read.
                            writer.WriteLine(FormattableString.Invariant($"{context.UnitConverter.ConvertSize(pipe.Diameter, unitType.Diameter, "")} "));
                        }
                        else
                        {
                            writer.WriteLine(FormattableString.Invariant($"{pipe.Diameter} "));
                        }
                    }

                    break;
                case RectangularPipe pipe: // Rectangular Pipe
                    // Rectangular sections write Width as WIDE and Height as DEEP, each converted
                    // according to its own flag and unit key.
                    ExportDataLinePreamble(writer, "NKLASS", xpName, 0, 1);
                    writer.WriteLine("2");

                    ExportDataLinePreamble(writer, "DESGN", xpName, 0, 1);
                    writer.WriteLine("B");

                    if (!pipe.Mannings.Equals(null))
                    {
                        ExportDataLinePreamble(writer, "ROUGH", xpName, 0, 1);
                        writer.WriteLine(FormattableString.Invariant($"{pipe.Mannings} "));
                    }

                    if (!pipe.Width.Equals(null))
                    {
                        ExportDataLinePreamble(writer, "WIDE", xpName, 0, 1);
                        if (unitType.ConvertWidth)
                        {
                            writer.WriteLine(FormattableString.Invariant($"{context.UnitConverter.ConvertSize(pipe.Width, unitType.Width, "")} "));
                        }
                        else
                        {   
                            writer.WriteLine(FormattableString.Invariant($"{pipe.Width} "));
                        }
                    }

                    if (!pipe.Height.Equals(null))
                    {
                        ExportDataLinePreamble(writer, "DEEP", xpName, 0, 1);
                        if (unitType.ConvertHeight)
                        {
                            writer.WriteLine(FormattableString.Invariant($"{context.UnitConverter.ConvertSize(pipe.Height, unitType.Height, "")} "));
                        }
                        else
                        {   
                            writer.WriteLine(FormattableString.Invariant($"{pipe.Height} "));
                        }
                    }

                    break;
                case Channel channel: // Single-width Symmetric Trapezoid Culvert - Simplest Channel
                    // Channels write the bottom width as WIDE and Height as DEEP, using the width
                    // and height conversion settings respectively.
                    ExportDataLinePreamble(writer, "NKLASS", xpName, 0, 1);
                    writer.WriteLine("6");

                    ExportDataLinePreamble(writer, "DESGN", xpName, 0, 1);
                    writer.WriteLine("T");

                    if (!channel.Mannings.Equals(null))
                    {
                        ExportDataLinePreamble(writer, "ROUGH", xpName, 0, 1);
                        writer.WriteLine(FormattableString.Invariant($"{channel.Mannings} "));
                    }

                    if (!channel.WidthBottom.Equals(null))
                    {
                        ExportDataLinePreamble(writer, "WIDE", xpName, 0, 1);
                        if (unitType.ConvertWidth)
                        {
                            writer.WriteLine(FormattableString.Invariant($"{context.UnitConverter.ConvertSize(channel.WidthBottom, unitType.Width, "")} "));
                        }
                        else
                        {
                            writer.WriteLine(FormattableString.Invariant($"{channel.WidthBottom} "));
                        }
                    }
                    
                    if (channel.WidthTop.Equals(null))
                    {
                        var widthEst = !channel.WidthBottom.Equals(null) ? channel.WidthBottom : channel.WidthTop;
                        var angleTau = (channel.WidthTop - widthEst) / 2;
                        if (unitType.ConvertWidth)
                        {
                            ExportDataLinePreamble(writer, "TTHETA", xpName, 0, 1);
                            writer.WriteLine(FormattableString.Invariant($"{context.UnitConverter.ConvertSize(angleTau, unitType.Width, "")} "));
                            ExportDataLinePreamble(writer, "TPHI", xpName, 0, 1);
                            writer.WriteLine(FormattableString.Invariant($"{context.UnitConverter.ConvertSize(angleTau, unitType.Width, "")} "));
                        }
                        else
                        {
                            ExportDataLinePreamble(writer, "TTHETA", xpName, 0, 1);
                            writer.WriteLine(FormattableString.Invariant($"{angleTau} "));
                            ExportDataLinePreamble(writer, "TPHI", xpName, 0, 1);
                            writer.WriteLine(FormattableString.Invariant($"{angleTau} "));
                        }
                        
                    }

                    if (!channel.Height.Equals(null))
                    {
                        ExportDataLinePreamble(writer, "DEEP", xpName, 0, 1);
                        if (unitType.ConvertHeight)
                        {
                            writer.WriteLine(FormattableString.Invariant($"{context.UnitConverter.ConvertSize(channel.Height, unitType.Height, "")} "));
                        }
                        else
                        {
                            writer.WriteLine(FormattableString.Invariant($"{channel.Height} "));
                        }
                        
                    }

                    break;
                case NaturalChannel natural: // Natural Channel Culvert
                    // Natural channels write the overbank lengths as XNLEN_L and XNLEN_R and
                    // MaxDepth as DEEP; the overbank lengths follow the width conversion settings
                    // and the depth follows the height settings.
                    ExportDataLinePreamble(writer, "NKLASS", xpName, 0, 1);
                    writer.WriteLine("8");

                    ExportDataLinePreamble(writer, "DESGN", xpName, 0, 1);
                    writer.WriteLine("P");

                    if (!natural.LeftOverbank.Equals(null))
                    {
                        ExportDataLinePreamble(writer, "XNLEN_L", xpName, 0, 1);
                        if (unitType.ConvertWidth)
                        {
                            writer.WriteLine(FormattableString.Invariant($"{context.UnitConverter.ConvertSize(natural.LeftOverbank, unitType.Width, "")} "));
                        }
                        else
                        {
                            writer.WriteLine(FormattableString.Invariant($"{natural.LeftOverbank} "));
                        }
                        
                    }

                    if (!natural.RightOverbank.Equals(null))
                    {
                        ExportDataLinePreamble(writer, "XNLEN_R", xpName, 0, 1);
                        if (unitType.ConvertWidth)
                        {
                            writer.WriteLine(FormattableString.Invariant($"{context.UnitConverter.ConvertSize(natural.RightOverbank, unitType.Width, "")} "));
                        }
                        else
                        {
                            writer.WriteLine(FormattableString.Invariant($"{natural.RightOverbank} "));
                        }
                    }

                    if (natural.MainChannel.Equals(null))
                    {
                        ExportDataLinePreamble(writer, "LEN", xpName, 0, 1);
                        if (unitType.ConvertWidth)
                        {
                            writer.WriteLine(FormattableString.Invariant($"{context.UnitConverter.ConvertSize(natural.MainChannel, unitType.Width, "")} "));
                        }
                        else
                        {
                            writer.WriteLine(FormattableString.Invariant($"{natural.MainChannel} "));
                        }
                    }

                    if (!natural.MaxDepth.Equals(null))
                    {
                        ExportDataLinePreamble(writer, "DEEP", xpName, 0, 1);
                        if (unitType.ConvertHeight)
                        {
                            writer.WriteLine(FormattableString.Invariant($"{context.UnitConverter.ConvertSize(natural.MaxDepth, unitType.Height, "")} "));
                        }
                        else
                        {
                            writer.WriteLine(FormattableString.Invariant($"{natural.MaxDepth} "));
                        }
                    }

                    if (natural.NaturalSectionShape != null)
                    {
                        // The link names its section shape, and the shape itself is then written
                        // inline as a GLDBITEM with GLDBDATA fields under the namespace Natural
                        // Section Shape, keyed by the shape's Name.
                        ExportDataLinePreamble(writer, "NATS_SHAPE", xpName, 0, 1);
                        writer.WriteLine(natural.NaturalSectionShape.Name + " ");

                        string ns = "Natural Section Shape"; // NameSpace
                        var nss = natural.NaturalSectionShape;

                        writer.WriteLine("GLDBITEM \"" + ns + "\" \"" + nss.Name + "\"");
                        // Each scalar GLDBDATA line puts a count of 1 before its single value, the
                        // same count position the DATA lines use.
                        writer.WriteLine(FormattableString.Invariant($"GLDBDATA NSGD_STCHL \"{ns}\" \"{nss.Name}\" {1} {nss.LeftOverbankStation}"));
                        writer.WriteLine(FormattableString.Invariant($"GLDBDATA NSGD_STCHR \"{ns}\" \"{nss.Name}\" {1} {nss.RightOverbankStation}"));
                        writer.WriteLine(FormattableString.Invariant($"GLDBDATA NSGD_XNL \"{ns}\" \"{nss.Name}\" {1} {nss.LeftOverbankMannings}"));
                        writer.WriteLine(FormattableString.Invariant($"GLDBDATA NSGD_XNR \"{ns}\" \"{nss.Name}\" {1} {nss.RightOverbankMannings}"));
                        writer.WriteLine(FormattableString.Invariant($"GLDBDATA NSGD_XNCH \"{ns}\" \"{nss.Name}\" {1} {nss.CenterChannelMannings}"));

                        // DistanceStagePoint must be non-null because its Length is read directly;
                        // an empty array writes no EL or STA lines.
                        if (nss.DistanceStagePoint.Length != 0)
                        {
                            // The points are split into two parallel space-separated lists, stages
                            // for EL and X distances for STA, each preceded by the point count.
                            // For points (stage 10.5, X 0) and (stage 9, X 4.2), the lines end in
                            // 2 10.5 9 and 2 0 4.2. Values are formatted invariantly as they are
                            // appended, so the plain interpolation that writes the lines adds only
                            // the integer count.
                            var strStage = new StringBuilder();
                            var strX = new StringBuilder();
                            foreach (var pt in nss.DistanceStagePoint)
                            {
                                strStage.Append(FormattableString.Invariant($"{pt.Stage} "));
                                strX.Append(FormattableString.Invariant($"{pt.X} "));
                            }

                            writer.WriteLine($"GLDBDATA EL \"{ns}\" \"{nss.Name}\" {nss.DistanceStagePoint.Length} {strStage}");
                            writer.WriteLine($"GLDBDATA STA \"{ns}\" \"{nss.Name}\" {nss.DistanceStagePoint.Length} {strX}");
                        }
                    }

                    break;
                case EggPipe egg: // Egg Pipe
                    // Egg pipes share NKLASS 3 with ellipse pipes and are told apart by NKCTL;
                    // only Height is written as a dimension.
                    ExportDataLinePreamble(writer, "NKLASS", xpName, 0, 1);
                    writer.WriteLine("3");

                    ExportDataLinePreamble(writer, "NKCTL", xpName, 0, 1);
                    writer.WriteLine("4");

                    if (!egg.Mannings.Equals(null))
                    {
                        ExportDataLinePreamble(writer, "ROUGH", xpName, 0, 1);
                        writer.WriteLine(FormattableString.Invariant($"{egg.Mannings} "));
                    }
                    if (!egg.Height.Equals(null))
                    {
                        ExportDataLinePreamble(writer, "DEEP", xpName, 0, 1);
                        if (unitType.ConvertHeight)
                        {
                            writer.WriteLine(FormattableString.Invariant($"{context.UnitConverter.ConvertSize(egg.Height, unitType.Height, "")} "));
                        }
                        else
                        {
                            writer.WriteLine(FormattableString.Invariant($"{egg.Height} "));
                        }
                    }

                    break;
                case ElliPipe eppse: // Horizontal or Vertical Ellipse Pipe
                    ExportDataLinePreamble(writer, "NKLASS", xpName, 0, 1);
                    writer.WriteLine("3");

                    // Height and span are held in locals that the orientation test and both
                    // dimension lines read.
                    double eppseHeight = 0.0;
                    double eppseSpan = 0.0;

                    if (!eppse.Height.Equals(null))
                    {
                        eppseHeight = eppse.Height;
                    }

                    if (!eppse.Span.Equals(null))
                    {
                        eppseSpan = eppse.Span;
                    }

                    // Orientation picks NKCTL: a section taller than it is wide, e.g. height 1.2
                    // and span 0.9, gives 29; equal or wider, e.g. height 0.9 and span 1.2, gives
                    // 28.
                    if (eppseHeight > eppseSpan)
                    {
                        ExportDataLinePreamble(writer, "NKCTL", xpName, 0, 1);
                        writer.WriteLine("29");
                    }
                    else
                    {
                        ExportDataLinePreamble(writer, "NKCTL", xpName, 0, 1);
                        writer.WriteLine("28");
                    }

                    if (!eppse.Mannings.Equals(null))
                    {
                        ExportDataLinePreamble(writer, "ROUGH", xpName, 0, 1);
                        writer.WriteLine(FormattableString.Invariant($"{eppse.Mannings} "));
                    }
                    
                    if (!eppseHeight.Equals(null))
                    {
                        ExportDataLinePreamble(writer, "DEEP", xpName, 0, 1);
                        if (unitType.ConvertHeight)
                        {
                            writer.WriteLine(FormattableString.Invariant($"{context.UnitConverter.ConvertSize(eppseHeight, unitType.Height, "")} "));
                        }
                        else
                        {
                            writer.WriteLine(FormattableString.Invariant($"{eppseHeight} "));
                        }
                    }

                    // Span goes out as WIDE using the width conversion settings, after the height
                    // has been written as DEEP.
                    if (!eppseSpan.Equals(null))
                    {
                        ExportDataLinePreamble(writer, "WIDE", xpName, 0, 1);
                        if (unitType.ConvertWidth)
                        {
                            writer.WriteLine(FormattableString.Invariant($"{context.UnitConverter.ConvertSize(eppseSpan, unitType.Width, "")} "));
                        }
                        else
                        {
                            writer.WriteLine(FormattableString.Invariant($"{eppseSpan} "));
                        }
                    }

                    break;
            }

            // Common Link Features

            if (link.RefStart != null)
            {
                // Inverts are written only for ends that have a reference. The lookup passes
                // link.Name, not xpName, together with the node reference, and the result is
                // written as ZP1 for the start and ZP2 for the end.
                ExportDataLinePreamble(writer, "ZP1", xpName, 0, 1);
                double invOut = landXml.GetLinkInvert(link.Name, link.RefStart);
                writer.WriteLine(FormattableString.Invariant($"{invOut} "));
            }

            if (link.RefEnd != null)
            {
                ExportDataLinePreamble(writer, "ZP2", xpName, 0, 1);
                double invIn = landXml.GetLinkInvert(link.Name, link.RefEnd);
                writer.WriteLine(FormattableString.Invariant($"{invIn} "));
            }

            //export link flows
            if (link.PipeFlow != null) 
                if (link.PipeFlow.FlowIn.Equals(null))
                {
                    ExportDataLinePreamble(writer, "QQ_TYPE", xpName, 0, 1);
                    writer.WriteLine("0");
                    ExportDataLinePreamble(writer, "QQ", xpName, 0, 1);
                    writer.WriteLine(FormattableString.Invariant($"{link.PipeFlow.FlowIn} "));
                }

            // A zero length is still written; only a negative Length suppresses LEN.
            if (link.Length >= 0d)
            {
                ExportDataLinePreamble(writer, "LEN", xpName, 0, 1);
                writer.WriteLine(FormattableString.Invariant($"{link.Length} "));
            }

            // SLOPE is written for every link, whatever value it holds.
            ExportDataLinePreamble(writer, "SLOPE", xpName, 0, 1);
            writer.WriteLine(FormattableString.Invariant($"{link.Slope} "));

            // Without conduit factors the record ends after SLOPE; everything below belongs to the
            // conduit factors block.
            if (link.ConduitFactors == null)
            {
                return;
            }

            // CF is written as a fixed 1 whenever conduit factors exist. It is followed by the
            // barrel count and inlet type, which use default formatting rather than Invariant.
            ExportDataLinePreamble(writer, "CF", xpName, 0, 1);
            writer.WriteLine($"{1} "); // Corresponds to ConduitFactors in XPX

            ExportDataLinePreamble(writer, "BARREL", xpName, 0, 1);
            writer.WriteLine(link.ConduitFactors.NumberOfBarrels + " ");
            ExportDataLinePreamble(writer, "ICHARNO", xpName, 0, 1);
            writer.WriteLine(link.ConduitFactors.InletType + " ");

            // The loss model sets LOSSTYPE and decides which pair of coefficient fields follows: 0
            // with entrance and exit losses in PLC and GEOFF, or 1 with B and Ku in KUCONST and
            // KU. Any other Item writes no loss fields.
            switch (link.ConduitFactors.Item)
            {
                case EnergyLossCoeff coeff:
                    ExportDataLinePreamble(writer, "LOSSTYPE", xpName, 0, 1);
                    writer.WriteLine("0");
                    ExportDataLinePreamble(writer, "PLC", xpName, 0, 1);
                    writer.WriteLine(FormattableString.Invariant($"{coeff.EntranceLoss} "));
                    ExportDataLinePreamble(writer, "GEOFF", xpName, 0, 1);
                    writer.WriteLine(FormattableString.Invariant($"{coeff.ExitLoss} "));
                    break;
                case PressureChangeCoeff pressurechange:
                    ExportDataLinePreamble(writer, "LOSSTYPE", xpName, 0, 1);
                    writer.WriteLine("1");
                    ExportDataLinePreamble(writer, "KUCONST", xpName, 0, 1);
                    writer.WriteLine(FormattableString.Invariant($"{pressurechange.B} "));
                    ExportDataLinePreamble(writer, "KU", xpName, 0, 1);
                    writer.WriteLine(FormattableString.Invariant($"{pressurechange.Ku} "));
                    break;
            }
        }
    }
}
