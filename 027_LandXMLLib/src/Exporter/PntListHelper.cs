/*
 * Splits a whitespace-separated LandXML point list into coordinate strings and hands each point to
 * a callback with its first two values swapped: triples for 3D lists, and pairs with a "0"
 * elevation for 2D lists. Other point types and null or empty text produce no calls, and the
 * strings are passed on unparsed.
 */
using LandXmlLib.LandXMLClasses.Geometry.Points.Enums;
using System;

namespace LandXmlLib.Exporter
{
    class PntListHelper
    {

        public static void Export( PointDType ptType, string item, Action<string, string, string> writeLine)
        {
            if (ptType == PointDType.PntList3D)
            {
                if (string.IsNullOrEmpty(item))
                {
                    return;
                }

                // Values may be separated by any whitespace; a count that is not a multiple of
                // the tuple size throws IndexOutOfRange.
                string[] coordStrings = item.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < coordStrings.Length; i += 3)
                {
                    string x = coordStrings[i];
                    string y = coordStrings[i + 1];
                    string z = coordStrings[i + 2];
                    // With a null callback the list is still walked but nothing is reported.
                    writeLine?.Invoke(y, x, z);
                }
            }
            else if (ptType == PointDType.PntList2D)
            {
                if (string.IsNullOrEmpty(item))
                {
                    return;
                }

                string[] coordStrings = item.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < coordStrings.Length; i += 2)
                {
                    string x = coordStrings[i];
                    string y = coordStrings[i + 1];
                    writeLine?.Invoke(y, x, "0");
                }
            }
        }

    }
}
