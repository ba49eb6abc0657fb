/*
 * Wraps native raster image info pointers in a small class hierarchy: mRasterImageInfo holds the
 * base pointer with two ownership flags, and mGridImageInfo and mWMSImageInfo each add their own
 * typed pointer and flags. GetInternal is virtual, so a caller holding the base type gets the
 * subclass's pointer. Disposal runs in two stages: the subclass's cleanup runs first, then the
 * base class's kdt in a finally block, so the base stage still runs if the first throws.
 * mWMSImageInfo.Create builds a native map definition from a WmsClient, combines it with raster
 * style data through Module1, and returns a wrapper or null.
 */
namespace TeltaTro.RasterWrapper
{
    using TeltaTro.StylesWrapper;
    using TeltaTro.Wms;
    using System;
    using System.Drawing;
    using Ixbemex;
    using System.Runtime.ExceptionServices;

    public partial class mRasterImageInfo : IDisposable
    {
        /// <summary>
        /// Base pointer; GetInternal returns it only when no subclass overrides that method.
        /// </summary>
        protected unsafe Ixbemex.RasterImageInfo* m_pRasterInternal;
        protected bool m_bOwnRasterInternal;
        protected bool m_bOwnRasterEngine;

        /// <summary>
        /// Stores the pointer and both flags as given; nothing is allocated here.
        /// </summary>
        public unsafe mRasterImageInfo(Ixbemex.RasterImageInfo* pInternal, bool bOwnInternal, bool bOwnEngine)
        {
            this.m_bOwnRasterInternal = bOwnInternal;
            this.m_pRasterInternal = pInternal;
            this.m_bOwnRasterEngine = bOwnEngine;
        }

        private void Destroy()
        {
            this.kdt();
        }

        /// <summary>
        /// Overridden below, so through a grid or WMS wrapper this returns that subclass's pointer,
        /// not m_pRasterInternal.
        /// </summary>
        public virtual unsafe void* GetInternal()
        {
            return this.m_pRasterInternal;
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.kdt();
            }
            else
            {
                this.kdt();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

    public partial class mGridImageInfo : mRasterImageInfo
    {
        private unsafe Ixbemex.GridImageInfo* m_pGridInternal;
        private bool m_bOwnGridInternal;
        private bool m_bOwnGridEngine;

        private void Destroy()
        {
            this.kdv();
        }

        public override unsafe void* GetInternal()
        {
            return this.m_pGridInternal;
        }

        /// <summary>
        /// Always returns true without consulting the native object.
        /// </summary>
        public bool GetNullIsTransparent()
        {
            bool nullIsTransparent = true;
            GC.KeepAlive(this);
            return nullIsTransparent;
        }

        public Color GetNullColor()
        {
            // A constant color with red 255, green 255, blue 254 and full alpha, the same for
            // every instance.
            Color color = Color.FromArgb(0xff, 0xff, 0xfe);
            GC.KeepAlive(this);
            return color;
        }

        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Destroy (kdv) runs first, and the finally makes sure base.Dispose still calls
                // kdt even if kdv throws.
                try
                {
                    this.Destroy();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                try
                {
                    // Calls kdv directly, the same method Destroy uses, before the base stage runs
                    // with false.
                    this.kdv();
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }
    }

    public partial class mWMSImageInfo : mRasterImageInfo
    {
        private unsafe Ixbemex.WMSImageInfo* m_pWMSInternal;
        private bool m_bOwnWMSInternal;
        private bool m_bOwnWMSEngine;

        private void Destroy()
        {
            this.kdx();
        }

        public override unsafe void* GetInternal()
        {
            return this.m_pWMSInternal;
        }

        public static unsafe mWMSImageInfo Create(WmsClient pWmsClient, mRasterStyle pRasterStyle)
        {
            Ixbemex.WMSMapDefinition* pDef;
            // Allocates 4 bytes through Module1.@new; the finally below releases them only if hvi
            // throws before definitionConstructed is set.
            Ixbemex.WMSMapDefinition* pAllocatedDefinition = (Ixbemex.WMSMapDefinition*) Module1.@new(4);
            bool definitionConstructed = false;
            try
            {
                if (pAllocatedDefinition != null)
                {
                    pDef = Module1.hvi(pAllocatedDefinition);
                    definitionConstructed = true;
                }
                else
                {
                    pDef = null;
                    // Set even when the allocation is null, so the finally does not delete a null
                    // block; pDef then stays null for the calls below.
                    definitionConstructed = true;
                }
            }
            finally
            {
                if (!definitionConstructed)
                {
                    Module1.delete(pAllocatedDefinition, 4);
                }
            }
            Module1.hvn((alz*) pDef, pWmsClient);
            Ixbemex.WMSImageInfo* pWMS;
            Ixbemex.ImageStyles* pStyles = (Ixbemex.ImageStyles*) pRasterStyle.GetUnManagedImageStylesInternal();
            // Combines the definition, the style pointer taken from pRasterStyle and the value
            // from Module1.jux into the native WMS info.
            pWMS = Module1.kbc(pDef, pStyles, Module1.jux());
            mWMSImageInfo info = null;
            // A null native result gives a null return rather than a wrapper; otherwise both
            // ownership flags of the new wrapper are true.
            if (pWMS != null)
            {
                info = new mWMSImageInfo(pWMS, true, true);
            }
            // Keeps both managed arguments reachable until the native calls that used their data
            // have returned.
            GC.KeepAlive(pWmsClient);
            GC.KeepAlive(pRasterStyle);
            return info;
        }


        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    this.Destroy();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                try
                {
                    this.kdx();
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }

    }
}
