using System;
using System.Collections;
using com.teltatro.miaware.clientsdk.stub;
using com.teltatro.miaware.clientsdk.common.geometry;

namespace com.teltatro.miaware.clientsdk.common.geometry
{
    /// <summary>
    /// Define MultiPoint class
    /// Defines the pointList (ArrayList) attribute of a MultiPoint object
    /// </summary>
    public class MultiPoint : Geometry
    {
        #region Private member variables
        /// <summary>
        /// Untyped list; Points casts on read, so the entries must be Point.
        /// </summary>
        ArrayList m_pointList = null;
        #endregion

        public MultiPoint() 
        {
          m_pointList = new ArrayList();     
        }
        #region  An ArrayList of Point
        /// <summary>
        /// Get Point array
        /// </summary>
        public Point[] Points
        {
            get 
            {
                Point[] point = null;
                if(m_pointList != null && m_pointList.Count >0)
                {
                    // Throws InvalidCastException if any element is not a Point, but null entries
                    // are allowed.
                    point = (Point[])m_pointList.ToArray(typeof(Point));
                }
                    // Returns null for an empty list, not an empty array.
                    return point;
            }
        }
        /// <summary>
        /// Added Point p to Points(arraylist)
        /// </summary>
        /// <param name="p"></param>
        public void addPoint(Point p) 
        {        
            //add the point Object to the array list of points
            m_pointList.Add(p);
        }
        /// <summary>
        /// Add Point array to Points(arrayList)
        /// </summary>
        /// <param name="pList"></param>
        public void addPoint(Point[] pList) 
        {
            // A null array is ignored; null elements inside it are still added.
            if (pList != null)
            {
                for (int count = 0; count < pList.Length; count++)
                {
                    m_pointList.Add(pList[count]);
                }
            }
        }
        #endregion Point

    }
}
