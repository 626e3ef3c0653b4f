using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

/// <summary>
/// Owns a native object that is created for a native target.
/// </summary>
public sealed partial class NativeHandle : IDisposable
{
    /// <summary>
    /// Contains the pointer to the C++ object.
    /// </summary>
    private unsafe NativeLayout.NativeRecord* pPtr;

    /// <summary>
    /// Initializes a new instance of the <see cref="NativeHandle"/> class.
    /// </summary>
    /// <param name="target">The native target the native object is created for.</param>
    public unsafe NativeHandle(NativeLayout.NativeTarget* target)
    {
        // This receives whatever CreateRecord returns. It is null when the native allocation
        // failed.
        NativeLayout.NativeRecord* record;

        // The native object is 16 bytes, allocated through the native module's operator new and
        // then constructed in place by CreateRecord.
        var memory = (NativeLayout.NativeRecord*)NativeModule.@new(16ul);
        var constructed = false;

        try
        {
            // A null allocation skips construction, and pPtr ends up null, so get and reset must
            // not be called on such an instance.
            if (memory != null)
            {
                record = NativeModule.CreateRecord(memory, target);
                constructed = true;
            }
            else
            {
                record = null;
                constructed = true;
            }
        }
        finally
        {
            if (!constructed)
            {
                // The size passed here must match the 16 bytes given to operator new above.
                NativeModule.delete(memory, 16ul);
            }
        }

        pPtr = record;
    }

    /// <summary>
    /// Gets the native target held by the native object.
    /// </summary>
    /// <returns>The native target pointer.</returns>
    public unsafe NativeLayout.NativeTarget* get()
    {
        // The first pointer-sized field of the record holds the target pointer. For example, a
        // record at address A yields the pointer stored at A.
        var result = *(NativeLayout.NativeTarget**)pPtr;
        // This keeps the handle alive so the native record is not finalized while its field is
        // being read.
        GC.KeepAlive(this);
        return result;
    }

    /// <summary>
    /// Resets the native object.
    /// </summary>
    public unsafe void reset()
    {
        // The reset happens inside the native record. pPtr itself keeps pointing at the same
        // record afterwards.
        NativeModule.ResetRecord(pPtr);
        GC.KeepAlive(this);
    }

    /// <summary>
    /// Dispose.
    /// </summary>
    /// <param name="disposing">A value indicating whether to dispose.</param>
    [HandleProcessCorruptedStateExceptions]
    protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        // True comes from an explicit Dispose, where managed objects may still be touched. False
        // is the finalizer path, which must touch only native state.
        if (disposing)
        {
            OnDispose();
        }
        else
        {
            OnFinalize();
        }
    }

    /// <inheritdoc />
    public void Dispose()
    {
        Dispose(true);
        // The native state was already released by Dispose(true), so the finalizer is suppressed
        // to keep OnFinalize from releasing it a second time.
        GC.SuppressFinalize(this);
        GC.KeepAlive(this);
    }
}
