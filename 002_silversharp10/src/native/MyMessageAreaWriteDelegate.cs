/*
 * Stdcall callback type receiving a raw text pointer, a line and a color index.
 */
using System.Runtime.InteropServices;

[UnmanagedFunctionPointer(CallingConvention.StdCall)]
unsafe internal delegate void MyMessageAreaWriteDelegate(sbyte* text, int line, int color_index);
