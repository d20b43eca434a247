/*
 * Flags packed into two unsigned 32-bit words, combined with OR and tested with AND; some members
 * are masks spanning several single bits.
 */
namespace SilverSharp
{
    using System;

    [Flags]
    public enum BosBits1 : uint
    {
        BITS_AXIS = 0x80,
        BITS_BLOCK = 1,
        BITS_CENTER = 0x40,
        BITS_CHAR = 0x1000,
        BITS_DETAIL = 0x100,
        BITS_FONTSYMBOL = 0x200,
        /// <summary>
        /// Mask of the three force bits: 0x8000 | 0x4000 | 0x2000 = 0xe000.
        /// </summary>
        BITS_FORCE = 0xe000,
        BITS_FORCE_COLOR = 0x8000,
        BITS_FORCE_LINESTYLE = 0x4000,
        BITS_FORCE_WIDTH = 0x2000,
        BITS_HIGHLOW = 0x20,
        BITS_OBJECT = 2,
        BITS_SYMBOL = 4,
        BITS_TEXT = 0x400,
        BITS_VISIBLE = 0x10
    }

    [Flags]
    public enum BosBits2 : uint
    {
        BITS_ANNOTATE = 1,
        BITS_BOS_UNUSED = 0x2000,
        BITS_CONE = 0x20,
        BITS_CYLINDER = 0x10,
        BITS_PATTERN_COLOR = 0x400,
        BITS_PRISM = 8,
        BITS_SOLID = 0x4000,
        BITS_SPHERE = 4,
        BITS_TEMPORARY1 = 0x1000,
        BITS_TRUNCONE = 0x40,
        BITS_VISI_SAVE = 2,
        /// <summary>
        /// Mask 0x7c = 0x40 + 0x20 + 0x10 + 0x8 + 0x4, the five shape bits; BITS_SOLID lies outside
        /// it.
        /// </summary>
        THE_SOLID_BITS = 0x7c
    }
}
