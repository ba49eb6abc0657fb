/*
 * Walks the curves of a multi-curve editing wrapper, yielding each curve's edit interface, and
 * fails fast once the underlying collection changes. The constructor takes a revision number.
 * MoveNext and Current compare it with the wrapper's Revision, which reads the wrapped MultiCurve,
 * and throw InvalidOperationException on a mismatch.
 */
using System;
using System.Collections;

namespace TeltaTro.Geometry
{
    internal class CurveEditEnumerator : ICurveEditEnumerator
    {
        private int m_Index;
        private int m_Revision;
        private MultiCurveEditImpl m_MultiCurve;

        #region Constructor

        internal CurveEditEnumerator(MultiCurveEditImpl multiCurve, int revision)
        {
            m_Revision = revision;
            m_MultiCurve = multiCurve;

            // Starts before the first curve, so MoveNext must run before Current. With two curves
            // the index goes -1, 0, 1, 2 and MoveNext returns true, true, false.
            m_Index = -1;
        }

        #endregion

        #region ICurveEnumerator Implementation

        public bool MoveNext()
        {
            CheckVersion();
            return (++m_Index < m_MultiCurve.CurveCount);
        }

        public ICurveEdit Current
        {
            get
            {
                CheckVersion();
                if (m_Index < 0 || m_Index >= m_MultiCurve.CurveCount)
                    throw  new System.InvalidOperationException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.EnumeratorCurrent"));
                return m_MultiCurve[m_Index];
            }
        }

        #endregion

        #region IEnumerator Specific Implementation

        object System.Collections.IEnumerator.Current
        {
            get { return Current; }
        }

        /// <summary>
        /// Rewinds without a revision check and keeps the revision captured at construction.
        /// </summary>
        public void Reset()
        {
            m_Index = -1;
        }

        #endregion

        #region Private Methods

        private void CheckVersion()
        {
            if (m_Revision != m_MultiCurve.Revision)
                throw  new System.InvalidOperationException(TeltaTro.Engine.Session.Current.Resources.GetString("TeltaTro.Geometry.EnumeratorObjModified"));
        }

        #endregion
    }
}
