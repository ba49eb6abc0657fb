using System.Xml;
using System.Xml.Serialization;

namespace TeltaTro.Application 
{
    /// <summary>
    /// Describes one format-converter driver, read from or written to XML attributes and child
    /// elements.
    /// </summary>
    public class OGRDriver
    {
        /// <summary>
        /// Gets or sets the ogr driver code name
        /// </summary>
        [XmlAttribute("Name")]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets a string describing the driver (ie name used by GDAL[e.g.US Census TIGER/Line])
        /// </summary>
        [XmlAttribute("LongName")]
        public string LongName { get; set; }

        /// <summary>
        /// Gets or sets the comma-delimited list of valid file extensions for the driver's file format
        /// </summary>
        [XmlAttribute("Extension")]
        public string Extension { get; set; }

        /// <summary>
        /// Gets or sets the driver capabilities.  Comma-separated list including the following possible values:
        /// r = read
        /// w = write
        /// c = create
        /// x = executable
        /// u = file must be unzipped before it can be read
        /// v = file system based driver that is an alternative to the VSIL file system handler
          /// s = file system based driver, that may include other file system based drivers as alternatives
        /// </summary>
        [XmlAttribute("Capabilities")]
        public string Capabilities { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the dataset can be opened via the traditional TeltaTro driver.  This only
        /// applies when this dataset is going to be opened as part of an explicit OpenTable.  When opening as part of an
        /// import (which is the default) the AlwaysOpenAsMITab is respected and the target will supercede
        /// the defaults in all cases.
        /// </summary>
        [XmlAttribute("AlwaysOpenAsMITab")]
        public string AlwaysOpenAsMITab { get; set; }

        /// <summary>
        /// Gets or sets the URL of an online resource with more information about the driver
        /// </summary>
        [XmlAttribute("HelpURL")]
        public string HelpURL { get; set; }

        /// <summary>
        /// Gets or sets a list of open options for this driver
        /// </summary>
        public XmlElement OpenOptions { get; set; }

        /// <summary>
        /// Gets or sets a list of layer creation options for this driver
        /// </summary>
        public XmlElement LayerCreationOptions { get; set; }

        /// <summary>
        /// Gets or sets a list of datasource creation options for this driver
        /// </summary>
        public XmlElement DriverCreationOptions { get; set; }
    }
}
