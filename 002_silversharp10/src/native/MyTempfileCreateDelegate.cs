/*
 * Stdcall callback type receiving a raw path pointer; requires unsafe compilation.
 */
using System.Runtime.InteropServices;

[UnmanagedFunctionPointer(CallingConvention.StdCall)]
unsafe internal delegate void MyTempfileCreateDelegate(sbyte* path);
