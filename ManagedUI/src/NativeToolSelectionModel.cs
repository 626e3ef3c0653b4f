/*
 * Owns a native record for a host tool-selection model. The constructor asks NativeMethods for a
 * record built from the model's proxy. GetModelPointer and op_MemberSelection read the model
 * pointer stored at the start of that record. reset hands the record to NativeModule, and Dispose
 * on either path deletes the record and nulls the field.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;

#region native pointer wrapper

public sealed unsafe partial class NativeToolSelectionModel : IDisposable
{
    private NativeLayout.NativeToolSelectionModelRecord* pPtr;

    public NativeToolSelectionModel(IToolpathLatheToolSelection* model)
    {
        pPtr = (NativeLayout.NativeToolSelectionModelRecord*) NativeMethods.NewModelRecord((IObservableModelProxy*) model);
    }

    /// <summary>
    /// Nulls the field after deletion, so a later read fails instead of touching freed memory.
    /// </summary>
    private void OnDispose() { NativeMethods.DeleteRecord(pPtr); pPtr = null; }
    private void Finalizing_Destructor() { OnDispose(); }

    public IToolpathLatheToolSelection* GetModelPointer()
    {
        // Reads the first pointer-sized field of the record; it must run before Dispose nulls
        // pPtr.
        var result = *(IToolpathLatheToolSelection**) pPtr;
        GC.KeepAlive(this);
        return result;
    }

    #region op_MemberSelection
    [SpecialName]
    public IToolpathLatheToolSelection* op_MemberSelection()
    {
        var result = *(IToolpathLatheToolSelection**) pPtr;
        GC.KeepAlive(this);
        return result;
    }
    #endregion
    #region reset
    public void reset()
    {
        NativeModule.ResetToolSelectionModel(pPtr);
        GC.KeepAlive(this);
    }
    #endregion
    #region dispose
    [HandleProcessCorruptedStateExceptions]
    protected void Dispose(bool disposing)
    {
        if (disposing)
        {
            OnDispose();
        }
        else
        {
            Finalizing_Destructor();
        }
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);

        GC.KeepAlive(this);
    }
    #endregion
}

#endregion
