/*
 * Builds an in-memory LandXML object tree from one file in a single forward pass of a
 * schema-validating XmlReader. The file is read through a byte-position progress hook that can
 * also stop the pass. A start tag creates the object for its element and fills it from its
 * attributes through the static Read*Attributes helpers. An end tag attaches that object to its
 * open parent, and a self-closing element is attached at its start tag instead. Open parents are
 * tracked as local variables, one per nesting level, and element text travels in a single
 * last-text variable. Validation notes and errors collect in two StringBuilders that are reported
 * after the pass, and the query methods then search the finished tree.
 */
using FluentValidation.Results;
using LandXmlLib;
using LandXmlLib.Callbacks;
using LandXmlLib.LandXMLClasses;
using LandXmlLib.LandXMLClasses.Application;
using LandXmlLib.LandXMLClasses.Enums;
using LandXmlLib.LandXMLClasses.Geometry.Points;
using LandXmlLib.LandXMLClasses.PipeNetworks;
using LandXmlLib.LandXMLClasses.PipeNetworks.Catchment;
using LandXmlLib.LandXMLClasses.PipeNetworks.Enums;
using LandXmlLib.LandXMLClasses.PipeNetworks.Pipes;
using LandXmlLib.LandXMLClasses.PipeNetworks.Pipes.PipeTypes;
using LandXmlLib.LandXMLClasses.PipeNetworks.Structs;
using LandXmlLib.LandXMLClasses.PipeNetworks.Structs.Enums;
using LandXmlLib.LandXMLClasses.PipeNetworks.Structs.StructTypes;
using LandXmlLib.LandXMLClasses.Project;
using LandXmlLib.LandXMLClasses.Surfaces;
using LandXmlLib.LandXMLClasses.Units;
using LandXmlLib.LandXMLClasses.Units.ImperialUnits;
using LandXmlLib.LandXMLClasses.Units.ImperialUnits.ImperialEnum;
using LandXmlLib.LandXMLClasses.Units.MetricUnits;
using LandXmlLib.LandXMLClasses.Units.MetricUnits.MetricEnum;
using LandXmlLib.LandXMLClasses.Units.Types;
using LandXmlLib.Models;
using LandXmlLib.Readers.Features;
using LandXmlLib.Readers.Surfaces;
using LandXmlLib.Util;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml;
using System.Xml.Schema;

namespace LandXMLLib
{
    /// <summary>
    /// Holds the parse result in LandXml along with the two message buffers. There are two ways to
    /// use it. One is to construct it with a context, which reads at once. The other is to
    /// construct it empty, optionally set a progress callback, and call ReadLandXml. The query
    /// methods further down read from LandXml, so they need a completed read first.
    /// </summary>
    public class LandXmlReader
    {
        /// <summary>
        /// Optional. When it is null the position handler returns at once, so no progress is shown
        /// and the pass cannot be cancelled through the callback.
        /// </summary>
        private IProgressBarCallback _progressBarCallback;

        /// <summary>
        /// Null until a LandXML start tag is met, and replaced by a fresh object each time one is
        /// met. Its Items array is assigned only when the root closes, or at once for a
        /// self-closing root.
        /// </summary>
        public LandXML LandXml { get; private set; }
        /// <summary>
        /// Receives every schema validation notice, whatever its severity, from
        /// ValidationEventHandler. Schema errors therefore land here and not in ErrorMessages.
        /// </summary>
        public StringBuilder WarningMessages { get; }
        /// <summary>
        /// Receives surface validator failures and, when the reader is built through the context
        /// constructor, the message of any exception thrown by the read. After a cancelled pass
        /// with no other errors it also receives the cancel note.
        /// </summary>
        public StringBuilder ErrorMessages { get; }

        /// <summary>
        /// Static, so one flag is shared by every reader instance. ReadLandXml sets it true, the
        /// progress handler sets it false to stop the loop, and the closing check reads it to tell
        /// a cancelled pass from a finished one.
        /// </summary>
        public static bool Reading { get; set; }

        /// <summary>
        /// Leaves the reader idle, with empty buffers of its own. Nothing is parsed until
        /// ReadLandXml is called.
        /// </summary>
        public LandXmlReader()
        {
            LandXml = null;
            WarningMessages = new StringBuilder();
            ErrorMessages = new StringBuilder();
        }

        /// <summary>
        /// Reads the context's file at once and writes into the context's own StringBuilders, so
        /// the caller finds the messages there. ReadLandXml clears both builders before parsing,
        /// which discards any text they held beforehand.
        /// </summary>
        public LandXmlReader(IReaderContext context)
        {
            LandXml = null;
            WarningMessages = context.WarningMessages;
            ErrorMessages = context.ErrorMessages;
            SetProgressBarCallback(context.Callback);
            // Exceptions from opening or parsing stop the read: a missing file, a malformed number
            // or date, or XML that is not well formed. The message is appended here, and the
            // message boxes at the end of ReadLandXml are skipped. LandXml is then null, or holds
            // a root whose Items were never assigned.
            try
            {
                ReadLandXml(context.InpFileName);
            }
            catch (Exception e)
            {
                ErrorMessages.AppendLine(e.Message);
            }
        }

        /// <summary>
        /// May be called before ReadLandXml. The position handler reads the field each time it
        /// runs, so a callback set here applies to the next read.
        /// </summary>
        public void SetProgressBarCallback(IProgressBarCallback progressBarCallback)
        {
            _progressBarCallback = progressBarCallback;
        }

