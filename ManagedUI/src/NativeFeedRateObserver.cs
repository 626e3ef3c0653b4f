/*
 * Owns one native observer record made from a proxy pointer. op_MemberSelection reads the proxy
 * pointer stored at the start of the record, reset hands the record to Module1, and Dispose
 * deletes it and clears pPtr; reads must come before both.
 */
using ManagedUI.Interop;
using NativeLayout;
using System;
using System.Runtime.ExceptionServices;

public sealed partial class NativeFeedRateObserver : IDisposable
{
    #region Members

    private unsafe NativeFeedRateObserverRecord* pPtr;

    #endregion

    public unsafe NativeFeedRateObserver(IObservableModelProxy* proxy)
    {
        pPtr = (NativeFeedRateObserverRecord*)NativeMethods.NewObserverRecord(proxy);
    }

    /// <summary>
    /// Clearing pPtr after deletion keeps the freed address out of the object.
    /// </summary>
    private unsafe void DestroyHandle() { NativeMethods.DeleteRecord(pPtr); pPtr = null; }
    private void FinalizeHandle() { DestroyHandle(); }

    public unsafe NativeFeedRateModelProxy* op_MemberSelection()
    {
        // The record's first pointer-sized field holds the proxy pointer.
        var returnVal = *(NativeFeedRateModelProxy**)pPtr;
        GC.KeepAlive(this);
        return returnVal;
    }

    #region Protected Methods

    /// <summary>
    /// Hands the record to Module1.ResetFeedRateUnitValuesObserver; reads through pPtr must not follow this.
    /// </summary>
    public unsafe void reset()
    {
        Module1.ResetFeedRateUnitValuesObserver(pPtr);
        GC.KeepAlive(this);
    }

    [HandleProcessCorruptedStateExceptions]
    protected void Dispose(bool disposing)
    {
        if (disposing)
        {
            DestroyHandle();
        }
        else
        {
            // Both branches end in DestroyHandle, so the record is deleted either way.
            FinalizeHandle();
        }
    }

    #endregion

    #region IDisposable Members

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
        GC.KeepAlive(this);
    }

    #endregion
}
