using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

unsafe internal class vc90_msvcr_SdcXYZ_wrapper : IDisposable
{
    sdc.XYZ* ptr;

    ~vc90_msvcr_SdcXYZ_wrapper()
    {
        Dispose(false);
    }

    void ReleasePointer()
    {
        sdc.XYZ* point;
        if ((point = ptr) != null)
        {
            Module1.delete((void*)point);
            ptr = null;
        }
    }

    [HandleProcessCorruptedStateExceptions()]
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        if (disposing)
        {
            sdc.XYZ* point;
            if ((point = ptr) != null)
            {
                Module1.delete((void*)point);
                ptr = null;
            }
        }
        else
        {
            ReleasePointer();
        }
    }

    public void Dispose()
    {
        this.Dispose(true);
        GC.SuppressFinalize(this);
    }

    [SpecialName()]
    public static sdc.XYZ* op_AddressOf(vc90_msvcr_SdcXYZ_wrapper wrapper)
    {
        return wrapper.ptr;
    }

    [SpecialName()]
    public static sdc.XYZ* op_MemberSelection(vc90_msvcr_SdcXYZ_wrapper wrapper)
    {
        return wrapper.ptr;
    }
}
