using System.Drawing;
using System.Runtime.InteropServices;
using TeltaTro.GeoObjectDocWrapper;
using TeltaTro.Geometry;
using Xunit;

namespace Wrapper.Tests
{
    public class LayoutFeaturePropertiesCallbackTests
    {
        // A layout that moves every port it is asked to reposition 10 units right and down.
        private sealed class ShiftingLayout : IManagedLayoutFeatureProperties
        {
            public bool HasDropShadow(string strKey) { return false; }
            public int DropShadowHorizontalOffset(string strKey) { return 0; }
            public int DropShadowVerticalOffset(string strKey) { return 0; }
            public void RepositionPort(string strKey, ref LRect lrectClient)
            {
                lrectClient = new LRect(lrectClient.x1 + 10, lrectClient.y1 + 10, lrectClient.x2 + 10, lrectClient.y2 + 10);
            }
            public void RemovePort(string strKey) { }
            public void DrawInactiveView(string strKey, Graphics gr, ref LRect lrectClient, bool printing) { }
            public void ScrollRulers(int xDisplacement, int yDisplacement) { }
        }

        // The native properties object keeps the layout's handle at byte 4; the rectangle is four ints.
        private static unsafe int[] Reposition(bool firstCopy)
        {
            GCHandle handle = GCHandle.Alloc(new ShiftingLayout());
            try
            {
                int[] self = { 0, GCHandle.ToIntPtr(handle).ToInt32() };
                int[] rect = { 1, 2, 30, 40 };
                fixed (int* pSelf = self)
                fixed (int* pRect = rect)
                {
                    if (firstCopy)
                        Module.RepositionPort2((UnmanagedLayoutFeatureProperties*)pSelf, null, (Ixbemex.LRECT*)pRect);
                    else
                        Module1.LayoutRepositionPort((UnmanagedLayoutFeatureProperties*)pSelf, null, (Ixbemex.LRECT*)pRect);
                }
                return rect;
            }
            finally
            {
                handle.Free();
            }
        }

        [Fact]
        public void ThePortCallbackHandsTheRepositionedRectangleBack()
        {
            Assert.Equal(new[] { 11, 12, 40, 50 }, Reposition(true));
            Assert.Equal(new[] { 11, 12, 40, 50 }, Reposition(false));
        }
    }
}
