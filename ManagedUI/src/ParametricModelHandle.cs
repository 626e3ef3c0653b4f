/*
 * Owns one native record built from a parametric thread model pointer, created in the constructor
 * and deleted on Dispose. GetNativeModel and op_MemberSelection both read the model pointer stored
 * at the start of that record, and reset hands the record to the native module. Disposal leaves
 * the record pointer null, so these members must not be called afterwards.
 */
#pragma warning disable

using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;

public sealed partial class ParametricModelHandle : IDisposable
{
    private unsafe NativeLayout.ParametricNativeModel* pPtr;

    public unsafe ParametricModelHandle(IToolpathLatheThreadCustomShapeParametric* model)
    {
        // Passes the model as its observable proxy, which is the same address typed differently.
        this.pPtr = (NativeLayout.ParametricNativeModel*)NativeMethods.NewModelRecord((IObservableModelProxy*)model);
    }

    /// <summary>
    /// Deleting and then clearing means a later call sees null rather than freed memory.
    /// </summary>
    private unsafe void ReleaseOnDispose() { NativeMethods.DeleteRecord(this.pPtr); this.pPtr = null; }
    private void ReleaseOnFinalize() { this.ReleaseOnDispose(); }

    public unsafe IToolpathLatheThreadCustomShapeParametric* GetNativeModel()
    {
        // Treats the record as a pointer to a pointer, so the model pointer must sit in its first
        // field.
        IToolpathLatheThreadCustomShapeParametric* ret = *((IToolpathLatheThreadCustomShapeParametric**)this.pPtr);
        GC.KeepAlive(this);
        return ret;
    }
    [SpecialName()]
    public unsafe IToolpathLatheThreadCustomShapeParametric* op_MemberSelection()
    {
        IToolpathLatheThreadCustomShapeParametric* ret = *((IToolpathLatheThreadCustomShapeParametric**)this.pPtr);
        GC.KeepAlive(this);
        return ret;
    }
    public unsafe void reset()
    {
        NativeModule.ResetParametricModel(this.pPtr);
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
