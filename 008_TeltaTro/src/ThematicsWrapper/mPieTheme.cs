/*
 * Gives other code in the assembly the native pie theme pointer held by this wrapper.
 */
using TeltaTro.AllTypeWrapper;
using TeltaTro.Engine;
using TeltaTro.Geometry;
using TeltaTro.Common;
using TeltaTro.DataAccessWrapper;

namespace TeltaTro.ThematicsWrapper
{
    internal partial class mPieTheme : mMultiVariableTheme
    {
        #region Protected or Internal Methods

        /// <summary>
        /// Returns the raw pointer without handing over ownership.
        /// </summary>
        internal unsafe PieTheme* GetPieTheme()
        {
            return m_pTheme;
        }

        #endregion Protected or Internal Methods

        #region Private Data

        private unsafe PieTheme* m_pTheme;
        #endregion Private Data
    }
}//mPieTheme
