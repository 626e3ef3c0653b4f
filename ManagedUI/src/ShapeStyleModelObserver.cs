/*
 * Owns a native observer record created for a shape style model proxy and deleted on Dispose, and
 * reset passes that record to the native module. Both branches of Dispose(bool) end in the same
 * deletion, which also clears the pointer.
 */
#pragma warning disable

using System;
using System.Runtime.ExceptionServices;

public sealed partial class ShapeStyleModelObserver : IDisposable
{
    private unsafe NativeLayout.ShapeStyleModelObserverRecord* pPtr;

    public unsafe ShapeStyleModelObserver(IObservableModelProxy* proxy)
    {
        this.pPtr = (NativeLayout.ShapeStyleModelObserverRecord*)NativeMethods.NewObserverRecord(proxy);
    }

    /// <summary>
    /// After deletion the field holds null, so reset must not be called once disposed.
    /// </summary>
    private unsafe void ReleaseOnDispose() { NativeMethods.DeleteRecord(this.pPtr); this.pPtr = null; }
    private void ReleaseOnFinalize() { this.ReleaseOnDispose(); }

    public unsafe void reset()
    {
        NativeModule.ResetShapeStyleObserver(this.pPtr);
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