        /// <summary>
        /// Parses filePath into LandXml. The order of steps matters here. The flag and both buffers
        /// are reset first, and the embedded schema must load before any parsing happens. Messages
        /// are reported only after the XmlReader and the progress wrapper have been disposed.
        /// </summary>
        public void ReadLandXml(string filePath)
        {

            Reading = true;
            WarningMessages.Clear();
            ErrorMessages.Clear();

            //Open the schema using an assembly resource stream
            Assembly thisAssembly = Assembly.GetExecutingAssembly();
            // If the named resource is not in the assembly, the stream is null and the whole parse
            // is skipped. LandXml then keeps whatever it held before, both buffers stay empty and
            // Reading stays true, so the method returns without any report.
            using (Stream schemaStream = thisAssembly.GetManifestResourceStream("LandXmlLib.LandXML_xpswmm_1.2.xsd"))
            {
                if (schemaStream != null)
                {
                    // The schema is read with no handler, so a problem inside the embedded schema
                    // itself throws here rather than reaching the warning buffer.
                    XmlSchema schema = XmlSchema.Read(schemaStream, null);

                    XmlReaderSettings xmlReadSettings = new XmlReaderSettings();
                    xmlReadSettings.Schemas.Add(schema);
                    xmlReadSettings.ValidationType = ValidationType.Schema;
                    // Because a validation handler is attached, schema problems in the input file
                    // are passed to the handler instead of being thrown. The read carries on past
                    // them, and they end up in WarningMessages.
                    xmlReadSettings.ValidationEventHandler += ValidationEventHandler;

                    // The file stream is handed to the progress wrapper, whose position and length
                    // drive the progress percentage.
                    FileStream fs = File.OpenRead(filePath);

                    using (ProgressStreamWrapper progressStreamWrapper = new ProgressStreamWrapper(fs))
                    {
                        // Runs whenever the wrapper reports a new position. The percentage is
                        // position over length times 100, truncated to an int: 512 bytes read of
                        // 2048 gives 25, and 2047 of 2048 gives 99. A false from
                        // CheckAndResolveSanity clears Reading, and the loop then ends at its next
                        // test.
                        EventHandler positionChanged = (o, ea) =>
                        {
                            if (_progressBarCallback == null) return;

                            _progressBarCallback.SetMessage("Parsing XML...");
                            _progressBarCallback.OnSetPos((int)((double)progressStreamWrapper.Position / progressStreamWrapper.Length * 100));
                            if (!_progressBarCallback.CheckAndResolveSanity())
                            {
                                Reading = false;
                            }
                        };
                        // Subscribed before the XmlReader is created, so every read the XmlReader
                        // makes from the wrapper passes through the handler, including the first.
                        progressStreamWrapper.PositionChanged += positionChanged;

                        // The reader applies the schema settings while it reads. The loop below
                        // handles nodes one at a time, and any subtree that no branch recognises
                        // is walked through node by node without effect.
                        using (XmlReader reader = XmlReader.Create(progressStreamWrapper, xmlReadSettings))
                        {
                            //Read In The LandXML Tree
                            bool readRoot = false;
                            // Top-level children of the root. The list is created by whichever of
                            // Units, Project, Application, PipeNetworks or Surfaces comes first.
                            // readRoot, set at the LandXML start tag, limits the first four of
                            // these branches to the inside of the root.
                            List<object> items = null;
                            Units units = null;
                            // True only between the start and end of the first Units element. The
                            // Metric and Imperial branches and the Units end branch all require
                            // it.
                            bool readUnits = false;
                            // project and app are non-null only while their element is open. They
                            // are nulled after being added, so each Project or Application element
                            // becomes its own item.
                            Project project = null;
                            Application app = null;

                            //Read In Pipe Networks
                            PipeNetworks pipeNetworks = null;
                            // The open-parent chain for pipe data runs pipeNetworks, then
                            // pipeNetwork, then pipesType or structs, then pipeType or structure.
                            // Each variable is non-null only while its element is open. The child
                            // branches test these variables to decide whether and where a new
                            // object belongs.
                            List<PipeNetwork> pipeNetworkList = null; //collection of PipeNetworks
                            PipeNetwork pipeNetwork = null; // single PipeNetwork

                            //Read In Structs
                            Structs structs = null;
                            // While non-null, this Struct receives inverts, a shape, a StructFlow,
                            // a Center and Feature data.
                            Struct structure = null;
                            List<Struct> structsStructList = null; //collection of Structs
                            // Inverts are gathered in structInvertList and moved to
                            // structure.Invert when the Struct closes. The list is then nulled so
                            // the next Struct starts empty.
                            Invert invert = null; //single invert
                            List<Invert> structInvertList = null; //collection of Inverts

                            // Shape objects for a Struct, each alive from its start tag to its end
                            // tag. structure.Item is a single slot, so it holds the last shape
                            // closed inside the Struct.
                            CircularStruct circStruct = null;
                            RectangularStruct rectStruct = null;
                            InletStruct inletStruct = null;
                            OutletStruct outletStruct = null;
                            Connection connection = null;

                            // Shared by structures and pipes. Its coordinates come from the text
                            // read just before the Center end tag.
                            Center centerType = null;
                            StructFlow structFlow = null;

                            //Read In Catchments
                            XPCatchPolygons catchmentPolygon = null;
                            // The catchment variables are not linked to one another by their own
                            // tests. Each one is created at its start tag and used at its end tag
                            // only if catchmentPolygon is non-null.
                            AssignPerPolygon assignPerPolygon = null;
                            PolygonIds polygonIds = null;

                            // Both assignment lists are created fresh at each XPCatchmentPolygons
                            // start, so a second block does not inherit the first block's entries.
                            List<SubCatchAssignment> subCatchmentAssign = null;
                            SubCatchAssignment subCAssign = null;


                            List<PolygonAssignment> polygonAssign = null;

                            PolygonAssignment pAssign = null;

                            // pointTable is filled by PX and PY at their end tags, while px and py
                            // hold the raw strings for those elements.
                            PolygonPointsInd pointsInd = null;
                            PolygonPointTable pointTable = null;
                            PX px = null;
                            PY py = null;

                            //Read In Pipes
                            Pipes pipesType = null;
                            // pipeType is the Pipe currently open. Shape, flow, Center and Feature
                            // data go to it while it is non-null.
                            Pipe pipeType = null;
                            List<Pipe> pipesTypeList = null;


                            //Read In PipeTypes
                            CircularPipe circPipe = null;
                            EggPipe eggPipe = null;
                            ElliPipe elliPipe = null;
                            RectangularPipe rectPipe = null;
                            Channel channel = null;


                            // Lives from the PipeFlow start tag until it is attached to the open
                            // Pipe.
                            PipeFlow pipeFlow = null;


                            // Holds the text of the most recent Text node anywhere in the document
                            // and is never cleared. An end tag whose element had no text of its
                            // own therefore takes the latest earlier text. For example, an empty
                            // PX right after a PolygonIds element would store the PolygonIds
                            // string.
                            string inValue = string.Empty;

                            // Reading is tested after each Read, so a cancel from the progress
                            // handler stops the pass at the next node. If the pass stops early,
                            // the root end tag is never handled and LandXml.Items stays
                            // unassigned.
                            while (reader.Read() && Reading)
                            {
                                // Start tags. The branches form a plain if chain rather than
                                // else-if, so every test runs for every element. reader.Name must
                                // therefore still be the element's name after a branch has walked
                                // its attributes.
                                if (reader.NodeType == XmlNodeType.Element)
                                {
                                    //Start Reading LandXML Root
                                    if (reader.Name == "LandXML")
                                    {
                                        // A new LandXML object is created for each root start tag.
                                        // readRoot then opens the top-level branches below.
                                        LandXml = new LandXML();
                                        readRoot = true;
                                        if (reader.HasAttributes)
                                        {
                                            ReadLandXmlAttributes(reader, LandXml);
                                            // MoveToElement moves the reader from its last
                                            // attribute back to the element. Without it, the
                                            // IsEmptyElement test and the remaining reader.Name
                                            // tests in this pass would read the attribute instead
                                            // and fail.
                                            reader.MoveToElement();
                                        }

                                        //If our LandXML is empty we can't do anything about it. So we just set it to false.
                                        if (reader.IsEmptyElement)
                                        {
                                            // A self-closing root gets no end tag, so the hand-off
                                            // normally done at the LandXML end tag is repeated
                                            // here before readRoot is cleared.
                                            if (items != null)
                                            {
                                                LandXml.Items = items.ToArray();
                                                items = null;
                                            }
                                            readRoot = false;
                                        }
                                    }
                                    //Read In Units
                                    if (reader.Name == "Units" & readRoot)
                                    {

                                        // The first top-level child creates the shared list, and
                                        // later ones append to it.
                                        if (items == null)
                                        {
                                            items = new List<object>();
                                        }

                                        // Only the first Units element creates the object and sets
                                        // readUnits, because units is never reset. A later Units
                                        // element with content leaves readUnits false, so its
                                        // Metric or Imperial child is skipped and nothing is added
                                        // at its end tag.
                                        if (units == null)
                                        {
                                            units = new Units();
                                            readUnits = true;
                                        }

                                        // A self-closing Units is added at once. Since it has no
                                        // child, no Metric or Imperial object is set on it here.
                                        if (reader.IsEmptyElement)
                                        {
                                            items.Add(units);
                                            readUnits = false;
                                        }
                                    }

                                    // The unit attributes sit on the Metric or Imperial element.
                                    // Item is set first, so ReadUnitsAttributes can pick the
                                    // matching enum family from Item's type. If a Units holds both
                                    // a Metric and an Imperial element, the last one read replaces
                                    // the other.
                                    if (reader.Name == "Metric" & readUnits)
                                    {
                                        units.Item = new MetricUnits();

                                        if (reader.HasAttributes)
                                        {
                                            ReadUnitsAttributes(reader, units);
                                            reader.MoveToElement();
                                        }
                                    }

                                    if (reader.Name == "Imperial" & readUnits)
                                    {
                                        units.Item = new ImperialUnits();

                                        if (reader.HasAttributes)
                                        {
                                            ReadUnitsAttributes(reader, units);
                                            reader.MoveToElement();
                                        }
                                    }
                                    //End Reading Of Units
                                    //Start Reading Project Metadata
                                    if (reader.Name == "Project" & readRoot)
                                    {
                                        // The project object persists while Project is open and is
                                        // added at the end tag. A self-closing Project is added
                                        // here instead, and nulling it makes the next Project
                                        // start a new object.
                                        if (items == null)
                                        {
                                            items = new List<object>();
                                        }

                                        if (project == null)
                                        {
                                            project = new Project();
                                        }

                                        if (reader.HasAttributes)
                                        {
                                            ReadProjectAttributes(reader, project);
                                            reader.MoveToElement();
                                        }

                                        if (reader.IsEmptyElement)
                                        {
                                            items.Add(project);
                                            project = null;
                                        }
                                    }
                                    //End Reading Project Metadata
                                    //Start Reading Application Metadata
                                    if (reader.Name == "Application" & readRoot)
                                    {
                                        // Same life cycle as Project. The attributes describe the
                                        // producing application, and a timeStamp that does not
                                        // parse throws.
                                        if (items == null)
                                        {
                                            items = new List<object>();
                                        }

                                        if (app == null)
                                        {
                                            app = new Application();
                                        }

                                        if (reader.HasAttributes)
                                        {
                                            ReadApplicationAttributes(reader, app);
                                            reader.MoveToElement();
                                        }

                                        if (reader.IsEmptyElement)
                                        {
                                            items.Add(app);
                                            app = null;
                                        }
                                    }
                                    //End Reading Application Metadata
                                    //Start Reading PipeNetworks
                                    if (reader.Name == "PipeNetworks" & readRoot)
                                    {

                                        // pipeNetworks collects its PipeNetwork children through
                                        // pipeNetworkList and joins items at its end tag. A
                                        // self-closing PipeNetworks is added here, with no
                                        // networks assigned.
                                        if (items == null)
                                        {
                                            items = new List<object>();
                                        }

                                        if (pipeNetworks == null)
                                        {
                                            pipeNetworks = new PipeNetworks();
                                        }

                                        if (reader.HasAttributes)
                                        {
                                            ReadPipeNetworksAttributes(reader, pipeNetworks);
                                            reader.MoveToElement();
                                        }

                                        if (reader.IsEmptyElement)
                                        {
                                            if (pipeNetworkList != null)
                                            {
                                                pipeNetworks.PipeNetwork = pipeNetworkList.ToArray();
                                                pipeNetworkList = null;
                                            }
                                            items.Add(pipeNetworks);
                                            pipeNetworks = null;
                                        }
                                    }

                                    // Recognised only while a PipeNetworks element is open. Each
                                    // start tag makes a new network. That network is the parent
                                    // for Pipes, Structs and catchment data until its end tag
                                    // appends it to pipeNetworkList.
                                    if (reader.Name == "PipeNetwork" && pipeNetworks != null)
                                    {
                                        if (pipeNetworkList == null)
                                        {
                                            pipeNetworkList = new List<PipeNetwork>();
                                        }

                                        pipeNetwork = new PipeNetwork();

                                        if (reader.HasAttributes)
                                        {
                                            ReadPipeNetworkAttributes(reader, pipeNetwork);
                                            reader.MoveToElement();
                                        }

                                        if (reader.IsEmptyElement)
                                        {
                                            pipeNetworkList.Add(pipeNetwork);
                                            pipeNetwork = null;
                                        }
                                    }

                                    //Begin Reading Pipe Types
                                    if (reader.Name == "Pipes" && pipeNetwork != null)
                                    {
                                        // No attributes are read for Pipes. Its Pipe children
                                        // gather in pipesTypeList and become an array when it
                                        // closes. A self-closing Pipes gives the network a Pipes
                                        // object with no Pipe array assigned.
                                        if (pipesType == null)
                                        {
                                            pipesType = new Pipes();
                                        }

                                        if (reader.IsEmptyElement)
                                        {
                                            if (pipesTypeList != null)
                                            {
                                                pipesType.Pipe = pipesTypeList.ToArray();
                                                pipesTypeList = null;
                                            }
                                            pipeNetwork.Pipes = pipesType;
                                            pipesType = null;
                                        }
                                    }

                                    // Recognised only while a Pipes element is open. The new Pipe
                                    // becomes pipeType, the target for every shape, PipeFlow,
                                    // Center and Feature met before its end tag.
                                    if (reader.Name == "Pipe" && pipesType != null)
                                    {
                                        if (pipesTypeList == null)
                                        {
                                            pipesTypeList = new List<Pipe>();
                                        }

                                        pipeType = new Pipe { LinkType = 136 }; // circular pipe by default

                                        if (reader.HasAttributes)
                                        {
                                            ReadPipeAttributes(reader, pipeType);
                                            reader.MoveToElement();
                                        }

                                        if (reader.IsEmptyElement)
                                        {
                                            pipesTypeList.Add(pipeType);
                                            pipeType = null;
                                        }
                                    }

                                    // circular pipe
                                    if (reader.Name == "CircPipe")
                                    {
                                        // Shape branches do not require an open Pipe. The object
                                        // is always built and filled, but it is attached only when
                                        // pipeType is non-null: at the end tag, or here when the
                                        // element is self-closing. Otherwise it is dropped.
                                        circPipe = new CircularPipe();

                                        if (reader.HasAttributes)
                                        {
                                            ReadCircPipeAttributes(reader, circPipe);
                                            reader.MoveToElement();
                                        }

                                        if (reader.IsEmptyElement)
                                        {
                                            if (pipeType != null)
                                            {
                                                pipeType.Item = circPipe;
                                            }

                                            circPipe = null;
                                        }
                                    }
                                    // egg pipe
                                    if (reader.Name == "EggPipe")
                                    {
                                        // Follows the same pattern as CircPipe. Egg and elliptical
                                        // shapes read the same attribute names but are stored as
                                        // separate types.
                                        eggPipe = new EggPipe();

                                        if (reader.HasAttributes)
                                        {
                                            ReadEggPipeAttributes(reader, eggPipe);
                                            reader.MoveToElement();
                                        }

                                        if (reader.IsEmptyElement)
                                        {
                                            if (pipeType != null)
                                            {
                                                pipeType.Item = eggPipe;
                                            }

                                            eggPipe = null;
                                        }
                                    }

                                    //elliptical pipe
                                    if (reader.Name == "ElliPipe")
                                    {
                                        // Attributes go through ReadEllipticalPipeAttribute, which
                                        // fills height and span rather than a diameter.
                                        elliPipe = new ElliPipe();

                                        if (reader.HasAttributes)
                                        {
                                            ReadEllipticalPipeAttribute(reader, elliPipe);
                                            reader.MoveToElement();
                                        }

                                        if (reader.IsEmptyElement)
                                        {
                                            if (pipeType != null)
                                            {
                                                pipeType.Item = elliPipe;
                                            }

                                            elliPipe = null;
                                        }
                                    }
                                    // rectangular pipe
                                    if (reader.Name == "RectPipe")
                                    {
                                        // Rectangular pipes are sized by height and width rather
                                        // than a diameter.
                                        rectPipe = new RectangularPipe();

                                        if (reader.HasAttributes)
                                        {
                                            ReadRectPipeAttributes(reader, rectPipe);
                                            reader.MoveToElement();
                                        }

                                        if (reader.IsEmptyElement)
                                        {
                                            if (pipeType != null)
                                            {
                                                pipeType.Item = rectPipe;
                                            }

                                            rectPipe = null;
                                        }
                                    }

                                    //pipe channel
                                    if (reader.Name == "Channel")
                                    {
                                        // Channels are sized by a height plus separate top and
                                        // bottom widths.
                                        channel = new Channel();

                                        if (reader.HasAttributes)
                                        {
                                            ReadChannelAttributes(reader, channel);
                                            reader.MoveToElement();
                                        }

                                        if (reader.IsEmptyElement)
                                        {
                                            if (pipeType != null)
                                            {
                                                pipeType.Item = channel;
                                            }

                                            channel = null;
                                        }
                                    }

                                    // pipe flow
                                    if (reader.Name == "PipeFlow")
                                    {
                                        // Flow data goes to Pipe.PipeFlow rather than Item, so a
                                        // Pipe can hold both a shape and a flow. A PipeFlow met
                                        // while no Pipe is open is read and then discarded.
                                        pipeFlow = new PipeFlow();

                                        if (reader.HasAttributes)
                                        {
                                            ReadPipeFlowAttributes(reader, pipeFlow);
                                            reader.MoveToElement();
                                        }

                                        if (reader.IsEmptyElement)
                                        {
                                            if (pipeType != null)
                                            {
                                                pipeType.PipeFlow = pipeFlow;
                                            }

                                            pipeFlow = null;
                                        }
                                    }

                                    //End Reading Pipe Types

                                    //Start Reading Structs
                                    if (reader.Name == "Structs" && pipeNetwork != null)
                                    {
                                        // Mirrors Pipes. Struct children gather in
                                        // structsStructList and move to pipeNetwork.Structs as an
                                        // array at the end tag. No attributes are read for
                                        // Structs.
                                        if (structs == null)
                                        {
                                            structs = new Structs();
                                        }

                                        if (reader.IsEmptyElement)
                                        {
                                            if (structsStructList != null)
                                            {
                                                structs.Struct = structsStructList.ToArray();
                                                structsStructList = null;
                                            }
                                            pipeNetwork.Structs = structs;
                                            structs = null;
                                        }
                                    }
                                    // Recognised only inside an open Structs. The new Struct
                                    // becomes structure until its end tag, while a self-closing
                                    // Struct is added to the list at once.
                                    if (reader.Name == "Struct" && structs != null)
                                    {
                                        if (structsStructList == null)
                                        {
                                            structsStructList = new List<Struct>();
                                        }

                                        structure = new Struct();

                                        if (reader.HasAttributes)
                                        {
                                            ReadStructAttributes(reader, structure);
                                            reader.MoveToElement();
                                        }

                                        if (reader.IsEmptyElement)
                                        {
                                            if (structInvertList != null)
                                            {
                                                structure.Invert = structInvertList.ToArray();
                                                structInvertList = null;
                                            }
                                            structsStructList.Add(structure);
                                            structure = null;
                                        }
                                    }

                                    if (reader.Name == "Invert")
                                    {

                                        // The invert list is created only while a Struct is open.
                                        // An Invert elsewhere therefore gets no list, and the
                                        // null-conditional add at its end tag drops it.
                                        if (structInvertList == null && structure != null)
                                        {
                                            structInvertList = new List<Invert>();
                                        }
                                        // A new Invert is made for each start tag. It stays in
                                        // invert until its end tag or its self-closing add.
                                        invert = new Invert();

                                        if (reader.HasAttributes)
                                        {
                                            ReadInvertAttributes(reader, invert);
                                            reader.MoveToElement();
                                        }

                                        if (reader.IsEmptyElement)
                                        {
                                            structInvertList.Add(invert);
                                            invert = null;
                                        }
                                    }

                                    // Struct shapes are attached at their end tag, or here at the
                                    // start tag when the CircStruct or RectStruct is self-closing.
                                    if (reader.Name == "CircStruct")
                                    {
                                        circStruct = new CircularStruct();

                                        if (reader.HasAttributes)
                                        {
                                            // CircStruct reads a diameter, while RectStruct below
                                            // reads a length, a width and lengthDir. Both also
                                            // read the loss coefficient, material and thickness.
                                            ReadCircStructAttributes(reader, circStruct);
                                            reader.MoveToElement();
                                        }

                                        if (reader.IsEmptyElement)
                                        {
                                            if (structure != null)
                                            {
                                                structure.ItemElementName = StructItemsType.CircStruct;
                                                structure.Item = circStruct;
                                            }

                                            circStruct = null;
                                        }
                                    }

                                    if (reader.Name == "RectStruct")
                                    {
                                        rectStruct = new RectangularStruct();

                                        if (reader.HasAttributes)
                                        {
                                            ReadRectStructAttributes(reader, rectStruct);
                                            reader.MoveToElement();
                                        }

                                        if (reader.IsEmptyElement)
                                        {
                                            if (structure != null)
                                            {
                                                structure.ItemElementName = StructItemsType.RectStruct;
                                                structure.Item = rectStruct;
                                            }

                                            rectStruct = null;
                                        }
                                    }

                                    if (reader.Name == "InletStruct")
                                    {
                                        // InletStruct, OutletStruct and Connection take no
                                        // attributes here. Only their kind is recorded, through
                                        // ItemElementName, together with an empty object as Item.
                                        inletStruct = new InletStruct();

                                        if (reader.IsEmptyElement)
                                        {
                                            if (structure != null)
                                            {
                                                structure.ItemElementName = StructItemsType.InletStruct;
                                                structure.Item = inletStruct;
                                            }
                                            inletStruct = null;
                                        }
                                    }

                                    if (reader.Name == "OutletStruct")
                                    {
                                        outletStruct = new OutletStruct();

                                        if (reader.IsEmptyElement)
                                        {
                                            if (structure != null)
                                            {
                                                structure.ItemElementName = StructItemsType.OutletStruct;
                                                structure.Item = outletStruct;
                                            }
                                            outletStruct = null;
                                        }
                                    }

                                    if (reader.Name == "Connection")
                                    {
                                        connection = new Connection();

                                        if (reader.IsEmptyElement)
                                        {
                                            if (structure != null)
                                            {
                                                structure.ItemElementName = StructItemsType.Connection;
                                                structure.Item = connection;
                                            }
                                            connection = null;
                                        }
                                    }

                                    // Only the attributes are read at the start tag, and the
                                    // coordinates are parsed from inValue at the end tag. There is
                                    // no self-closing branch, so a Center written as an empty
                                    // element gets no end event and is never attached.
                                    if (reader.Name == "Center" )
                                    {
                                        centerType = new Center();
                                        if (reader.HasAttributes)
                                        {
                                            ReadPointTypeAttributes(reader, centerType);
                                            reader.MoveToElement();
                                        }
                                    }

                                    if (reader.Name == "StructFlow")
                                    {
                                        // Attached to structure.StructFlow. A StructFlow met while
                                        // no Struct is open is read and then dropped.
                                        structFlow = new StructFlow();

                                        if (reader.HasAttributes)
                                        {
                                            ReadStructFlowAttributes(reader, structFlow);
                                            reader.MoveToElement();
                                        }

                                        if (reader.IsEmptyElement)
                                        {
                                            if (structure != null)
                                            {
                                                structure.StructFlow = structFlow;
                                            }
                                            structFlow = null;
                                        }
                                    }

                                    //End Reading Structs

                                    //Start Reading Catchments
                                    if (reader.Name == "XPCatchmentPolygons")
                                    {
                                        // Starts a catchment block with fresh assignment lists.
                                        // The block itself does not check for an open network, and
                                        // at its end tag it is stored on whichever pipeNetwork is
                                        // open then.
                                        catchmentPolygon = new XPCatchPolygons();

                                        // Collections
                                        subCatchmentAssign = new List<SubCatchAssignment>();
                                        polygonAssign = new List<PolygonAssignment>();
                                        reader.MoveToElement();
                                    }

                                    if (reader.Name == "AssignPerPolygon")
                                    {
                                        // AssignPerPolygon, PolygonIds, PolygonPointsInd, PX and
                                        // PY each get an empty holder here. Each takes its content
                                        // at the end tag as one raw string from the element text,
                                        // stored unparsed.
                                        assignPerPolygon = new AssignPerPolygon();

                                        reader.MoveToElement();
                                    }

                                    if (reader.Name == "PolygonIds")
                                    {
                                        polygonIds = new PolygonIds();

                                        reader.MoveToElement();
                                    }

                                    if (reader.Name == "SubCatchAssign")
                                    {
                                        subCAssign = new SubCatchAssignment();

                                        // Attribute names are compared in lower case, so nodeName,
                                        // NodeName and NODENAME all set NodeName, and any other
                                        // attribute is ignored. The element text becomes the
                                        // assignment index at the end tag.
                                        while (reader.MoveToNextAttribute())
                                        {
                                            switch (reader.Name.ToLower())
                                            {
                                                case "nodename":
                                                    subCAssign.NodeName = reader.Value;
                                                    break;
                                            }
                                        }
                                        reader.MoveToElement();
                                    }

                                    if (reader.Name == "PolygonAssign")
                                    {
                                        // Uses the same attribute handling as SubCatchAssign, but
                                        // fills a PolygonAssignment.
                                        pAssign = new PolygonAssignment();

                                        while (reader.MoveToNextAttribute())
                                        {
                                            switch (reader.Name.ToLower())
                                            {
                                                case "nodename":
                                                    pAssign.NodeName = reader.Value;
                                                    break;
                                            }
                                        }
                                        reader.MoveToElement();
                                    }

                                    if (reader.Name == "PolygonPointsInd")
                                    {
                                        pointsInd = new PolygonPointsInd();

                                        reader.MoveToElement();
                                    }

                                    if (reader.Name == "PolygonPointTable")
                                    {
                                        // The table has no content of its own. PX and PY write
                                        // their lists into it at their end tags while it is open,
                                        // and the table is attached at its own end tag.
                                        pointTable = new PolygonPointTable();
                                        reader.MoveToElement();
                                    }

                                    if (reader.Name == "PX")
                                    {
                                        px = new PX();

                                        reader.MoveToElement();
                                    }

                                    if (reader.Name == "PY")
                                    {
                                        py = new PY();

                                        reader.MoveToElement();
                                    }
                                    //End Reading Catchments

                                    // Surfaces
                                    if (reader.Name == "Surfaces")
                                    {
                                        // Readers and Validators
                                        LandXmlSurfacesValidator surfaceValidator = new LandXmlSurfacesValidator();

                                        // Surfaces is not gated by readRoot. The whole element is
                                        // handed to LandXmlSurfacesReader with the shared items
                                        // list and a fresh validator for each Surfaces element.
                                        // Failures the validator collected are then copied into
                                        // ErrorMessages, so surface problems appear under the
                                        // error title, unlike schema notices.
                                        if (items == null)
                                        {
                                            items = new List<object>();
                                        }

                                        // Start Reading XML
                                        new LandXmlSurfacesReader(reader, reader.Name, items, surfaceValidator).Read();

                                        //Handle errors
                                        foreach (ValidationResult validationResult in surfaceValidator.ValidationResults)
                                        {
                                            // A ValidationResult can hold several failures. Only
                                            // each failure's message text is kept, one per line.
                                            foreach (ValidationFailure failure in validationResult.Errors)
                                            {
                                                ErrorMessages.AppendLine(failure.ErrorMessage);
                                            }
                                        }
                                    }

                                    // A Feature must have at least one attribute to be handled.
                                    // Its name attribute, which is null when absent, goes with the
                                    // target object to LandXmlFeatureReader. An open Pipe takes
                                    // precedence over an open Struct, and a Feature with neither
                                    // open is ignored.
                                    if (reader.Name == "Feature" && reader.HasAttributes)
                                    {
                                        //Handle Pipe Network Features
                                        if (pipeType != null)
                                        {
                                            new LandXmlFeatureReader(reader, reader.GetAttribute("name"), pipeType).Read();
                                        }
                                        else if (structure != null)
                                        {
                                            new LandXmlFeatureReader(reader, reader.GetAttribute("name"), structure).Read();
                                        }
                                    }

                                }
                                else if (reader.NodeType == XmlNodeType.EndElement)
                                {
                                    //End Reading LandXML Root
                                    if (reader.Name == "LandXML" & readRoot)
                                    {
                                        // End tags. Here each open object is attached to its
                                        // parent and its slot is cleared. Self-closing elements
                                        // never produce an end event, which is why the start
                                        // branches repeat this work for them. At the root, the
                                        // collected top-level items become LandXml.Items, and a
                                        // root with no recognised child leaves Items unassigned.
                                        if (items != null)
                                        {
                                            LandXml.Items = items.ToArray();
                                            items = null;
                                        }
                                        readRoot = false;
                                    }
                                    //End Reading Unit
                                    if (reader.Name == "Units" & readUnits)
                                    {
                                        // The readUnits guard means only the first Units end tag
                                        // adds the object, matching the start branch.
                                        if (units != null)
                                        {
                                            items.Add(units);
                                        }
                                        readUnits = false;
                                    }
                                    //End Reading Project Metadata
                                    if (reader.Name == "Project")
                                    {
                                        // Adds the open project. A Project end tag with no open
                                        // project does nothing.
                                        if (project != null)
                                        {
                                            items.Add(project);
                                            project = null;
                                        }

                                    }

                                    //End Reading Application Metadata
                                    if (reader.Name == "Application")
                                    {
                                        if (app != null)
                                        {
                                            items.Add(app);
                                            app = null;
                                        }

                                    }

                                    //End Reading Pipe Networks
                                    if (reader.Name == "PipeNetworks")
                                    {

                                        // The networks gathered since the PipeNetworks start tag
                                        // become its array before it joins items. A PipeNetworks
                                        // with no PipeNetwork children is added with that array
                                        // unassigned.
                                        if (pipeNetworks != null)
                                        {
                                            if (pipeNetworkList != null)
                                            {
                                                pipeNetworks.PipeNetwork = pipeNetworkList.ToArray();
                                                pipeNetworkList = null;
                                            }
                                            items.Add(pipeNetworks);
                                            pipeNetworks = null;
                                        }
                                    }


                                    if (reader.Name == "PipeNetwork")
                                    {
                                        // Appends the finished network to pipeNetworkList, which
                                        // the PipeNetwork start branch created.
                                        if (pipeNetwork != null)
                                        {
                                            pipeNetworkList.Add(pipeNetwork);
                                            pipeNetwork = null;
                                        }
                                    }

                                    //Start Reading Pipe Types
                                    if (reader.Name == "Pipes")
                                    {
                                        // Copies the gathered Pipe objects to an array on the open
                                        // network, then clears pipesTypeList so the next Pipes
                                        // block starts empty.
                                        if (pipesType != null)
                                        {
                                            if (pipesTypeList != null)
                                            {
                                                pipesType.Pipe = pipesTypeList.ToArray();
                                                pipesTypeList = null;
                                            }

                                            pipeNetwork.Pipes = pipesType;
                                            pipesType = null;
                                        }
                                    }

                                    if (reader.Name == "Pipe")
                                    {
                                        // Adds the finished Pipe, with any shape, flow and Center
                                        // attached while it was open.
                                        if (pipeType != null)
                                        {
                                            pipesTypeList.Add(pipeType);
                                            pipeType = null;
                                        }
                                    }

                                    if (reader.Name == "CircPipe")
                                    {
                                        // The shape is assigned whether or not any attributes were
                                        // read. circPipe is then nulled, so each shape object is
                                        // used for one element only.
                                        if (pipeType != null)
                                        {
                                            pipeType.Item = circPipe;
                                        }

                                        circPipe = null;
                                    }

                                    if (reader.Name == "EggPipe")
                                    {
                                        if (pipeType != null)
                                        {
                                            pipeType.Item = eggPipe;
                                        }

                                        eggPipe = null;
                                    }

                                    if (reader.Name == "ElliPipe")
                                    {
                                        if (pipeType != null)
                                        {
                                            pipeType.Item = elliPipe;
                                        }

                                        elliPipe = null;
                                    }

                   

                                    if (reader.Name == "RectPipe")
                                    {
                                        if (pipeType != null)
                                        {
                                            pipeType.Item = rectPipe;
                                        }

                                        rectPipe = null;
                                    }


                                    if (reader.Name == "Channel")
                                    {
                                        if (pipeType != null)
                                        {
                                            pipeType.Item = channel;
                                        }

                                        channel = null;
                                    }


                                    if (reader.Name == "PipeFlow")
                                    {
                                        if (pipeType != null)
                                        {
                                            pipeType.PipeFlow = pipeFlow;
                                        }
                                        pipeFlow = null;
                                    }

                                    //End Reading Pipe Types

                                    //Start Reading Structs
                                    if (reader.Name == "Structs")
                                    {
                                        // Same hand-off as Pipes: the gathered Struct objects
                                        // become an array on the open network, and the list is
                                        // cleared for the next block.
                                        if (structs != null)
                                        {
                                            if (structsStructList != null)
                                            {
                                                structs.Struct = structsStructList.ToArray();
                                                structsStructList = null;
                                            }
                                            pipeNetwork.Structs = structs;
                                            structs = null;
                                        }
                                    }

                                    if (reader.Name == "Struct")
                                    {
                                        // Inverts collected while the Struct was open are moved to
                                        // it as an array. The list is then nulled so they do not
                                        // carry into the next Struct.
                                        if (structure != null)
                                        {
                                            if (structInvertList != null)
                                            {
                                                structure.Invert = structInvertList.ToArray();
                                                structInvertList = null;
                                            }
                                            structsStructList.Add(structure);
                                            structure = null;
                                        }
                                    }

                                    if (reader.Name == "Invert")
                                    {
                                        // The null-conditional add drops an Invert that appeared
                                        // while no Struct was open, since its list was never
                                        // created.
                                        if (invert != null)
                                        {
                                            structInvertList?.Add(invert);
                                        }
                                        invert = null;
                                    }

                                    if (reader.Name == "CircStruct")
                                    {
                                        if (structure != null)
                                        {
                                            // ItemElementName is set together with Item to record
                                            // which shape choice Item holds. Both are overwritten
                                            // on each shape end tag inside a Struct, so the last
                                            // one wins.
                                            structure.ItemElementName = StructItemsType.CircStruct;
                                            structure.Item = circStruct;
                                        }

                                        circStruct = null;
                                    }

                                    if (reader.Name == "RectStruct")
                                    {
                                        if (structure != null)
                                        {
                                            structure.ItemElementName = StructItemsType.RectStruct;
                                            structure.Item = rectStruct;
                                        }
                                        rectStruct = null;
                                    }

                                    if (reader.Name == "InletStruct")
                                    {
                                        if (structure != null)
                                        {
                                            structure.ItemElementName = StructItemsType.InletStruct;
                                            structure.Item = inletStruct;
                                        }
                                        inletStruct = null;
                                    }

                                    if (reader.Name == "OutletStruct")
                                    {
                                        if (structure != null)
                                        {
                                            structure.ItemElementName = StructItemsType.OutletStruct;
                                            structure.Item = outletStruct;
                                        }
                                        outletStruct = null;
                                    }

                                    if (reader.Name == "Connection")
                                    {
                                        if (structure != null)
                                        {
                                            structure.ItemElementName = StructItemsType.Connection;
                                            structure.Item = connection;
                                        }
                                        connection = null;
                                    }

                                    if (reader.Name == "StructFlow")
                                    {
                                        if (structure != null)
                                        {
                                            structure.StructFlow = structFlow;
                                        }
                                        structFlow = null;
                                    }

                                    if (reader.Name == "Center")
                                    {
                                        if (centerType != null)
                                        {

                                            // Center text holds space-separated north, east and an
                                            // optional elevation, for example "5000.5 2000.25
                                            // 12.3". Doubled or trailing spaces change the count,
                                            // so a point that does not have exactly 2 or 3 parts
                                            // keeps its default coordinates. Values are parsed
                                            // with the invariant culture, so a point is the
                                            // decimal mark.
                                            var vals = inValue.Split(' ');

                                            // A two-part text such as "5000.5 2000.25" takes the
                                            // branch below and sets North 5000.5, East 2000.25 and
                                            // a null Elevation.
                                            if (vals.Length == 3)
                                            {
                                                centerType.North = double.Parse(vals[0], CultureInfo.InvariantCulture);
                                                centerType.East = double.Parse(vals[1], CultureInfo.InvariantCulture);
                                                // A single trailing space after two values gives an
                                                // empty third part. For example, "5000.5 2000.25 "
                                                // splits into three parts with the last one empty,
                                                // and this test turns that into a null Elevation
                                                // instead of a parse error.
                                                centerType.Elevation = vals[2] != string.Empty ? double.Parse(vals[2], CultureInfo.InvariantCulture) : default(double?);
                                            }
                                            else if (vals.Length == 2)
                                            {
                                                centerType.North = double.Parse(vals[0], CultureInfo.InvariantCulture);
                                                centerType.East = double.Parse(vals[1], CultureInfo.InvariantCulture);
                                                centerType.Elevation = null;
                                            }
                                            // A Center goes to the open Struct first, and to a
                                            // Pipe only when no Struct is open. With neither open,
                                            // it is parsed and then discarded.
                                            if (structure != null)
                                            {
                                                structure.Center = centerType;
                                            }
                                            else if (pipeType != null)
                                            {
                                                pipeType.Center = centerType;
                                            }

                                            centerType = null;
                                        }
                                    }
                                    //End Reading Structs

                                    //Start Reading Catchments
                                    if (reader.Name == "XPCatchmentPolygons")
                                    {
                                        // The lists are turned into arrays, and the block is
                                        // stored on the network that is open at this end tag.
                                        if (catchmentPolygon != null)
                                        {
                                            catchmentPolygon.SubCatchmentAssignments = subCatchmentAssign.ToArray();
                                            catchmentPolygon.PolygonAssignments = polygonAssign.ToArray();

                                            pipeNetwork.CatchmentPolygon = catchmentPolygon;
                                        }

                                    }

                                    if (reader.Name == "AssignPerPolygon")
                                    {
                                        if (catchmentPolygon != null)
                                        {
                                            if (assignPerPolygon != null)
                                            {
                                                // The element text is stored as one unparsed string
                                                // on the holder, which is then attached to the
                                                // block.
                                                assignPerPolygon.AssignPerPolygonList = inValue;

                                                catchmentPolygon.AssignPerPolygon = assignPerPolygon;
                                            }

                                        }
                                    }

                                    if (reader.Name == "PolygonIds")
                                    {
                                        if (catchmentPolygon != null)
                                        {
                                            if (polygonIds != null)
                                            {
                                                // Like the other polygon lists, the ids are kept as
                                                // the raw element text.
                                                polygonIds.PolygonIdList = inValue;
                                                catchmentPolygon.PolygonIds = polygonIds;
                                            }

                                        }
                                    }

                                    if (reader.Name == "SubCatchAssign")
                                    {
                                        if (catchmentPolygon != null)
                                        {
                                            if (subCatchmentAssign != null)
                                            {
                                                if (subCAssign != null)
                                                {
                                                    // The element's text becomes the assignment's index
                                                    // string, and assignments are appended in document
                                                    // order.
                                                    subCAssign.SubCatchmentAssignmentIndex = inValue;
                                                    subCatchmentAssign.Add(subCAssign);
                                                }
                                            }
                                        }
                                    }

                                    if (reader.Name == "PolygonAssign")
                                    {
                                        if (catchmentPolygon != null)
                                        {
                                            if (polygonAssign != null)
                                            {
                                                if (pAssign != null)
                                                {
                                                    // Same as SubCatchAssign: the text becomes the
                                                    // index, and the assignment is appended to the
                                                    // polygon list in document order.
                                                    pAssign.PolygonAssignmentIndex = inValue;
                                                    polygonAssign.Add(pAssign);
                                                }
                                            }
                                        }
                                    }

                                    if (reader.Name == "PolygonPointsInd")
                                    {
                                        if (catchmentPolygon != null)
                                        {
                                            if (pointsInd != null)
                                            {
                                                pointsInd.PolygonPointsIndList = inValue;
                                                catchmentPolygon.PolygonPointsInd = pointsInd;
                                            }

                                        }
                                    }

                                    if (reader.Name == "PolygonPointTable")
                                    {
                                        if (catchmentPolygon != null)
                                        {
                                            if (pointTable != null)
                                            {
                                                // Attaching the table at its end tag is enough,
                                                // because PX and PY have already written into the
                                                // same object.
                                                catchmentPolygon.PolygonPointTable = pointTable;
                                            }

                                        }
                                    }

                                    if (reader.Name == "PX")
                                    {
                                        if (catchmentPolygon != null)
                                        {
                                            if (pointTable != null)
                                            {
                                                if (px != null)
                                                {
                                                    // PX and PY are stored on the open table as raw
                                                    // text, without being split into numbers here.
                                                    px.PXList = inValue;
                                                    pointTable.PX = px;
                                                }
                                            }
                                        }
                                    }

                                    if (reader.Name == "PY")
                                    {
                                        if (catchmentPolygon != null)
                                        {
                                            if (pointTable != null)
                                            {
                                                if (py != null)
                                                {
                                                    py.PYList = inValue;
                                                    pointTable.PY = py;
                                                }
                                            }
                                        }
                                    }

                                    //End Reading Catchments


                                }
                                else if (reader.NodeType == XmlNodeType.Text)
                                {
                                    // Only Text nodes update inValue. Whitespace between elements
                                    // arrives as a different node type and leaves it unchanged,
                                    // and CDATA sections are not captured either.
                                    if (reader.HasValue)
                                    {
                                        inValue = reader.Value;
                                    }
                                }

                            }
                        }

                        // clear handlers
                        progressStreamWrapper.PositionChanged -= positionChanged;
                    }
                }
            }

            // Messages are reported only after the reader and stream are closed. Warnings and
            // errors each get their own box.
            if (WarningMessages.Length > 0)
            {
                FlexibleMessageBox.Show(WarningMessages.ToString(), "WARNING: Import LandXML schema validation");
            }

            if (ErrorMessages.Length > 0)
            {
                FlexibleMessageBox.Show(ErrorMessages.ToString(), "ERROR: Import LandXML schema validation");
            }
            else if (!Reading)
            {
                //Check if loop was broken by user
                ErrorMessages.Append("User cancelled!");
            }
        }

