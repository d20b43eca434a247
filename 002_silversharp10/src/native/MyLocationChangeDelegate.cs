/*
 * Parameterless stdcall callback type, marshalled as a native function pointer.
 */
using System.Runtime.InteropServices;

[UnmanagedFunctionPointer(CallingConvention.StdCall)]
internal delegate void MyLocationChangeDelegate();
