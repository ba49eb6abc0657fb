/*
 * File name together with the count of lines written for it.
 */
namespace LandXmlLib.Util
{
    internal class LineNumberAuditContext
    {
        public string FileName { get; set; }

        public int Count { get; set; }
    }
}