        #region Methods for accessing parts of the LandXML tree

        //Method for accessing the contained pipe networks
        public PipeNetworks[] GetPipeNetworks()
        {
            // Requires LandXml and its Items to have been set by a completed read. Returns the
            // PipeNetworks items in document order, or an empty array when there are none.
            return LandXml.Items.OfType<PipeNetworks>().Select(item => item).ToArray();
        }

        //Method for accessing the contained surfaces
        public Surfaces[] GetSurfaces()
        {
            // Has the same precondition as GetPipeNetworks. It returns the Surfaces items in
            // document order.
            return LandXml.Items.OfType<Surfaces>().Select(item => item).ToArray();
        }
        #endregion


        //Method for accessing a specific items units
        public Units GetUnits()
        {
            // Returns the first Units item, or null when the file had none.
            return LandXml.Items.OfType<Units>().FirstOrDefault();
        }

        public double GetLinkInvert(string linkName, string nodeName)
        {
            // Finds the elevation of the invert at node nodeName that refers to linkName,
            // searching every network's structs in document order. For example, a Struct named MH1
            // with refPipe P1 at 10.2 and refPipe P2 at 10.0 gives 10.0 for P2. Names compare
            // exactly, so case matters. With no match, FirstOrDefault yields the default of the
            // elevation's type, 0 for a double, which looks the same as a real zero elevation.
            // Every network searched needs its Structs and Struct array set.
            return GetPipeNetworks()
                .SelectMany(
                    pipeNetworks => pipeNetworks.PipeNetwork,
                    (pipeNetworks, pipeNetwork) => new { pipeNetworks, pipeNetwork })
                .SelectMany(
                    c => c.pipeNetwork.Structs.Struct,
                    (c, structs) => new { c, structs })
                .Where(c => c.structs.Name == nodeName)
                .SelectMany(c => c.structs.Invert, (c, invert) => new { c, invert })
                .Where(c => c.invert.RefPipe != null && c.invert.RefPipe == linkName)
                .Select(c => c.invert.Elevation).FirstOrDefault();
        }

