/*
 * Provides outcode helpers for Cohen–Sutherland clipping. computeOutCode sets one bit for each
 * window side the point lies beyond, with y2 as the top edge. intersection moves a segment
 * endpoint onto a single edge chosen from its outcode, checking TOP, then BOTTOM, then RIGHT, then
 * LEFT, so a corner code is resolved one edge per call.
 */
using TeltaTro.Geometry;

namespace TeltaTro.VectorTiling
{
    public sealed class OutCode
    {
        // There are 9 outcodes for 2D clipping
        private const byte INSIDE = 0; // binary 0000
        private const byte LEFT = 1; // binary 0001
        private const byte RIGHT = 2; // binary 0010
        private const byte BOTTOM = 4; // binary 0100
        private const byte TOP = 8; // binary 1000

        private OutCode()
        {
        }

        /// <summary>
        /// edges returns this array itself, so any caller shares the same instance.
        /// </summary>
        private static byte[] EDGE_LIST = { 0x1, 0x2, 0x4, 0x8 };
        internal static byte[] edges()
        {
            return EDGE_LIST;
        }

        //Returns the point of intersection P between the edge and the
        //line segment (a, b), clipped by the window.
        internal static DPoint intersection(DPoint a, DPoint b, byte edge, DRect window)
        {
            // Each branch solves the line equation at that edge's coordinate; the caller
            // recomputes the outcode and repeats if the point is still outside.
            if ((edge & TOP) != 0)
                return new DPoint((a.x + (b.x - a.x) * (window.y2 - a.y) / (b.y - a.y)), window.y2);

            else if ((edge & BOTTOM) != 0)
                return new DPoint((a.x + (b.x - a.x) * (window.y1 - a.y) / (b.y - a.y)), window.y1);

            else if ((edge & RIGHT) != 0)
                return new DPoint(window.x2, a.y + (b.y - a.y) * (window.x2 - a.x) / (b.x - a.x));

            else if ((edge & LEFT) != 0)
                return new DPoint(window.x1, a.y + (b.y - a.y) * (window.x1 - a.x) / (b.x - a.x));

            // An edge value with none of the four bits set yields a default DPoint.
            return new DPoint();
        }

        //Compute the vector code for the point
        internal static byte computeOutCode(DPoint p, DRect window)
        {
            return computeOutCode(p.x, p.y, window);
        }

        internal static byte computeOutCode(double x, double y, DRect window)
        {
            byte code = INSIDE;
            // The else-if chains allow at most one horizontal and one vertical bit, and the strict
            // comparisons count points on the boundary as inside. For example, x < x1 with y > y2
            // gives 1 | 8 = 9.
            if (x < window.x1)
                code |= LEFT;
            else if (x > window.x2)
                code |= RIGHT;
            if (y < window.y1)
                code |= BOTTOM;
            else if (y > window.y2)
                code |= TOP;
            return code;
        }

    }
}
