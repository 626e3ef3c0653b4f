/*
 * Owns one native record holding a trapezoidal thread model pointer, allocated from that pointer
 * in the constructor and deleted on Dispose. GetNativeModel and op_MemberSelection dereference the
 * record's first field to return the model, and reset forwards the record to the native module.
 * Disposal sets the record pointer to null, so each of these members is only meaningful before
 * Dispose.
 */
#pragma warning disable

using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;

public sealed partial class TrapezoidalModelHandle : IDisposable
{
    private unsafe NativeLayout.TrapezoidalNativeModel* pPtr;

    public unsafe TrapezoidalModelHandle(IToolpathLatheThreadCustomShapeParametricTrapezoidal* model)
    {
        // The model pointer is passed as its observable proxy, the same address viewed through the
        // proxy type.
        this.pPtr = (NativeLayout.TrapezoidalNativeModel*)NativeMethods.NewModelRecord((IObservableModelProxy*)model);
    }

    /// <summary>
    /// The pointer is cleared right after deletion, so it never keeps pointing at a freed record.
    /// </summary>
    private unsafe void ReleaseOnDispose() { NativeMethods.DeleteRecord(this.pPtr); this.pPtr = null; }
    private void ReleaseOnFinalize() { this.ReleaseOnDispose(); }

    public unsafe IToolpathLatheThreadCustomShapeParametricTrapezoidal* GetNativeModel()
    {
        // Reads the record as a pointer to a pointer, so its first field must be the model
        // pointer.
        IToolpathLatheThreadCustomShapeParametricTrapezoidal* ret = *((IToolpathLatheThreadCustomShapeParametricTrapezoidal**)this.pPtr);
        GC.KeepAlive(this);
        return ret;
    }
    [SpecialName()]
    public unsafe IToolpathLatheThreadCustomShapeParametricTrapezoidal* op_MemberSelection()
    {
        // Returns the same pointer as GetNativeModel.
        IToolpathLatheThreadCustomShapeParametricTrapezoidal* ret = *((IToolpathLatheThreadCustomShapeParametricTrapezoidal**)this.pPtr);
        GC.KeepAlive(this);
        return ret;
    }
    public unsafe void reset()
    {
        NativeModule.ResetTrapezoidalModel(this.pPtr);
        GC.KeepAlive(this);
    }
    /// <summary>
    /// The explicit path and the finalizer path both release the native data through
    /// ReleaseOnDispose.
    /// </summary>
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
        // Releases the record, then suppresses finalization so the finalizer path does not run it
        // again.
        this.Dispose(true);
        GC.SuppressFinalize(this);
        GC.KeepAlive(this);
    }
}

#pragma warning restore
