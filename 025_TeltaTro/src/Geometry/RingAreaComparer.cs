/*
 * Orders rings by area in square kilometres, largest first, for IComparer-based sorting. Compare
 * rejects any argument that is not a Ring, including null, with ArgumentException.
 */
using System;
using System.Collections;

namespace TeltaTro.Geometry
{
    /// <summary>
    /// Helper class to compare Rings based on area
    /// </summary>
    internal class RingAreaComparer : IComparer
    {
        public int CompareRings(Ring ring1, Ring ring2)
        {
            // Reference equality returns 0 before any area is computed.
            if ((object)ring1 == (object)ring2)
                return 0;
            
            double area1 = ring1.Area(AreaUnit.SquareKilometer);
            double area2 = ring2.Area(AreaUnit.SquareKilometer);
            // A larger area sorts earlier. Areas 5 and 3 give -1, so a sort puts the 5 square
            // kilometre ring first.
            if (area1 > area2)
                return -1;
            else
            if (area1 < area2)
                return 1;            
            else return 0;
        }

        //*** IComparer methods implementation ***
        
        /// <summary>
        /// Comparer implementation of IComparer
        /// </summary>
        public int Compare(Object first, Object second)
        {
            Ring ring1 = first as Ring;
            Ring ring2 = second as Ring;
            if ( ring1 == null || ring2 == null )
                throw new ArgumentException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.RingCompare"));
            return CompareRings(ring1, ring2);
        }
    }
}
