using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using TeltaTro.RasterEngine.Common;

namespace TeltaTro.RasterEngine.IO
{
    public static class RasterDriverUtil
    {
        public static IRasterCapabilities GetDriverCapabilities(string driverId)
        {
            DriverCapabilitiesInternal caps;
            MIRasterError.VerifyRetValue(NativeMethods.MIR_GetDriverCapabilitiesByID(driverId, out caps));
            return new RasterCapabilities(caps);
        }

        /// <summary>
        /// The number of drivers the engine has.
        /// </summary>
        public static uint GetDriverCount()
        {
            uint count;
            MIRasterError.VerifyRetValue(NativeMethods.MIR_GetDriverCount(out count));
            return count;
        }

        /// <summary>
        /// The id of the driver at <paramref name="index"/> (0 to GetDriverCount() - 1).
        /// </summary>
        public static string GetDriverID(uint index)
        {
            IntPtr id;
            MIRasterError.VerifyRetValue(NativeMethods.MIR_GetDriverID(index, out id));
            string driverId = Marshal.PtrToStringAnsi(id);
            NativeMethods.MIR_ReleaseAString(ref id);
            return driverId;
        }

        /// <summary>
        /// The capabilities of the driver at <paramref name="index"/>.
        /// </summary>
        public static IRasterCapabilities GetDriverCapabilities(uint index)
        {
            return GetDriverCapabilities(GetDriverID(index));
        }

        /// <summary>
        /// All drivers of the engine, in the engine's order.
        /// </summary>
        public static IList<RasterDriver> Drivers
        {
            get
            {
                var drivers = new List<RasterDriver>();
                uint count = GetDriverCount();
                for (uint i = 0; i < count; i++)
                {
                    string id = GetDriverID(i);
                    drivers.Add(new RasterDriver(i, id, GetDriverCapabilities(id)));
                }

                return drivers;
            }
        }
    }
}
