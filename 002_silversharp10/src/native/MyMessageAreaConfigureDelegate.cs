/*
 * Stdcall callback type receiving a line count and a color index.
 */
using System.Runtime.InteropServices;

[UnmanagedFunctionPointer(CallingConvention.StdCall)]
internal delegate void MyMessageAreaConfigureDelegate(int lines, int color_index);
