/*
 * Owns a native observer record for a trapezoidal model proxy, created in the constructor and
 * deleted on Dispose, and reset forwards the record to the native module. Both the disposing and
 * the finalizer branch go through the same deletion, which also nulls the pointer.
 */
#pragma warning disable

using System;
using System.Runtime.ExceptionServices;

public sealed partial class TrapezoidalModelObserver : IDisposable
{
    private unsafe NativeLayout.TrapezoidalModelObserverRecord* pPtr;

    public unsafe TrapezoidalModelObserver(IObservableModelProxy* proxy)
    {
        this.pPtr = (NativeLayout.TrapezoidalModelObserverRecord*)NativeMethods.NewObserverRecord(proxy);
    }

    /// <summary>
    /// Leaves null in the field after deletion, so reset is only valid before Dispose.
    /// </summary>
    private unsafe void ReleaseOnDispose() { NativeMethods.DeleteRecord(this.pPtr); this.pPtr = null; }
    private void ReleaseOnFinalize() { this.ReleaseOnDispose(); }

    public unsafe void reset()
    {
        NativeModule.ResetTrapezoidalObserver(this.pPtr);
        GC.KeepAlive(this);
    }
    [HandleProcessCorruptedStateExceptions()]
    protected void Dispose(bool disposing)
    {
        if (disposing) {
            this.ReleaseOnDispose();
        }
        else {
            this.ReleaseOnFinalize();
        }
    }
    public void Dispose()
    {
        this.Dispose(true);
        GC.SuppressFinalize(this);
        GC.KeepAlive(this);
    }
}

#pragma warning restore
