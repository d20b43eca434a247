using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

unsafe internal class vc90_msvcr_SdcPlaneCoef_wrapper : IDisposable
{
    sdc.PLANE_COEF* ptr;

    ~vc90_msvcr_SdcPlaneCoef_wrapper()
    {
        Dispose(false);
    }

    void ReleasePointer()
    {
        sdc.PLANE_COEF* coef;
        if ((coef = ptr) != null)
        {
            Module1.delete((void*)coef);
            ptr = null;
        }
    }

    [HandleProcessCorruptedStateExceptions()]
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        if (disposing)
        {
            sdc.PLANE_COEF* coef;
            if ((coef = ptr) != null)
            {
                Module1.delete((void*)coef);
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
    public static sdc.PLANE_COEF* op_AddressOf(vc90_msvcr_SdcPlaneCoef_wrapper wrapper)
    {
        return wrapper.ptr;
    }

    [SpecialName()]
    public static sdc.PLANE_COEF* op_MemberSelection(vc90_msvcr_SdcPlaneCoef_wrapper wrapper)
    {
        return wrapper.ptr;
    }
}
