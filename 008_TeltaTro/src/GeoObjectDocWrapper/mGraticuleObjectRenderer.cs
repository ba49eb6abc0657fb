using System.Runtime.InteropServices;

namespace TeltaTro.GeoObjectDocWrapper
{
    /// <summary>
    /// The graticule object renderer is used to draw the graticule.
    /// </summary>
     internal class mGraticuleObjectRenderer
    {
        private mOBJWINCLASSREC m_pmObjWin;

        // Constructor
        public mGraticuleObjectRenderer(mOBJWINCLASSREC pmObjWin)
        {
            InternalCreate(pmObjWin);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        private bool InternalCreate(mOBJWINCLASSREC pObjWin)
        {
            this.m_pmObjWin = pObjWin;

            return true;
        }
    }
}
