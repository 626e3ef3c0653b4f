/*
 * Owns the native records behind ObservableViewModelBase. StockToLeaveHandle holds the model
 * record that RawNativeModel reads from, and StockToLeaveObserver holds the observer record on the
 * model's proxy. ObservableViewModelBase disposes the observer before the model handle. Each
 * Dispose deletes its record through NativeMethods.DeleteRecord and nulls the pointer.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

/// <summary>
/// Shared handle to the native stock-to-leave model.
/// </summary>
public sealed partial class StockToLeaveHandle : System.IDisposable
{
    #region Private Fields
    private unsafe NativeLayout.NativeStockModel* pPtr;
    #endregion Private Fields

    public unsafe StockToLeaveHandle(IToolpathLatheStockToLeave* model)
    {
        // The host model is cast to its observable proxy, which matches ObservableViewModelBase
        // treating the model pointer itself as the proxy.
        pPtr = (NativeLayout.NativeStockModel*)NativeMethods.NewModelRecord((IObservableModelProxy*)model);
    }

    /// <summary>
    /// Nulling after DeleteRecord means reads through GetStockToLeave must come before Dispose;
    /// ObservableViewModelBase disposes this handle as its last step.
    /// </summary>
    private unsafe void DisposeOwnedPointer() { NativeMethods.DeleteRecord(pPtr); pPtr = null; }
    private void ReleaseOwnedPointer() { DisposeOwnedPointer(); }
    #region Public Methods
#pragma warning disable HAA0303
    public unsafe IToolpathLatheStockToLeave* GetStockToLeave()
    {
        // The record's first pointer-sized field holds the model interface pointer; RawNativeModel
        // in ObservableViewModelBase returns it.
        IToolpathLatheStockToLeave* ret = *(IToolpathLatheStockToLeave**)pPtr;
        GC.KeepAlive(this);
        return ret;
    }

    [SpecialName]
    public unsafe IToolpathLatheStockToLeave* op_MemberSelection()
    {
        IToolpathLatheStockToLeave* ret = *(IToolpathLatheStockToLeave**)pPtr;
        GC.KeepAlive(this);
        return ret;
    }

    /// <summary>
    /// Hands the pointer to Module1.ResetStockToLeave; it does not null pPtr, so later calls still see the old
    /// address.
    /// </summary>
    public unsafe void reset()
    {
        Module1.ResetStockToLeave(pPtr);
        GC.KeepAlive(this);
    }

    [HandleProcessCorruptedStateExceptions]
    protected void Dispose([MarshalAs(UnmanagedType.U1)] bool isDisposing)
    {
        // Either branch deletes the record, so isDisposing does not change the result.
        if (isDisposing)
        {
            DisposeOwnedPointer();
        }
        else
        {
            ReleaseOwnedPointer();
        }
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
        GC.KeepAlive(this);
    }
#pragma warning restore HAA0303
    #endregion Public Methods
}
/// <summary>
/// Shared handle to the native model observer.
/// </summary>
public sealed partial class StockToLeaveObserver : System.IDisposable
{
    #region Private Fields
    private unsafe NativeLayout.StockToLeaveObserverRecord* pPtr;
    #endregion Private Fields

    public unsafe StockToLeaveObserver(IObservableModelProxy* proxy)
    {
        // The proxy comes from the m_pModelProxy field of ObservableViewModelBase, which holds the
        // same address as the model pointer.
        pPtr = (NativeLayout.StockToLeaveObserverRecord*)NativeMethods.NewObserverRecord(proxy);
    }

    private unsafe void DisposeOwnedPointer() { NativeMethods.DeleteRecord(pPtr); pPtr = null; }
    private void ReleaseOwnedPointer() { DisposeOwnedPointer(); }
    #region Public Methods
#pragma warning disable HAA0303
    /// <summary>
    /// Passes the observer pointer to Module1.ResetStockToLeaveObserver; pPtr keeps its old value.
    /// </summary>
    public unsafe void reset()
    {
        Module1.ResetStockToLeaveObserver(pPtr);
        GC.KeepAlive(this);
    }

    [HandleProcessCorruptedStateExceptions]
    protected void Dispose([MarshalAs(UnmanagedType.U1)] bool isDisposing)
    {
        if (isDisposing)
        {
            DisposeOwnedPointer();
        }
        else
        {
            ReleaseOwnedPointer();
        }
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
        GC.KeepAlive(this);
    }
#pragma warning restore HAA0303
    #endregion Public Methods
}
