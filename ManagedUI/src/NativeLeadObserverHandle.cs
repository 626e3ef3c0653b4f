/*
 * Owns a pointer to a native lead observer record. Dispose deletes it with
 * NativeMethods.DeleteRecord and nulls the field, and reset passes it to
 * Module1.ResetLeadObserver.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using NativeLayout;

public sealed partial class NativeLeadObserverHandle : IDisposable
{
    private unsafe NativeLeadObserverHandleRecord* pPtr;

    private unsafe void DoDispose() { NativeMethods.DeleteRecord(this.pPtr); this.pPtr = null; }
    private void DoFinalize() { this.DoDispose(); }

    public unsafe void reset() => Module1.ResetLeadObserver(this.pPtr);

    [HandleProcessCorruptedStateExceptions]
    protected void Dispose([MarshalAs(UnmanagedType.U1)] bool isDisposing)
    {
        if (isDisposing)
        {
            this.DoDispose();
            return;
        }

        this.DoFinalize();
    }

    public void Dispose()
    {
        // Finalization is suppressed because the record has already been deleted on this path.
        this.Dispose(true);
        GC.SuppressFinalize(this);
        GC.KeepAlive(this);
    }
}
