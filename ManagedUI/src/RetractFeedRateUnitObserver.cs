/*
 * Owns one native observer record built from a proxy pointer; EditableModelBase holds one per
 * model and disposes it after running its destroyers. reset passes the record to Module1, and
 * Dispose deletes it and clears pPtr, whichever way Dispose(bool) is called.
 */
using NativeLayout;
using System;
using System.Runtime.ExceptionServices;

public sealed partial class RetractFeedRateUnitObserver : IDisposable
{
    #region Members

    private unsafe RetractFeedRateUnitObserverRecord* pPtr;

    #endregion

    public unsafe RetractFeedRateUnitObserver(IObservableModelProxy* proxy)
    {
        pPtr = (RetractFeedRateUnitObserverRecord*)NativeMethods.NewObserverRecord(proxy);
    }

    /// <summary>
    /// pPtr is cleared so the deleted record's address is not kept.
    /// </summary>
    private unsafe void DestroyHandle() { NativeMethods.DeleteRecord(pPtr); pPtr = null; }
    private void FinalizeHandle() { DestroyHandle(); }

    #region Protected Methods

    /// <summary>
    /// Hands the record to Module1.ResetRetractFeedRateUnitObserver; reads through pPtr must not follow this.
    /// </summary>
    public unsafe void reset()
    {
        Module1.ResetRetractFeedRateUnitObserver(pPtr);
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
            FinalizeHandle();
        }
    }

    #endregion

    #region IDisposable Members

    public void Dispose()
    {
        Dispose(true);
        // The runtime is told to skip finalization for this object.
        GC.SuppressFinalize(this);
        GC.KeepAlive(this);
    }

    #endregion
}
