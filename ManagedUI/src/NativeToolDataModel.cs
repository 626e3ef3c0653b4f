/*
 * Owns a native record for a host tool-data model. The constructor asks NativeMethods for a record
 * built from the model's proxy. GetModelPointer and op_MemberSelection read the model pointer
 * stored at the start of that record. reset hands the record to NativeModule, and Dispose on
 * either path deletes the record and nulls the field.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;

#region native pointer wrapper

public sealed unsafe partial class NativeToolDataModel : IDisposable
{
    private NativeLayout.NativeToolDataModelRecord* pPtr;

    public NativeToolDataModel(IToolpathLatheToolData* model)
    {
        pPtr = (NativeLayout.NativeToolDataModelRecord*) NativeMethods.NewModelRecord((IObservableModelProxy*) model);
    }

    /// <summary>
    /// Nulls the field after deletion, so later reads through it fail instead of touching freed
    /// memory.
    /// </summary>
    private void OnDispose() { NativeMethods.DeleteRecord(pPtr); pPtr = null; }
    private void Finalizing_Destructor() { OnDispose(); }

    public IToolpathLatheToolData* GetModelPointer()
    {
        // Reads the first pointer-sized field of the record; it must run before Dispose nulls
        // pPtr.
        var result = *(IToolpathLatheToolData**) pPtr;
        GC.KeepAlive(this);
        return result;
    }

    #region op_MemberSelection
    [SpecialName]
    public IToolpathLatheToolData* op_MemberSelection()
    {
        var result = *(IToolpathLatheToolData**) pPtr;
        GC.KeepAlive(this);
        return result;
    }
    #endregion
    #region reset
    public void reset()
    {
        NativeModule.ResetToolDataModel(pPtr);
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
