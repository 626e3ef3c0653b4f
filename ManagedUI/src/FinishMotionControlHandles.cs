/*
 * Wraps native finish motion records in two sealed owners, one for the control model and one for
 * its observer. Each constructor asks NativeMethods for a new record and keeps the returned
 * pointer. Dispose deletes the record through NativeMethods.DeleteRecord and nulls the pointer,
 * while reset hands the record to a Module1 routine.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

/// <summary>
/// Shared handle to the native thread finish motion control.
/// </summary>
public sealed partial class FinishMotionControlHandle : System.IDisposable
{
    #region Private Fields
    private unsafe NativeLayout.NativeFinishMotionControl* pPtr;
    #endregion Private Fields

    public unsafe FinishMotionControlHandle(IToolpathLatheThreadCustomFinishMotionControl* model)
    {
        // The model pointer is cast to its observable proxy for NewModelRecord, and the result is
        // stored as a NativeFinishMotionControl record.
        pPtr = (NativeLayout.NativeFinishMotionControl*)NativeMethods.NewModelRecord((IObservableModelProxy*)model);
    }

    /// <summary>
    /// Because the pointer is nulled after DeleteRecord, GetFinishMotionControl and
    /// op_MemberSelection must be called before Dispose.
    /// </summary>
    private unsafe void DisposeOwnedPointer() { NativeMethods.DeleteRecord(pPtr); pPtr = null; }
    private void ReleaseOwnedPointer() { DisposeOwnedPointer(); }

    #region Public Methods
#pragma warning disable HAA0303
    public unsafe IToolpathLatheThreadCustomFinishMotionControl* GetFinishMotionControl()
    {
        // Reads the first pointer-sized field of the record as the control interface pointer;
        // op_MemberSelection below returns the same value.
        IToolpathLatheThreadCustomFinishMotionControl* ret = *(IToolpathLatheThreadCustomFinishMotionControl**)pPtr;
        GC.KeepAlive(this);
        return ret;
    }

    [SpecialName]
    public unsafe IToolpathLatheThreadCustomFinishMotionControl* op_MemberSelection()
    {
        IToolpathLatheThreadCustomFinishMotionControl* ret = *(IToolpathLatheThreadCustomFinishMotionControl**)pPtr;
        GC.KeepAlive(this);
        return ret;
    }

    /// <summary>
    /// Calls Module1.ResetFinishMotionControl; pPtr keeps its old value afterward.
    /// </summary>
    public unsafe void reset()
    {
        Module1.ResetFinishMotionControl(pPtr);
        GC.KeepAlive(this);
    }

    [HandleProcessCorruptedStateExceptions]
    protected void Dispose([MarshalAs(UnmanagedType.U1)] bool isDisposing)
    {
        // Both branches end in DeleteRecord, so the isDisposing value does not change the outcome.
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
        // KeepAlive keeps the handle reachable until disposal has finished.
        GC.SuppressFinalize(this);
        GC.KeepAlive(this);
    }
#pragma warning restore HAA0303
    #endregion Public Methods
}
/// <summary>
/// Shared handle to the native finish motion observer.
/// </summary>
public sealed partial class FinishMotionObserverHandle : System.IDisposable
{
    #region Private Fields
    private unsafe NativeLayout.FinishMotionObserverRecord* pPtr;
    #endregion Private Fields

    public unsafe FinishMotionObserverHandle(IObservableModelProxy* proxy)
    {
        // NewObserverRecord takes the proxy as given, whereas the control handle casts its model
        // pointer first.
        pPtr = (NativeLayout.FinishMotionObserverRecord*)NativeMethods.NewObserverRecord(proxy);
    }

    private unsafe void DisposeOwnedPointer() { NativeMethods.DeleteRecord(pPtr); pPtr = null; }
    private void ReleaseOwnedPointer() { DisposeOwnedPointer(); }

    #region Public Methods
#pragma warning disable HAA0303
    /// <summary>
    /// Calls Module1.ResetFinishMotionObserver without clearing pPtr.
    /// </summary>
    public unsafe void reset()
    {
        Module1.ResetFinishMotionObserver(pPtr);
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