        //Method for fetching LandXML validation errors
        private void ValidationEventHandler(object sender, ValidationEventArgs e)
        {
            // The severity name prefixes each message. The extra line break, added on top of
            // AppendLine's own, leaves a blank line between entries.
            WarningMessages.AppendLine(e.Severity + ": " + e.Message + "\r\n");
        }

        #region Methods for reading LandXML Attributes

        //Read LandXML Attributes
        private static void ReadLandXmlAttributes(XmlReader reader, LandXML landXml)
        {
            // date and time use DateTime.Parse with the current culture, and LandXMLId must be an
            // integer. readOnly goes through bool.Parse, which accepts true or false in any letter
            // case but not 1 or 0. A value these cannot parse throws and ends the read, while
            // unknown attributes are skipped.
            while (reader.MoveToNextAttribute())
            {
                switch (reader.Name)
                {
                    case "date":
                        landXml.Date = DateTime.Parse(reader.Value);
                        break;

                    case "time":
                        landXml.Time = DateTime.Parse(reader.Value);
                        break;

                    case "version":
                        landXml.Version = reader.Value;
                        break;

                    case "language":
                        landXml.Language = reader.Value;
                        break;

                    case "readOnly":
                        landXml.ReadOnly = bool.Parse(reader.Value);
                        break;

                    case "LandXMLId":
                        landXml.LandXMLId = int.Parse(reader.Value);
                        break;

                    case "crc":
                        landXml.Crc = reader.Value;
                        break;
                }
            }
        }


