/*
 * Clips polygon rings to a rectangular window with the Sutherland–Hodgman method. Each line string
 * of a ring is treated as a closed point list and clipped against the window edges one at a time.
 * OutCode supplies the edge bits, the inside tests and the crossing points. Parts that vanish are
 * dropped, and an empty result is returned as null.
 */
using System.Collections.Generic;
using System.Linq;
using TeltaTro.Geometry;
using TeltaTro.VectorTiling;

sealed class
   SutherlandHodgeman
{
   SutherlandHodgeman()  {  }

   public static Ring
      clip(Ring ring, DRect window)
   {
      List<CurveSegment>   newCurveSegments =   new List<CurveSegment>(ring.CurveSegmentCount);

      foreach(LineString line in ring)
      {
         DPoint[]       curveControlpoints   =  (line as LineString).GetControlPoints();

         curveControlpoints = clip(curveControlpoints, window);
         // A segment that is clipped away completely is skipped rather than kept as an empty line
         // string.
         if (curveControlpoints != null && curveControlpoints.Length > 0)
            newCurveSegments.Add(new LineString(ring.CoordSys, curveControlpoints));
      }
      
      if (newCurveSegments.Count > 0)
         return new Ring(ring.CoordSys, newCurveSegments.ToArray());

      return null;
   }


   public static DPoint[]
      clip(DPoint[] pointList, DRect window)
   {
      List<DPoint>   output   =  new List<DPoint>(pointList.Length);

      DPoint               prevPoint;
      DPoint               currPoint;

      foreach(byte edge in OutCode.edges())
      {
         output.Clear();

         // Starting from the last point makes each pass also test the closing edge from the last
         // point back to the first.
         prevPoint   =  pointList[pointList.Length-1];
         bool  inside      =  (OutCode.computeOutCode(prevPoint, window) & edge)  == 0;

         for(int cnt = 0; cnt < pointList.Length; cnt++)
         {
            currPoint            =  pointList[cnt];
            bool  thisInside     =  (OutCode.computeOutCode(currPoint, window) & edge)  == 0;
            
            // check whether first point is inside and second is outside, or vice versa (if x-or is set)
            if (thisInside != inside)
               output.Add(OutCode.intersection(prevPoint, currPoint, edge, window));
      
            // Going from outside to inside adds the crossing and then the point. Going from inside
            // to outside adds only the crossing. Going from outside to outside adds nothing.
            if (thisInside)
               output.Add(currPoint);

            prevPoint   =  currPoint;
            inside      =  thisInside;
         }

         // Each pass clips the previous pass's output. Once nothing is left, the remaining edges
         // are skipped and null is returned.
         pointList   =  output.ToArray();
         if (pointList.Length == 0)
            break;
      
      }

      if(output.Count > 0)
         return makeClosed(output);  

      return null;
   }


   public static DPoint[]
      makeClosed(List<DPoint> pts)
   {
      // Appends a copy of the first point when the last point differs, which changes the list
      // passed in. The list must not be empty.
      if (pts[0].x != pts[pts.Count - 1].x || pts[0].y != pts[pts.Count - 1].y)
         pts.Add(new DPoint(pts[0].x, pts[0].y));

      return pts.ToArray();
   }

}
