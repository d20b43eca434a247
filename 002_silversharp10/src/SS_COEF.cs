/*
 * Owns one natively allocated PLANE_COEF value, zeroed on creation, whose raw pointer is passed to
 * native code through an implicit conversion. Dispose or the finalizer frees it with delete, and
 * the pointer is then cleared so the memory is freed at most once.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

unsafe public class SS_COEF : IDisposable
{
    sdc.PLANE_COEF* ptr;

    public SS_COEF()
    {
        // The memory is sized by sizeof(sdc.PLANE_COEF) and zero-filled on the next line before
        // any use.
        ptr = (sdc.PLANE_COEF*)NativeMethods.@new((uint)sizeof(sdc.PLANE_COEF));
        *ptr = default(sdc.PLANE_COEF);
    }

    /// <summary>
    /// The pointer stays valid only while this wrapper has not been disposed or finalized.
    /// </summary>
    public static implicit operator sdc.PLANE_COEF*(SS_COEF wrapper)
    {
        return wrapper.ptr;
    }

    ~SS_COEF()
    {
        Dispose(false);
    }

    void ReleasePointer()
    {
        if (ptr != null)
        {
            NativeMethods.delete(ptr);
            // Setting the pointer to null makes any further release call skip the delete.
            ptr = null;
        }
    }

    [HandleProcessCorruptedStateExceptions()]
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        if (disposing)
        {
            if (ptr != null)
            {
                NativeMethods.delete(ptr);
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
        // Suppressing finalization avoids a redundant release after an explicit Dispose.
        GC.SuppressFinalize(this);
    }

    [SpecialName()]
    public static sdc.PLANE_COEF* op_AddressOf(SS_COEF wrapper)
    {
        return wrapper.ptr;
    }

    [SpecialName()]
    public static sdc.PLANE_COEF* op_MemberSelection(SS_COEF wrapper)
    {
        return wrapper.ptr;
    }
}