        //Read Units Attributes
        private static void ReadUnitsAttributes(XmlReader reader, Units units)
        {
            // Each unit attribute is parsed into the Metric or Imperial enum family chosen by the
            // runtime type of units.Item. When Item is neither type, the attribute is ignored.
            // Enum.TryParse matches member names case-sensitively and also accepts numeric
            // strings. On failure the out value is the enum's default, and that default is still
            // assigned.
            while (reader.MoveToNextAttribute())
            {
                switch (reader.Name)
                {
                    case "areaUnit":
                        var metricUnits = units.Item as MetricUnits;
                        if (metricUnits != null)
                        {
                            // Because the TryParse result is not checked, an unmatched areaUnit
                            // silently becomes the default MetricArea member. The same holds for
                            // every case below.
                            Enum.TryParse(reader.Value, out MetricArea areaM);
                            metricUnits.AreaUnit = areaM;
                        }
                        else
                        {
                            var imperialUnits = units.Item as ImperialUnits;

                            if (imperialUnits != null)
                            {
                                Enum.TryParse(reader.Value, out ImperialArea areaI);
                                imperialUnits.AreaUnit = areaI;
                            }
                        }

                        break;

                    case "linearUnit":
                        var metricUnits1 = units.Item as MetricUnits;
                        if (metricUnits1 != null)
                        {
                            Enum.TryParse(reader.Value, out MetricLinear linearM);
                            metricUnits1.LinearUnit = linearM;
                        }
                        else
                        {
                            var imperialUnits1 = units.Item as ImperialUnits;

                            if (imperialUnits1 != null)
                            {
                                Enum.TryParse(reader.Value, out ImperialLinear linearI);
                                imperialUnits1.LinearUnit = linearI;
                            }
                        }

                        break;

                    case "volumeUnit":
                        var metricUnits2 = units.Item as MetricUnits;
                        if (metricUnits2 != null)
                        {
                            Enum.TryParse(reader.Value, out MetricVolume volumeM);
                            metricUnits2.VolumeUnit = volumeM;
                        }
                        else
                        {
                            var imperialUnits2 = units.Item as ImperialUnits;

                            if (imperialUnits2 != null)
                            {
                                Enum.TryParse(reader.Value, out ImperialVolume volumeI);
                                imperialUnits2.VolumeUnit = volumeI;
                            }
                        }

                        break;

                    case "temperatureUnit":
                        var metricUnits3 = units.Item as MetricUnits;
                        if (metricUnits3 != null)
                        {
                            Enum.TryParse(reader.Value, out MetricTemperature temperatureM);
                            metricUnits3.TemperatureUnit = temperatureM;
                        }
                        else
                        {
                            var imperialUnits3 = units.Item as ImperialUnits;

                            if (imperialUnits3 != null)
                            {
                                Enum.TryParse(reader.Value, out ImperialTemperature temperatureI);
                                imperialUnits3.TemperatureUnit = temperatureI;
                            }
                        }

                        break;

                    case "pressureUnit":
                        var metricUnits4 = units.Item as MetricUnits;
                        if (metricUnits4 != null)
                        {
                            Enum.TryParse(reader.Value, out MetricPressure pressureM);
                            metricUnits4.PressureUnit = pressureM;
                        }
                        else
                        {
                            var imperialUnits4 = units.Item as ImperialUnits;

                            if (imperialUnits4 != null)
                            {
                                Enum.TryParse(reader.Value, out ImperialPressure pressureI);
                                imperialUnits4.PressureUnit = pressureI;
                            }
                        }

                        break;

                    case "diameterUnit":
                        var metricUnits5 = units.Item as MetricUnits;
                        if (metricUnits5 != null)
                        {
                            Enum.TryParse(reader.Value, out MetricDiameter diameterM);
                            metricUnits5.DiameterUnit = diameterM;
                        }
                        else
                        {
                            var imperialUnits5 = units.Item as ImperialUnits;

                            if (imperialUnits5 != null)
                            {
                                Enum.TryParse(reader.Value, out ImperialDiameter diameterI);
                                imperialUnits5.DiameterUnit = diameterI;
                            }
                        }

                        break;

                    case "widthUnit":
                        var metricUnits6 = units.Item as MetricUnits;
                        if (metricUnits6 != null)
                        {
                            Enum.TryParse(reader.Value, out MetricWidth widthM);
                            metricUnits6.WidthUnit = widthM;
                        }
                        else
                        {
                            var imperialUnits6 = units.Item as ImperialUnits;

                            if (imperialUnits6 != null)
                            {
                                Enum.TryParse(reader.Value, out ImperialWidth widthI);
                                imperialUnits6.WidthUnit = widthI;
                            }
                        }

                        break;

                    case "heightUnit":
                        var metricUnits7 = units.Item as MetricUnits;
                        if (metricUnits7 != null)
                        {
                            Enum.TryParse(reader.Value, out MetricHeight heightM);
                            metricUnits7.HeightUnit = heightM;
                        }
                        else
                        {
                            var imperialUnits7 = units.Item as ImperialUnits;

                            if (imperialUnits7 != null)
                            {
                                Enum.TryParse(reader.Value, out ImperialHeight heightI);
                                imperialUnits7.HeightUnit = heightI;
                            }
                        }

                        break;

                    case "velocityUnit":
                        var metricUnits8 = units.Item as MetricUnits;
                        if (metricUnits8 != null)
                        {
                            Enum.TryParse(reader.Value, out MetricVelocity velocityM);
                            metricUnits8.VelocityUnit = velocityM;
                        }
                        else
                        {
                            var imperialUnits8 = units.Item as ImperialUnits;

                            if (imperialUnits8 != null)
                            {
                                Enum.TryParse(reader.Value, out ImperialVelocity velocityI);
                                imperialUnits8.VelocityUnit = velocityI;
                            }
                        }

                        break;

                    case "flowUnit":
                        var metricUnits9 = units.Item as MetricUnits;
                        if (metricUnits9 != null)
                        {
                            Enum.TryParse(reader.Value, out MetricFlow flowM);
                            metricUnits9.FlowUnit = flowM;
                        }
                        else
                        {
                            var imperialUnits9 = units.Item as ImperialUnits;

                            if (imperialUnits9 != null)
                            {
                                Enum.TryParse(reader.Value, out ImperialFlow flowI);
                                imperialUnits9.FlowUnit = flowI;
                            }
                        }

                        break;

                    case "angularUnit":

                        // The angular, direction, latitude-longitude and elevation units use one
                        // enum type for both systems. The value is therefore parsed once, before
                        // the type test.
                        Enum.TryParse(reader.Value, out AngularType angU);

                        var metricUnits10 = units.Item as MetricUnits;
                        if (metricUnits10 != null)
                        {
                            metricUnits10.AngularUnit = angU;
                        }
                        else
                        {
                            var imperialUnits10 = units.Item as ImperialUnits;

                            if (imperialUnits10 != null)
                            {
                                imperialUnits10.AngularUnit = angU;
                            }
                        }

                        break;

                    case "directionUnit":

                        Enum.TryParse(reader.Value, out AngularType dirU);

                        var metricUnits11 = units.Item as MetricUnits;
                        if (metricUnits11 != null)
                        {
                            metricUnits11.DirectionUnit = dirU;
                        }
                        else
                        {
                            var imperialUnits11 = units.Item as ImperialUnits;

                            if (imperialUnits11 != null)
                            {
                                imperialUnits11.DirectionUnit = dirU;
                            }
                        }

                        break;

                    case "latLongAngularUnit":
                        Enum.TryParse(reader.Value, out LatLongAngularType latLongAngularType);

                        var metricUnits12 = units.Item as MetricUnits;
                        if (metricUnits12 != null)
                        {
                            metricUnits12.LatLongAngularUnit = latLongAngularType;
                        }
                        else
                        {
                            var imperialUnits12 = units.Item as ImperialUnits;

                            if (imperialUnits12 != null)
                            {
                                imperialUnits12.LatLongAngularUnit = latLongAngularType;
                            }
                        }

                        break;

                    case "elevationUnit":

                        Enum.TryParse(reader.Value, out ElevationType eleU);

                        var metricUnits13 = units.Item as MetricUnits;
                        if (metricUnits13 != null)
                        {
                            metricUnits13.ElevationUnit = eleU;
                        }
                        else
                        {
                            var imperialUnits13 = units.Item as ImperialUnits;

                            if (imperialUnits13 != null)
                            {
                                imperialUnits13.ElevationUnit = eleU;
                            }
                        }

                        break;
                }
            }
        }


