/*
 * Stdcall callback type for native code, taking two raw byte-string pointers; requires unsafe
 * compilation.
 */
using System.Runtime.InteropServices;

[UnmanagedFunctionPointer(CallingConvention.StdCall)]
unsafe internal delegate void MyErrorDelegate(sbyte* message, sbyte* title);
