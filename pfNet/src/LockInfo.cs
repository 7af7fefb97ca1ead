/*
 * Filled through a ref argument by PF.surface_lock; field order is its marshalled layout.
 */
using System;

namespace pfNet
{
    public struct LockInfo
    {
        public UInt32 pitch;
        public UInt16 pixels;
    }
}