        //Read Project Attributes
        private static void ReadProjectAttributes(XmlReader reader, Project project)
        {
            // state is parsed with Enum.TryParse, so it never throws. An unmatched value leaves
            // the StateType default.
            while (reader.MoveToNextAttribute())
            {
                switch (reader.Name)
                {
                    case "name":
                        project.Name = reader.Value;
                        break;

                    case "desc":
                        project.Description = reader.Value;
                        break;

                    case "state":
                        Enum.TryParse(reader.Value, out StateType st);
                        project.State = st;
                        break;
                }
            }
        }


        //Read Application
        private static void ReadApplicationAttributes(XmlReader reader, Application application)
        {
            // timeStamp is the only parsed field, read with DateTime.Parse in the current culture.
            // It is therefore the only attribute here that can throw.
            while (reader.MoveToNextAttribute())
            {
                switch (reader.Name)
                {
                    case "name":
                        application.Name = reader.Value;
                        break;

                    case "desc":
                        application.Desc = reader.Value;
                        break;

                    case "manufacturer":
                        application.Manufacturer = reader.Value;
                        break;

                    case "manufacturerURL":
                        application.ManufacturerURL = reader.Value;
                        break;

                    case "version":
                        application.Version = reader.Value;
                        break;

                    case "timeStamp":
                        application.TimeStamp = DateTime.Parse(reader.Value);
                        break;
                }
            }
        }

