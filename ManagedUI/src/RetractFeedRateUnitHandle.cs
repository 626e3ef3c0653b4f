/*
 * Owns one native record made from an editable feed-rate model pointer, viewed as its observable
 * proxy. GetPointer and op_MemberSelection both read the model pointer stored at the start of the
 * record. reset passes the record to Module1, and Dispose deletes it and clears pPtr.
 */
using NativeLayout;
using System;
using System.Runtime.ExceptionServices;

public sealed partial class RetractFeedRateUnitHandle : IDisposable
{
    #region Members

    private unsafe RetractFeedRateUnitRecord* pPtr;

    #endregion

    public unsafe RetractFeedRateUnitHandle(IToolpathLatheThreadRetractMotion.IEditableFeedRateUnit* model)
    {
        // The cast matches the layout EditableModelBase relies on, where a model pointer doubles
        // as its proxy pointer.
        pPtr = (RetractFeedRateUnitRecord*)NativeMethods.NewModelRecord((IObservableModelProxy*)model);
    }

    private unsafe void DestroyHandle() { NativeMethods.DeleteRecord(pPtr); pPtr = null; }
    private void FinalizeHandle() { DestroyHandle(); }

    public unsafe IToolpathLatheThreadRetractMotion.IEditableFeedRateUnit* GetPointer()
    {
        var returnVal = *(IToolpathLatheThreadRetractMotion.IEditableFeedRateUnit**)pPtr;
        // Holds this object reachable until after the read.
        GC.KeepAlive(this);
        return returnVal;
    }

    #region Protected Methods

    public unsafe IToolpathLatheThreadRetractMotion.IEditableFeedRateUnit* op_MemberSelection()
    {
        var returnVal = *(IToolpathLatheThreadRetractMotion.IEditableFeedRateUnit**)pPtr;
        GC.KeepAlive(this);
        return returnVal;
    }

    /// <summary>
    /// Hands the record to Module1.ResetRetractFeedRateUnit; after this, pointer reads through pPtr are not valid.
    /// </summary>
    public unsafe void reset()
    {
        Module1.ResetRetractFeedRateUnit(pPtr);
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
            // The finalizing path also deletes the record, the same as the disposing one.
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
