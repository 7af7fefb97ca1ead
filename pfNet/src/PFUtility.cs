/*
 * Packs 8-bit red, green and blue into one 5-6-5 UInt16 by keeping each channel's high bits.
 */
using System;

namespace pfNet
{
    public class PFUtility
    {
        public static UInt16 color(UInt16 red, UInt16 green, UInt16 blue)
        {
            // Red keeps bits 11-15 after shifting left 8, green keeps bits 5-10 after shifting
            // left 3, and blue drops its low 3 bits. For example, 255, 128, 0 gives 0xF800 | 0x400
            // = 0xFC00. Each part fits in 16 bits, so the OR never exceeds 0xFFFF and
            // Convert.ToUInt16 does not throw.
            return Convert.ToUInt16((((red<<8) & Defs.RED_MASK) | ((green<<3) & Defs.GREEN_MASK) | ((blue)>>3)));
        }
    }
}
