/*
 * Owns one native record for an editable shape style model, created from the model pointer in the
 * constructor and deleted on Dispose. The accessors read the style pointer from the first slot of
 * that record, and reset passes the record to the native module. Because disposal sets the record
 * pointer to null, the accessors and reset are only usable while the handle is alive.
 */
#pragma warning disable

using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;

public sealed partial class ShapeStyleModelHandle : IDisposable
{
    private unsafe NativeLayout.ShapeStyleNativeModel* pPtr;

    public unsafe ShapeStyleModelHandle(IToolpathLatheThreadCustomShapeParametric.IEditableShapeStyle* model)
    {
        // The style pointer is handed over as its observable proxy, at the same address.
        this.pPtr = (NativeLayout.ShapeStyleNativeModel*)NativeMethods.NewModelRecord((IObservableModelProxy*)model);
    }

    /// <summary>
    /// Clears the pointer after deletion, so nothing later holds a freed record.
    /// </summary>
    private unsafe void ReleaseOnDispose() { NativeMethods.DeleteRecord(this.pPtr); this.pPtr = null; }
    private void ReleaseOnFinalize() { this.ReleaseOnDispose(); }

    public unsafe IToolpathLatheThreadCustomShapeParametric.IEditableShapeStyle* GetNativeModel()
    {
        // Reads the first pointer-sized field of the record, which must hold the style model
        // pointer.
        IToolpathLatheThreadCustomShapeParametric.IEditableShapeStyle* ret = *((IToolpathLatheThreadCustomShapeParametric.IEditableShapeStyle**)this.pPtr);
        GC.KeepAlive(this);
        return ret;
    }
    [SpecialName()]
    public unsafe IToolpathLatheThreadCustomShapeParametric.IEditableShapeStyle* op_MemberSelection()
    {
        // Identical to GetNativeModel.
        IToolpathLatheThreadCustomShapeParametric.IEditableShapeStyle* ret = *((IToolpathLatheThreadCustomShapeParametric.IEditableShapeStyle**)this.pPtr);
        GC.KeepAlive(this);
        return ret;
    }
    public unsafe void reset()
    {
        NativeModule.ResetShapeStyleModel(this.pPtr);
        GC.KeepAlive(this);
    }
    [HandleProcessCorruptedStateExceptions()]
    protected void Dispose(bool disposing)
    {
        if (disposing) {
            this.ReleaseOnDispose();
        }
        else {
            this.ReleaseOnFinalize();
        }
    }
    public void Dispose()
    {
        this.Dispose(true);
        GC.SuppressFinalize(this);
        GC.KeepAlive(this);
    }
}

#pragma warning restore
