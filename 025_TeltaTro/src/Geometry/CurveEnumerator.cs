/*
 * Enumerates the curves of a MultiCurve by index and guards against changes with a revision
 * captured at construction. Every MoveNext and Current compares that value with the list's
 * Revision and throws InvalidOperationException on a mismatch. Current also throws when the index
 * is outside 0 to CurveCount-1.
 */
using System;
using System.Collections;

namespace TeltaTro.Geometry
{
    internal class CurveEnumerator : ICurveEnumerator
    {
        private int m_Index;
        private int m_Revision;
        private MultiCurve m_CurveList;

        #region Constructor

        internal CurveEnumerator(MultiCurve curveList, int revision)
        {
            m_Revision = revision;
            m_CurveList = curveList;

            m_Index = -1;
        }

        #endregion

        #region ICurveEnumerator Implementation

        public bool MoveNext()
        {
            CheckVersion();
            // Pre-increment means the first call moves from -1 to 0. Past the end the index keeps
            // growing, so Current keeps throwing until Reset.
            return ( ++m_Index < m_CurveList.CurveCount );
        }

        public Curve Current
        {
            get
            {
                CheckVersion();
                if (m_Index < 0 || m_Index >= m_CurveList.CurveCount)
                    throw  new InvalidOperationException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.EnumeratorCurrent"));
                return m_CurveList[m_Index];
            }
        }

        #endregion

        #region IEnumerator Specific Implementation

        Object IEnumerator.Current
        {
            get { return Current; }
        }

        public void Reset()
        {
            m_Index = -1;
        }

        #endregion

        #region Private Methods

        private void CheckVersion()
        {
            if (m_Revision != m_CurveList.Revision)
                throw new InvalidOperationException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.EnumeratorObjModified"));
        }

        #endregion
    }
}
