using System;

namespace LandXmlLib.LandXMLClasses
{
    /// <summary>
    /// Root of a LandXML document as LandXmlReader builds it. Items holds the top-level children
    /// (Units, Project, Application, PipeNetworks, Surfaces) in document order.
    /// </summary>
    public class LandXML
    {
        public DateTime Date { get; set; }
        public DateTime Time { get; set; }
        public string Version { get; set; }
        public string Language { get; set; }
        public bool ReadOnly { get; set; }
        public int LandXMLId { get; set; }
        public string Crc { get; set; }
        public object[] Items { get; set; }
    }
}
