using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

/// <summary>
/// Owns the native observer of an editable value.
/// </summary>
public sealed partial class StartPointValuesObserver : IDisposable
{
    #region Members
    private unsafe NativeLayout.StartPointValuesObserverRecord* pPtr;
    #endregion

    public unsafe StartPointValuesObserver(IObservableModelProxy* proxy)
    {
        pPtr = (NativeLayout.StartPointValuesObserverRecord*)NativeMethods.NewObserverRecord(proxy);
    }

    private unsafe void OnDestroy() { NativeMethods.DeleteRecord(pPtr); pPtr = null; }
    private void OnFinalize() { OnDestroy(); }

    #region Methods
    /// <summary>
    /// Gets the observed native value.
    /// </summary>
    public unsafe ManagedUI.Interop.NativeValueTarget* op_MemberSelection()
    {
        // The handle's first field holds the target pointer; this must not be called after reset
        // has released the handle.
        ManagedUI.Interop.NativeValueTarget* pTarget = *(ManagedUI.Interop.NativeValueTarget**)pPtr;
        GC.KeepAlive(this);
        return pTarget;
    }   // method op_MemberSelection

    /// <summary>
    /// Releases the native observer.
    /// </summary>
    public unsafe void reset()
    {
        // Releases the native observer; after this call op_MemberSelection must not be used.
        Module1.ResetStartPointValuesObserver(pPtr);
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
}   // class StartPointValuesObserver
