/*
 * Writes a catchment polygon set as XPX DATA lines. It covers polygon ids, per-node sub-catchment
 * and polygon assignments, point indices, point coordinates, totals and per-polygon assignment
 * indices. Most lists are copied from their space-separated source strings, with a count taken
 * from the number of tokens. Only the X and Y coordinate lists may be rebuilt, when the unit keys
 * ask for linear conversion.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using LandXmlLib.LandXMLClasses.PipeNetworks.Catchment;
using LandXmlLib.Unit;
using LandXMLLib;

namespace LandXmlLib.XPX
{
    internal class XpxSubcatchmentWriter : IXpxObjectWriter<XPCatchPolygons>
    {
        public void Export(XPCatchPolygons xpCp, LandXmlReader landXml, IXpxWriterContext context, TextWriter writer)
        {

            var unitKeys = UnitConverterHelper.CreateUnitStringKeys(landXml);
            context = context ?? throw new ArgumentNullException("context");
            if (context.UnitConverter == null)
            {
                throw new ArgumentNullException("UnitConverter");
            }

            string polyIndStr = xpCp.PolygonIds.PolygonIdList;
            // The count is the number of single-space-separated tokens, so "3 7 9" gives 3.
            int polyCount = polyIndStr.Split(' ').GetLength(0);
            writer.WriteLine(string.Format("DATA CAT_PID \"\" 0 {0} {1} ", polyCount, polyIndStr));

            // One 2DNODE_SCINDEX line is written per assignment, keyed by its node name and
            // counted the same way as the polygon ids.
            foreach (SubCatchAssignment sca in xpCp.SubCatchmentAssignments)
            {
                string assignmentIndStr = sca.SubCatchmentAssignmentIndex;
                int indCount = assignmentIndStr.Split(' ').GetLength(0);
                writer.WriteLine(string.Format("DATA 2DNODE_SCINDEX \"{0}\" 0 {1} {2} ", sca.NodeName, indCount, sca.SubCatchmentAssignmentIndex));
            }

            foreach (PolygonAssignment pa in xpCp.PolygonAssignments)
            {
                string assignmentIndStr = pa.PolygonAssignmentIndex;
                int indCount = assignmentIndStr.Split(' ').GetLength(0);
                writer.WriteLine(string.Format("DATA 2DNODE_CATCH \"{0}\" 0 {1} {2} ", pa.NodeName, indCount, pa.PolygonAssignmentIndex));
            }

            string indPtsStr = xpCp.PolygonPointsInd.PolygonPointsIndList;
            int indPtsCount = indPtsStr.Split(' ').GetLength(0);
            writer.WriteLine(string.Format("DATA CAT_PIND \"\" 0 {0} {1} ", indPtsCount, indPtsStr));

            // The raw PX and PY strings are written unchanged when no conversion is needed. When
            // converting, each token must parse as a double in the invariant culture, or
            // double.Parse throws.
            string pxStr = xpCp.PolygonPointTable.PX.PXList;
            var pxSplit = pxStr.Split(' ');
            int pxSize = pxSplit.GetLength(0);

            string pyStr = xpCp.PolygonPointTable.PY.PYList;
            var pySplit = pyStr.Split(' ');
            int pySize = pySplit.GetLength(0);

            // Converted values are rejoined with single spaces in the invariant culture. The token
            // counts come from the original split, so they hold whether or not conversion runs.
            if (unitKeys.ConvertLinear)
            {
                pxStr = string.Join(" ",
                    pxSplit.Select(x => Convert.ToString(context.UnitConverter.ConvertSize(double.Parse(x, CultureInfo.InvariantCulture), unitKeys.Linear, ConversionType_t.INCH_FEET), CultureInfo.InvariantCulture)));

                pyStr = string.Join(" ",
                    pySplit.Select(x => Convert.ToString(context.UnitConverter.ConvertSize(double.Parse(x, CultureInfo.InvariantCulture), unitKeys.Linear, ConversionType_t.INCH_FEET), CultureInfo.InvariantCulture)));
            }

            writer.WriteLine(string.Format("DATA CAT_PX \"\" 0 {0} {1} ", pxSize, pxStr));
            writer.WriteLine(string.Format("DATA CAT_PY \"\" 0 {0} {1} ", pySize, pyStr));

            // The polygon total repeats the id count, and the vertex total repeats the X point
            // count.
            writer.WriteLine(string.Format("DATA CAT_TPOLY \"\" 0 1 {0} ", polyCount));
            writer.WriteLine(string.Format("DATA CAT_TVER \"\" 0 1 {0} ", pxSize));

            string assignPerPolyInd = xpCp.AssignPerPolygon.AssignPerPolygonList;
            int assignPerPolyIndCount = assignPerPolyInd.Split(' ').GetLength(0);
            writer.WriteLine(string.Format("DATA CAT_PNIND \"\" 0 {0} {1} ", assignPerPolyIndCount, assignPerPolyInd));
        }
    }
}
