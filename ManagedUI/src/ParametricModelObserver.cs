#pragma warning disable

using System;
using System.Runtime.ExceptionServices;

public sealed partial class ParametricModelObserver : IDisposable
{
    private unsafe NativeLayout.ParametricModelObserverRecord* pPtr;

    public unsafe ParametricModelObserver(IObservableModelProxy* proxy)
    {
        this.pPtr = (NativeLayout.ParametricModelObserverRecord*)NativeMethods.NewObserverRecord(proxy);
    }

    /// <summary>
    /// The finalizer path calls this same release, so disposing and finalizing free the record in
    /// one place.
    /// </summary>
    private unsafe void ReleaseOnDispose() { NativeMethods.DeleteRecord(this.pPtr); this.pPtr = null; }
    private void ReleaseOnFinalize() { this.ReleaseOnDispose(); }

    /// <summary>
    /// Resets the observer block through the native module.
    /// </summary>
    public unsafe void reset()
    {
        NativeModule.ResetParametricObserver(this.pPtr);
        // Keeps this instance reachable until the native call returns, so finalization cannot
        // release the record during the reset.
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
        // Finalization is suppressed after explicit release.
        this.Dispose(true);
        GC.SuppressFinalize(this);
        GC.KeepAlive(this);
    }
}

#pragma warning restore