        #endregion

        #region Attribute readers for PipeNetworks

        //Read PipeNetworks
        private static void ReadPipeNetworksAttributes(XmlReader reader, PipeNetworks pipeNetworks)
        {
            // Same attribute set and parsing rules as the Project reader, applied to the
            // PipeNetworks container.
            while (reader.MoveToNextAttribute())
            {
                switch (reader.Name)
                {
                    case "name":
                        pipeNetworks.Name = reader.Value;
                        break;

                    case "desc":
                        pipeNetworks.Description = reader.Value;
                        break;

                    case "state":
                        Enum.TryParse(reader.Value, out StateType st);
                        pipeNetworks.State = st;
                        break;
                }
            }
        }

        #endregion

        #region Attribute readers for PipeNetworks

        //Read PipeNetwork
        private static void ReadPipeNetworkAttributes(XmlReader reader, PipeNetwork pipeNetwork)
        {
            // pipeNetType is parsed into PipeNetworkType as leniently as state. name, desc,
            // alignmentRef and oID are kept as text.
            while (reader.MoveToNextAttribute())
            {
                switch (reader.Name)
                {
                    case "name":
                        pipeNetwork.Name = reader.Value;
                        break;

                    case "desc":
                        pipeNetwork.Description = reader.Value;
                        break;

                    case "state":
                        Enum.TryParse(reader.Value, out StateType st);
                        pipeNetwork.State = st;
                        break;

                    case "pipeNetType":
                        Enum.TryParse(reader.Value, out PipeNetworkType pipeType);
                        pipeNetwork.PipeNetType = pipeType;
                        break;

                    case "alignmentRef":
                        pipeNetwork.AlignmentRef = reader.Value;
                        break;

                    case "oID":
                        pipeNetwork.oID = reader.Value;
                        break;
                }
            }
        }
        #endregion

        #region Attribute readers for Structs

        //Read Struct
        private static void ReadStructAttributes(XmlReader reader, Struct structure)
        {

            // With the invariant culture and double.Parse's default number style, a comma is taken
            // as a group separator. So "12,5" for elevRim parses as 125 rather than failing, while
            // "12.5" gives 12.5.
            while (reader.MoveToNextAttribute())
            {
                switch (reader.Name)
                {
                    case "name":
                        structure.Name = reader.Value;
                        break;

                    case "desc":
                        structure.Description = reader.Value;
                        break;

                    case "state":
                        Enum.TryParse(reader.Value, out StateType st);
                        structure.State = st;
                        break;

                    case "elevRim":
                        // Numeric attributes use double.Parse, so one malformed value throws and
                        // ends the read. Enum attributes fall back to their default instead of
                        // throwing.
                        structure.ElevRim = double.Parse(reader.Value, CultureInfo.InvariantCulture);
                        break;

                    case "elevSump":
                        structure.ElevSump = double.Parse(reader.Value, CultureInfo.InvariantCulture);
                        break;

                    case "oID":
                        structure.oID = reader.Value;
                        break;
                }
            }
        }

        //Reed Invert
        private static void ReadInvertAttributes(XmlReader reader, Invert invert)
        {
            // elev must be a number when present, and flowDir is parsed into InOut leniently.
            // refPipe is kept as text and is the value GetLinkInvert matches against a link name.
            while (reader.MoveToNextAttribute())
            {
                switch (reader.Name)
                {
                    case "desc":
                        invert.Description = reader.Value;
                        break;

                    case "elev":
                        invert.Elevation = double.Parse(reader.Value, CultureInfo.InvariantCulture);
                        break;

                    case "flowDir":
                        Enum.TryParse(reader.Value, out InOut flowDir);
                        invert.FlowDir = flowDir;
                        break;

                    case "refPipe":
                        invert.RefPipe = reader.Value;
                        break;
                }
            }
        }

        //Read CircularStruct
        private static void ReadCircStructAttributes(XmlReader reader, CircularStruct circStruct)
        {
            // diameter, lossCoeff and thickness are parsed as numbers with the invariant culture.
            // inletCase and material are kept as text.
            while (reader.MoveToNextAttribute())
            {
                switch (reader.Name)
                {
                    case "desc":
                        circStruct.Description = reader.Value;
                        break;

                    case "diameter":
                        circStruct.Diameter = double.Parse(reader.Value, CultureInfo.InvariantCulture);
                        break;

                    case "inletCase":
                        circStruct.InletCase = reader.Value;
                        break;

                    case "lossCoeff":
                        circStruct.LossCoeff = double.Parse(reader.Value, CultureInfo.InvariantCulture);
                        break;

                    case "material":
                        circStruct.Material = reader.Value;
                        break;

                    case "thickness":

                        circStruct.Thickness = double.Parse(reader.Value, CultureInfo.InvariantCulture);
                        break;
                }

            }
        }

        ////Read RectangularStruct
        private static void ReadRectStructAttributes(XmlReader reader, RectangularStruct rectStruct)
        {
            // lengthDir is read as a plain number, with no angle unit conversion here. The other
            // numbers use the invariant culture like the rest of this file.
            while (reader.MoveToNextAttribute())
            {
                switch (reader.Name)
                {
                    case "desc":
                        rectStruct.Description = reader.Value;
                        break;

                    case "length":
                        rectStruct.Length = double.Parse(reader.Value, CultureInfo.InvariantCulture);
                        break;

                    case "lengthDir":
                        rectStruct.LengthDir = double.Parse(reader.Value, CultureInfo.InvariantCulture);
                        break;

                    case "width":
                        rectStruct.Width = double.Parse(reader.Value, CultureInfo.InvariantCulture);
                        break;

                    case "inletCase":
                        rectStruct.InletCase = reader.Value;
                        break;

                    case "lossCoeff":
                        rectStruct.LossCoeff = double.Parse(reader.Value, CultureInfo.InvariantCulture);
                        break;

                    case "material":
                        rectStruct.Material = reader.Value;
                        break;

                    case "thickness":

                        rectStruct.Thickness = double.Parse(reader.Value, CultureInfo.InvariantCulture);
                        break;
                }

            }
        }

        //Read Center
        private static void ReadPointTypeAttributes(XmlReader reader, PointType pointType)
        {
            // Fills the Center's point attributes. Enum fields parse leniently, while the two time
            // stamps and every numeric field throw on bad text. Dates use the current culture but
            // numbers use the invariant one, so regional settings affect only the date fields.
            while (reader.MoveToNextAttribute())
            {
                switch (reader.Name)
                {
                    case "desc":
                        pointType.Description = reader.Value;
                        break;

                    case "name":
                        pointType.Name = reader.Value;
                        break;

                    case "code":
                        pointType.Code = reader.Value;
                        break;

                    case "state":
                        Enum.TryParse(reader.Value, out StateType st);
                        pointType.State = st;
                        break;

                    case "pntRef":
                        pointType.PointNameRef = reader.Value;
                        break;

                    case "featureRef":
                        pointType.FeatureRef = reader.Value;
                        break;

                    case "pointGeometry":
                        Enum.TryParse(reader.Value, out PointGeometryType pointGeometry);
                        pointType.PointGeometry = pointGeometry;
                        break;

                    case "DTMAttribute":
                        Enum.TryParse(reader.Value, out DTMAttributeType dtmType);
                        pointType.DTMAttribute = dtmType;
                        break;

                    case "timeStamp":
                        pointType.TimeStamp = DateTime.Parse(reader.Value);
                        break;

                    case "role":
                        Enum.TryParse(reader.Value, out SurveyRoleType role);
                        pointType.Role = role;
                        break;

                    case "determinedTimeStamp":
                        pointType.DeterminedTimeStamp = DateTime.Parse(reader.Value);
                        break;

                    case "ellipsoidHeight":
                        pointType.EllipsoidHeight = double.Parse(reader.Value, CultureInfo.InvariantCulture);
                        break;

                    case "latitude":
                        pointType.Latitude = double.Parse(reader.Value, CultureInfo.InvariantCulture);
                        break;

                    case "longitude":
                        pointType.Longitude = double.Parse(reader.Value, CultureInfo.InvariantCulture);
                        break;

                    case "zone":
                        pointType.Zone = reader.Value;
                        break;

                    case "northingStdError":
                        pointType.NorthingStdError = double.Parse(reader.Value, CultureInfo.InvariantCulture);
                        break;

                    case "eastingStdError":
                        pointType.EastingStdError = double.Parse(reader.Value, CultureInfo.InvariantCulture);
                        break;

                    case "elevationStdError":
                        pointType.ElevationStdError = double.Parse(reader.Value, CultureInfo.InvariantCulture);
                        break;
                }
            }
        }


