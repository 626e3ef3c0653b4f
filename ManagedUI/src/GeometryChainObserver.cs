/*
 * Owns a native observer record built for a model proxy, and lets managed code reset or release
 * it. The constructor obtains the record from NativeMethods, reset hands it to a native reset
 * helper, and disposal deletes it through DestroyHandle.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Security;

public sealed partial class GeometryChainObserver : IDisposable
{
    public unsafe GeometryChainObserver(IObservableModelProxy* proxy)
    {
        pPtr = (NativeLayout.GeometryChainObserverRecord*)NativeMethods.NewObserverRecord(proxy);
    }

    /// <summary>
    /// Setting pPtr to null after deletion leaves the observer holding null rather than the freed
    /// address.
    /// </summary>
    private unsafe void DestroyHandle() { NativeMethods.DeleteRecord(pPtr); pPtr = null; }
    private void FinalizeHandle() { DestroyHandle(); }

    public unsafe void reset()
    {
        Module1.ResetGeometryChainObserver(pPtr);
        GC.KeepAlive(this);
    }

    [HandleProcessCorruptedStateExceptions]
    protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        // Both branches reach the same deletion, so the record is released identically on either
        // path.
        if (!disposing)
        {
            FinalizeHandle();
        }
        else
        {
            DestroyHandle();
        }
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
        GC.KeepAlive(this);
    }

    private unsafe NativeLayout.GeometryChainObserverRecord* pPtr;
}
