using System;
using System.Xml.Serialization;
using TeltaTro.RasterEngine.Models;

namespace TeltaTro.RasterEngine.UI.ViewModels
{
    /// <summary>
    /// A helper class used to serialize and deserialize ColorStretchInfo.
    /// This structure is used to support storing color stretch settings in workspaces.
    /// </summary>
    [Serializable()]
    [XmlRoot("ColorStretchInfoCollection")]
    public class ColorStretchInfoCollection
    {
        /// <summary>
        /// Sets the element names written into workspaces. Renaming them stops older saved
        /// workspaces from loading.
        /// </summary>
        [XmlArray("ColorStretchInfoList")]
        [XmlArrayItem("ColorStretchInfo", typeof(ColorStretchInfo))]
        public ColorStretchInfo[] ColorStretchInfoList { get; set; }
    }
}
