using System.Runtime.InteropServices;

namespace TeltaTro.GeoObjectDocWrapper
{
#if DUPLICATE_COPY // built from the copy in 048_TeltaTro/src/TeltaTro/GeoObjectDocWrapper/mGraticuleObjectRenderer.cs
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
#endif
}
