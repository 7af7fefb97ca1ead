/*
 * Holds the layout of a 16-bit 5-6-5 pixel: masks, shifts and bit counts for red, green and blue,
 * plus four DVT_ values numbered 0 to 3.
 */
using System;

namespace pfNet
{
    public class Defs
    {
        public const UInt16 GREEN_MASK = 0x7E0;
        public const UInt16 BLUE_MASK = 0x1F;
        public static UInt16 RED_MASK = 0xF800;

        public const Int32 RED_SHIFT = 11;
        public const Int32 GREEN_SHIFT = 5;
        public const Int32 BLUE_SHIFT = 0;

        public const Int32 RED_BITS = 5;
        public const Int32 GREEN_BITS = 6;
        public const Int32 BLUE_BITS = 5;

        public const int DVT_NONE = 0;
        public const int DVT_LEFT = 1;
        public const int DVT_CENTER = 2;
        public const int DVT_RIGHT = 3;

    }
}
