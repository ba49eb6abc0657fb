/*
 * Drives the export of a read LandXML model to an XPX text file. It opens the file, writes a
 * METRIC flag, then walks each pipe-networks group and each network within it. Within a network it
 * hands structures, pipes and the catchment polygon, in that order, to the injected writers. One
 * context is shared across the whole run, so node and link counters keep climbing across networks.
 * Name descriptions collected in the context are flushed as OBJ_DESC lines after each group and
 * then cleared.
 */
using System;
using System.IO;
using System.Linq;
using LandXmlLib.LandXMLClasses.PipeNetworks.Catchment;
using LandXmlLib.LandXMLClasses.PipeNetworks.Pipes;
using LandXmlLib.LandXMLClasses.PipeNetworks.Structs;
using LandXmlLib.LandXMLClasses.Units.ImperialUnits;
using LandXmlLib.Unit;
using LandXMLLib;

namespace LandXmlLib.XPX
{
    public class XpxWriter : IXpxWriter
    {
        private readonly IXpxObjectWriter<Struct> _nodeWriter;
        private readonly IXpxObjectWriter<Pipe> _linkWriter;
        private readonly IXpxObjectWriter<XPCatchPolygons> _catchmentWriter;

        public XpxWriter(IXpxObjectWriter<Struct> nodeWriter, IXpxObjectWriter<Pipe> linkWriter, IXpxObjectWriter<XPCatchPolygons> catchmentWriter)
        {
            _nodeWriter = nodeWriter ?? throw new ArgumentNullException("nodeWriter");
            _linkWriter = linkWriter ?? throw new ArgumentNullException("linkWriter");
            _catchmentWriter = catchmentWriter ?? throw new ArgumentNullException("catchmentWriter");
        }

        public bool FromLandXml(LandXmlReader landXml, string xpxFilename)
        {
            StreamWriter fileWriter;
            try
            {
                // If the file cannot be created, the method returns false before anything is
                // written.
                fileWriter = new StreamWriter(xpxFilename);
            }
            catch (Exception)
            {
                return false;
            }

            // With no LandXml content, the file is still created empty and the method returns
            // true.
            if (landXml.LandXml != null)
            {
                var converter = new UnitConverter(UnitConverterData.XpxUnitRecords);
                var context = new XpxWriterContext(converter);
                var allPipeNetworks = landXml.GetPipeNetworks();
                // METRIC is 0 when the model's units are imperial and 1 otherwise.
                bool isImperial = landXml.GetUnits().Item is LandXmlLib.LandXMLClasses.Units.ImperialUnits.ImperialUnits;
                fileWriter.WriteLine(string.Format("DATA METRIC \"\" 0 1 \"{0}\"", isImperial ? 0 : 1));
                foreach (var pipeNetworks in allPipeNetworks)
                {
                    foreach (var pipeNetwork in pipeNetworks.PipeNetwork)
                    {
                        if (pipeNetwork.Structs != null)
                        {
                            foreach (var node in pipeNetwork.Structs.Struct)
                            {
                                _nodeWriter.Export(node, landXml, context, fileWriter);
                            }
                        }

                        if (pipeNetwork.Pipes != null)
                        {
                            foreach (var pipe in pipeNetwork?.Pipes?.Pipe)
                            {
                                _linkWriter.Export(pipe, landXml, context, fileWriter);
                            }
                        }

                        if (pipeNetwork.CatchmentPolygon != null)
                        {
                            _catchmentWriter.Export(pipeNetwork.CatchmentPolygon, landXml, context, fileWriter);
                        }

                    }

                    // Entries gathered while this group's networks were exported are written with
                    // an "N" prefix on the index. Clearing afterwards keeps them from repeating in
                    // the next group.
                    foreach (var item in context.NameList)
                    {
                        fileWriter.WriteLine(string.Format("DATA OBJ_DESC \"N{0}\" 0 1 \"{1}\"", item.Index, item.Name));
                    }
                    context.NameList.Clear();
                }
            }

            fileWriter.Close();

            return true;
        }
    }
}
