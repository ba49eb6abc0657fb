/*
 * Event record of time, edit type and data state, in declaration order.
 */
using System;

namespace TeltaTro.RasterEngine.Common
{
    internal struct RasterEventProps
    {
        public Int32 nTime;
        public EventType nEditType;
        public EventInfoStateInternal DataState;
    }
}