        /// <summary>
        /// Every attribute except desc is a number parsed with the invariant culture, so a value
        /// with a unit suffix throws.
        /// </summary>
        private static void ReadStructFlowAttributes(XmlReader reader, StructFlow structFlow)
        {
            while (reader.MoveToNextAttribute())
            {
                switch (reader.Name)
                {
                    case "desc":
                        structFlow.Description = reader.Value;
                        break;

                    case "lossIn":
                        structFlow.LossIn = double.Parse(reader.Value, CultureInfo.InvariantCulture);
                        break;

                    case "lossOut":
                        structFlow.LossOut = double.Parse(reader.Value, CultureInfo.InvariantCulture);
                        break;

                    case "hglIn":
                        structFlow.HglIn = double.Parse(reader.Value, CultureInfo.InvariantCulture);
                        break;

                    case "hglOut":
                        structFlow.HglOut = double.Parse(reader.Value, CultureInfo.InvariantCulture);
                        break;

                    case "localDepression":
                        structFlow.LocalDepression = double.Parse(reader.Value, CultureInfo.InvariantCulture);
                        break;

                    case "slopeSurf":
                        structFlow.SlopeSurf = double.Parse(reader.Value, CultureInfo.InvariantCulture);
                        break;

                    case "slopeGutter":
                        structFlow.SlopeGutter = double.Parse(reader.Value, CultureInfo.InvariantCulture);
                        break;

                    case "widthGutter":
                        structFlow.WidthGutter = double.Parse(reader.Value, CultureInfo.InvariantCulture);
                        break;
                }
            }
        }

        #endregion

        #region Attribute readers for Pipes

        //Read Pipe
        private static void ReadPipeAttributes(XmlReader reader, Pipe pipe)
        {
            // refStart, refEnd and oID are kept as text, while length and slope are numbers.
            // LinkType is not among the attributes read, so it keeps the value it was given when
            // the Pipe was created.
            while (reader.MoveToNextAttribute())
            {
                switch (reader.Name)
                {
                    case "name":
                        pipe.Name = reader.Value;
                        break;

                    case "desc":
                        pipe.Desc = reader.Value;
                        break;

                    case "state":
                        Enum.TryParse(reader.Value, out StateType st);
                        pipe.State = st;
                        break;

                    case "refEnd":
                        pipe.RefEnd = reader.Value;
                        break;

                    case "refStart":
                        pipe.RefStart = reader.Value;
                        break;

                    case "oID":
                        pipe.oID = reader.Value;
                        break;

                    case "length":
                        pipe.Length = double.Parse(reader.Value, CultureInfo.InvariantCulture);
                        break;

                    case "slope":
                        pipe.Slope = double.Parse(reader.Value, CultureInfo.InvariantCulture);
                        break;
                }
            }
        }

        //Read CircPipe
        private static void ReadCircPipeAttributes(XmlReader reader, CircularPipe circPipe)
        {
            // hazenWilliams and mannings are both read when present, so one pipe can carry both
            // coefficients.
            while (reader.MoveToNextAttribute())
            {
                switch (reader.Name)
                {
                    case "desc":
                        circPipe.Description = reader.Value;
                        break;

                    case "material":
                        circPipe.Material = reader.Value;
                        break;

                    case "diameter":
                        circPipe.Diameter = double.Parse(reader.Value, CultureInfo.InvariantCulture);
                        break;

                    case "hazenWilliams":
                        circPipe.HazenWilliams = double.Parse(reader.Value, CultureInfo.InvariantCulture);
                        break;

                    case "mannings":

                        circPipe.Mannings = double.Parse(reader.Value, CultureInfo.InvariantCulture);
                        break;

                    case "thickness":

                        circPipe.Thickness = double.Parse(reader.Value, CultureInfo.InvariantCulture);
                        break;
                }
            }
        }

        //Read EllipticalPipe
        private static void ReadEllipticalPipeAttribute(XmlReader reader, ElliPipe elliPipe)
        {
            // Reads height and span. The egg reader below reads the same names into its own type.
            while (reader.MoveToNextAttribute())
            {
                switch (reader.Name)
                {
                    case "desc":
                        elliPipe.Description = reader.Value;
                        break;

                    case "material":
                        elliPipe.Material = reader.Value;
                        break;

                    case "height":
                        elliPipe.Height = double.Parse(reader.Value, CultureInfo.InvariantCulture);
                        break;

                    case "hazenWilliams":
                        elliPipe.HazenWilliams = double.Parse(reader.Value, CultureInfo.InvariantCulture);
                        break;

                    case "mannings":
                        elliPipe.Mannings = double.Parse(reader.Value, CultureInfo.InvariantCulture);
                        break;

                    case "thickness":
                        elliPipe.Thickness = double.Parse(reader.Value, CultureInfo.InvariantCulture);
                        break;

                    case "span":
                        elliPipe.Span = double.Parse(reader.Value, CultureInfo.InvariantCulture);
                        break;
                }
            }
        }

        //Read Egg Pipe
        private static void ReadEggPipeAttributes(XmlReader reader, EggPipe eggPipe)
        {
            // Has the same attribute set and parsing as the elliptical reader, but fills an
            // EggPipe.
            while (reader.MoveToNextAttribute())
            {
                switch (reader.Name)
                {
                    case "desc":
                        eggPipe.Description = reader.Value;
                        break;

                    case "material":
                        eggPipe.Material = reader.Value;
                        break;

                    case "height":
                        eggPipe.Height = double.Parse(reader.Value, CultureInfo.InvariantCulture);
                        break;

                    case "hazenWilliams":
                        eggPipe.HazenWilliams = double.Parse(reader.Value, CultureInfo.InvariantCulture);
                        break;

                    case "mannings":
                        eggPipe.Mannings = double.Parse(reader.Value, CultureInfo.InvariantCulture);
                        break;

                    case "thickness":
                        eggPipe.Thickness = double.Parse(reader.Value, CultureInfo.InvariantCulture);
                        break;

                    case "span":
                        eggPipe.Span = double.Parse(reader.Value, CultureInfo.InvariantCulture);
                        break;
                }
            }
        }

        //Read Rect Pipe
        private static void ReadRectPipeAttributes(XmlReader reader, RectangularPipe rectPipe)
        {
            // Reads height and width in place of a diameter, with the same material and
            // coefficient fields as the other pipe shapes.
            while (reader.MoveToNextAttribute())
            {
                switch (reader.Name)
                {
                    case "desc":
                        rectPipe.Description = reader.Value;
                        break;

                    case "material":
                        rectPipe.Material = reader.Value;
                        break;

                    case "height":
                        rectPipe.Height = double.Parse(reader.Value, CultureInfo.InvariantCulture);
                        break;

                    case "hazenWilliams":
                        rectPipe.HazenWilliams = double.Parse(reader.Value, CultureInfo.InvariantCulture);
                        break;

                    case "mannings":
                        rectPipe.Mannings = double.Parse(reader.Value, CultureInfo.InvariantCulture);
                        break;

                    case "thickness":
                        rectPipe.Thickness = double.Parse(reader.Value, CultureInfo.InvariantCulture);
                        break;

                    case "width":
                        rectPipe.Width = double.Parse(reader.Value, CultureInfo.InvariantCulture);
                        break;
                }
            }
        }

        //Read Channel
        private static void ReadChannelAttributes(XmlReader reader, Channel channel)
        {
            // Reads height, widthTop and widthBottom. All numeric values are parsed with the
            // invariant culture.
            while (reader.MoveToNextAttribute())
            {
                switch (reader.Name)
                {
                    case "desc":
                        channel.Description = reader.Value;
                        break;

                    case "material":
                        channel.Material = reader.Value;
                        break;

                    case "height":
                        channel.Height = double.Parse(reader.Value, CultureInfo.InvariantCulture);
                        break;

                    case "hazenWilliams":
                        channel.HazenWilliams = double.Parse(reader.Value, CultureInfo.InvariantCulture);
                        break;

                    case "mannings":
                        channel.Mannings = double.Parse(reader.Value, CultureInfo.InvariantCulture);
                        break;

                    case "thickness":
                        channel.Thickness = double.Parse(reader.Value, CultureInfo.InvariantCulture);
                        break;

                    case "widthTop":
                        channel.WidthTop = double.Parse(reader.Value, CultureInfo.InvariantCulture);
                        break;

                    case "widthBottom":
                        channel.WidthBottom = double.Parse(reader.Value, CultureInfo.InvariantCulture);
                        break;
                }
            }
        }

        //Read PipeFlow
        private static void ReadPipeFlowAttributes(XmlReader reader, PipeFlow pipeFlow)
        {
            // Every attribute except desc is a number. A value with a unit suffix, such as
            // "1.5cfs", throws and ends the read.
            while (reader.MoveToNextAttribute())
            {
                switch (reader.Name)
                {
                    case "desc":
                        pipeFlow.Description = reader.Value;
                        break;

                    case "flowIn":
                        pipeFlow.FlowIn = double.Parse(reader.Value, CultureInfo.InvariantCulture);
                        break;

                    case "areaCatchment":
                        pipeFlow.AreaCatchment = double.Parse(reader.Value, CultureInfo.InvariantCulture);
                        break;

                    case "depthCritical":
                        pipeFlow.DepthCritical = double.Parse(reader.Value, CultureInfo.InvariantCulture);
                        break;

                    case "hglDown":
                        pipeFlow.HglDown = double.Parse(reader.Value, CultureInfo.InvariantCulture);
                        break;

                    case "hglUp":
                        pipeFlow.HglUp = double.Parse(reader.Value, CultureInfo.InvariantCulture);
                        break;

                    case "intensity":
                        pipeFlow.Intensity = double.Parse(reader.Value, CultureInfo.InvariantCulture);
                        break;

                    case "runoffCoeff":
                        pipeFlow.RunoffCoeff = double.Parse(reader.Value, CultureInfo.InvariantCulture);
                        break;

                    case "slopeCritical":
                        pipeFlow.SlopeCritical = double.Parse(reader.Value, CultureInfo.InvariantCulture);
                        break;

                    case "timeInlet":
                        pipeFlow.TimeInlet = double.Parse(reader.Value, CultureInfo.InvariantCulture);
                        break;

                    case "velocityCritical":
                        pipeFlow.VelocityCritical = double.Parse(reader.Value, CultureInfo.InvariantCulture);
                        break;
                }
            }
        }

        #endregion
    }
}
