/*
 * Part of a layout document wrapper that holds a native layout document, feature properties,
 * default tool settings and two ruler windows, and that reports the abbreviation of its paper
 * distance unit.
 */
using System;
using System.Runtime.InteropServices;

namespace TeltaTro.GeoObjectDocWrapper
{
    public partial class mLayoutDoc : mOBJWINCLASSREC
    {
        private unsafe LAYOUT_DOC* m_pInternal;

        private unsafe UnmanagedLayoutFeatureProperties* m_piLayoutFeatureProperties;
        private unsafe cToolSettings* m_pDefaultToolSettings;

        private TeltaTro.WindowWrapper.mWindow m_pmwinHorizontalRuler;

        private TeltaTro.WindowWrapper.mWindow m_pmwinVerticalRuler;


        public override void ViewPanWorld(TeltaTro.WindowWrapper.mWindow pmWin,
                                           double dNorthPan,
                                           double dEastPan,
                                           TeltaTro.Geometry.DistanceUnit units,
                                           [MarshalAs(UnmanagedType.U1)] bool bRepaint)
        {
            GC.KeepAlive(pmWin);
            GC.KeepAlive(this);
        }

        public string PaperUnitsAbbreviation
        {
            get
            {
                // Starts null and is filled by reference from the document's distance unit, so
                // null comes back if the call leaves it unset.
                string pAbbr = null;
                TeltaTro.CoordSysWrapper.mCoordSys.GetDistanceUnitAbbr(GetDistanceUnit(), ref pAbbr, 16);
                GC.KeepAlive(this);
                return pAbbr;
            }
        }
    }
}
