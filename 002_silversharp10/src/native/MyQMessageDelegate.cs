/*
 * Stdcall callback type receiving a raw text pointer and two color integers.
 */
using System.Runtime.InteropServices;

[UnmanagedFunctionPointer(CallingConvention.StdCall)]
unsafe internal delegate void MyQMessageDelegate(sbyte* text, int fg_color, int bg_color);
