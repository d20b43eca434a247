/*
 * Yields every character code in a font's range, from the first code stored at byte offset 540
 * through the last at offset 544, inclusive. The value -1 marks the state before the first step.
 */
using System.Collections;
using System.Collections.Generic;

namespace SilverSharp
{
    public unsafe partial class BosFontEnumerator : IEnumerator
    {
        // Enumerate the unicode character set of the given font
        int char_now;
        sdc.sdc_FONT_NODE* font_ptr;

        internal BosFontEnumerator(sdc.sdc_FONT_NODE* the_font)
        {
            font_ptr = the_font;
            char_now = -1;
        }

        public virtual bool MoveNext()
        {
            int character;
            sdc.sdc_FONT_NODE* font;
            if ((font = font_ptr) == null)
            {
                return false;
            }
            if ((character = char_now) == -1)
            {
                // The first step starts at the lowest code. For example, if 540 holds 32 and 544
                // holds 126, the codes 32 through 126 are yielded, 95 values in all.
                char_now = *(int*)((byte*)font + 540);
            }
            else
            {
                char_now = character + 1;
            }
            // The range check also ends enumeration at once when the first code is greater than
            // the last.
            return (character = char_now) >= *(int*)((byte*)font + 540) && character <= *(int*)((byte*)font + 544);
        }

        public virtual void Reset()
        {
            char_now = -1;
        }

        public virtual object Current
        {
            get
            {
                if (font_ptr == null || char_now == -1)
                {
                    throw new System.InvalidOperationException();
                }
                // The int code is cast to char, which keeps only its low 16 bits.
                return (char)char_now;
            }
        }
    }
}
