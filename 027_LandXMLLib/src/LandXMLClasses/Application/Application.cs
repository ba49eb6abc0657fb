using System;

namespace LandXmlLib.LandXMLClasses.Application
{
    /// <summary>
    /// The Application element: the program that wrote the file.
    /// </summary>
    public class Application
    {
        public string Name { get; set; }
        public string Desc { get; set; }
        public string Manufacturer { get; set; }
        public string ManufacturerURL { get; set; }
        public string Version { get; set; }
        public DateTime TimeStamp { get; set; }
    }
}
