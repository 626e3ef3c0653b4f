using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

/// <summary>
/// Owns the native observer of a model.
/// </summary>
public sealed partial class CustomManagerObserver : IDisposable
{
    #region Members
    private unsafe NativeLayout.CustomManagerObserverRecord* pPtr;
    #endregion

    public unsafe CustomManagerObserver(IObservableModelProxy* proxy)
    {
        this.pPtr = (NativeLayout.CustomManagerObserverRecord*)NativeMethods.NewObserverRecord(proxy);
    }

    private unsafe void OnDestroy() { NativeMethods.DeleteRecord(this.pPtr); this.pPtr = null; }
    private void OnFinalize() { this.OnDestroy(); }

    #region Methods
    /// <summary>
    /// Releases the native observer.
    /// </summary>
    public unsafe void reset()
    {
        // Releases the native observer; the wrapper is then no longer tied to a model.
        Module1.ResetCustomManagerObserver(pPtr);
        GC.KeepAlive(this);
    }   // method reset

    [HandleProcessCorruptedStateExceptions()]
    protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        // A disposing call runs OnDestroy; the finalizer runs OnFinalize, which calls it.
        if (disposing)
        {
            OnDestroy();
        }
        else
        {
            OnFinalize();
        }
    }   // method Dispose(bool)

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
        GC.KeepAlive(this);
    }   // method Dispose
    #endregion
}   // class CustomManagerObserver
