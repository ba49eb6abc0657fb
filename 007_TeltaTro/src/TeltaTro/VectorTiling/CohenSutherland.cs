/*
 * Cuts a polyline at a rectangular window and returns the parts inside it as separate LineString
 * curves. It walks consecutive vertex pairs and clips each segment with OutCode. Inside points
 * accumulate in tempList, and a new curve starts each time the path leaves the window. The result
 * is an empty list when nothing lies inside.
 */
using System.Collections.Generic;

using TeltaTro.Geometry;

namespace TeltaTro.VectorTiling
{
    internal sealed class CohenSutherland
    {
        private CohenSutherland()
        {
        }

        public static List<Curve> clip(LineString pointList, DRect window)
        {
            List<Curve> list = new List<Curve>(pointList.ControlPointCount);
            List<DPoint> tempList = new List<DPoint>();
            byte code0, code1, code2;
            DPoint[] points = pointList.GetControlPoints();
            int n = points.Length;
            // At least one control point is required; with exactly one, the loop never runs and
            // the result is empty.
            DPoint p0 = points[0];
            DPoint p2 = new DPoint();
            DPoint p1 = new DPoint();
            code0 = OutCode.computeOutCode(p0, window);
            for (int i = 1; i < n; i++)
            {
                p1 = points[i];
                // p2 and code2 keep the segment's original end vertex and outcode, while p1 and
                // code1 may be moved onto the window edge during clipping.
                p2 = p1;
                code1 = code2 = OutCode.computeOutCode(p1, window);

                while (true)
                {
                    //both points are detected inside the window boundaries
                    if ((code0 | code1) == 0)
                    {
                        // Each segment adds only its start point, because the next segment starts
                        // at the same vertex; the end is added only when it was clipped or on the
                        // last segment.
                        tempList.Add(p0);
                        if (code1 != code2)
                        {
                            tempList.Add(p1);
                            // On the last segment, the collected points stay in tempList and are
                            // flushed after the loop.
                            if (i >= n - 1)
                                break;
                            // The end was moved onto the boundary, so the path leaves the window
                            // here and the points collected so far become one curve.
                            list.Add(new Curve(pointList.CoordSys, CurveSegmentType.LineString, tempList.ToArray()));
                            tempList.Clear();
                            if (code1 != 0 || code2 == 0) // no flipping of point
                                break;
                            // Restores the real outside vertex so the next segment, which starts
                            // from p1, begins at the original point and not at the boundary point.
                            p1 = p2;
                        }
                        else if (i >= n - 1) // last line
                            tempList.Add(p1);
                        break;
                    }
                    //both points are outside on the same side of the window
                    else if ((code0 & code1) != 0)
                        break;
                    //one of the points is inside the window and other is outside, lines will be clipped
                    else
                    {
                        // An outside start point is moved onto the boundary first; otherwise the
                        // end is moved, and the loop retests the shortened segment.
                        if (code0 != 0)
                        {
                            p0 = OutCode.intersection(p0, p1, code0, window);
                            code0 = OutCode.computeOutCode(p0, window);
                        }
                        else
                        {
                            p1 = OutCode.intersection(p0, p1, code1, window);
                            code1 = OutCode.computeOutCode(p1, window);
                        }
                    }
                }
                // The next segment starts from this end vertex with its original outcode.
                p0 = p1;
                code0 = code2;
            }
            if (tempList.Count > 0)
                list.Add(new Curve(pointList.CoordSys, CurveSegmentType.LineString, tempList.ToArray()));
            return list;
        }
    }

}
