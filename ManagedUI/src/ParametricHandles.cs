/*
 * Wraps native records for the rope, buttress and square thread-shape models and their observers
 * in disposable managed handles. Each constructor asks NativeMethods for a record built from a
 * model or proxy pointer and keeps only the returned record pointer. Model handles read the model
 * pointer back from the first field of that record. Every class can pass its record to a
 * NativeFunctions reset routine. Dispose deletes the record and sets the pointer to null, and both
 * branches of Dispose end in the same DestroyHandle.
 */
using System;
using System.Runtime.ExceptionServices;

public sealed unsafe partial class ParametricRopeHandle : IDisposable
{
    /// <summary>
    /// Points to a record whose first pointer-sized field holds the model pointer, as
    /// GetNativeModel reads it. It is null after disposal.
    /// </summary>
    private NativeLayout.RopeNativeModel* pPtr;

    public ParametricRopeHandle(IToolpathLatheThreadCustomShapeParametricRope* model)
    {
        // The model pointer is reinterpreted as an observable proxy for the native call. The
        // record returned is owned by this handle until DestroyHandle.
        pPtr = (NativeLayout.RopeNativeModel*)NativeMethods.NewModelRecord((IObservableModelProxy*)model);
    }

    /// <summary>
    /// Sets pPtr to null after deleting, so the handle no longer refers to the freed record.
    /// </summary>
    private void DestroyHandle() { NativeMethods.DeleteRecord(pPtr); pPtr = null; }
    /// <summary>
    /// Identical to DestroyHandle; Dispose(false) routes here.
    /// </summary>
    private void FinalizeHandle() { DestroyHandle(); }

    public IToolpathLatheThreadCustomShapeParametricRope* GetNativeModel()
    {
        // Reads the first field of the record as the model pointer. pPtr must be non-null, so this
        // may only run before Dispose.
        IToolpathLatheThreadCustomShapeParametricRope* nativeModel = *(IToolpathLatheThreadCustomShapeParametricRope**)pPtr;
        GC.KeepAlive(this);
        return nativeModel;
    }

    /// <summary>
    /// Returns exactly what GetNativeModel returns, read the same way.
    /// </summary>
    public IToolpathLatheThreadCustomShapeParametricRope* op_MemberSelection()
    {
        IToolpathLatheThreadCustomShapeParametricRope* nativeModel = *(IToolpathLatheThreadCustomShapeParametricRope**)pPtr;
        GC.KeepAlive(this);
        return nativeModel;
    }

    /// <summary>
    /// Passes the record, not the model pointer, to the native reset routine. The effect is decided
    /// by that routine.
    /// </summary>
    public void reset()
    {
        NativeFunctions.ResetRopeModel(pPtr);
        GC.KeepAlive(this);
    }

    /// <summary>
    /// Both branches delete the record; the flag only chooses which helper does it.
    /// </summary>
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

    public void Dispose()
    {
        Dispose(true);
        // Tells the runtime not to run a finalizer for this handle once it has been released
        // explicitly.
        GC.SuppressFinalize(this);
        GC.KeepAlive(this);
    }
}

public sealed unsafe partial class ParametricRopeObserver : IDisposable
{
    /// <summary>
    /// Observer record created from a proxy pointer. Unlike the model handles, this class has no
    /// accessor that reads a pointer out of the record.
    /// </summary>
    private NativeLayout.ParametricRopeObserverRecord* pPtr;

    public ParametricRopeObserver(IObservableModelProxy* proxy)
    {
        pPtr = (NativeLayout.ParametricRopeObserverRecord*)NativeMethods.NewObserverRecord(proxy);
    }

    private void DestroyHandle() { NativeMethods.DeleteRecord(pPtr); pPtr = null; }
    private void FinalizeHandle() { DestroyHandle(); }

    public void reset()
    {
        NativeFunctions.ResetRopeObserver(pPtr);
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

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
        GC.KeepAlive(this);
    }
}

public sealed unsafe partial class ParametricButtressHandle : IDisposable
{
    private NativeLayout.ButtressNativeModel* pPtr;

    public ParametricButtressHandle(IToolpathLatheThreadCustomShapeParametricButtress* model)
    {
        // Same construction as the rope handle: the buttress model goes in as a proxy pointer and
        // only the returned record pointer is kept.
        pPtr = (NativeLayout.ButtressNativeModel*)NativeMethods.NewModelRecord((IObservableModelProxy*)model);
    }

    private void DestroyHandle() { NativeMethods.DeleteRecord(pPtr); pPtr = null; }
    private void FinalizeHandle() { DestroyHandle(); }

    public IToolpathLatheThreadCustomShapeParametricButtress* GetNativeModel()
    {
        // Valid only while the record exists. ParametricButtressViewModelBase.RawNativeModel calls
        // this.
        IToolpathLatheThreadCustomShapeParametricButtress* nativeModel = *(IToolpathLatheThreadCustomShapeParametricButtress**)pPtr;
        GC.KeepAlive(this);
        return nativeModel;
    }

    public IToolpathLatheThreadCustomShapeParametricButtress* op_MemberSelection()
    {
        IToolpathLatheThreadCustomShapeParametricButtress* nativeModel = *(IToolpathLatheThreadCustomShapeParametricButtress**)pPtr;
        GC.KeepAlive(this);
        return nativeModel;
    }

    public void reset()
    {
        NativeFunctions.ResetButtressModel(pPtr);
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

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
        GC.KeepAlive(this);
    }
}

public sealed unsafe partial class ParametricButtressObserver : IDisposable
{
    private NativeLayout.ParametricButtressObserverRecord* pPtr;

    public ParametricButtressObserver(IObservableModelProxy* proxy)
    {
        // ParametricButtressViewModelBase builds this from its proxy pointer and disposes it
        // before its model handle.
        pPtr = (NativeLayout.ParametricButtressObserverRecord*)NativeMethods.NewObserverRecord(proxy);
    }

    private void DestroyHandle() { NativeMethods.DeleteRecord(pPtr); pPtr = null; }
    private void FinalizeHandle() { DestroyHandle(); }

    public void reset()
    {
        NativeFunctions.ResetButtressObserver(pPtr);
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

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
        GC.KeepAlive(this);
    }
}

public sealed unsafe partial class ParametricSquareHandle : IDisposable
{
    private NativeLayout.SquareNativeModel* pPtr;

    public ParametricSquareHandle(IToolpathLatheThreadCustomShapeParametricSquare* model)
    {
        // Square model handles use the same record layout: the record pointer is kept, the model
        // is read from its first field, and the record is deleted on Dispose.
        pPtr = (NativeLayout.SquareNativeModel*)NativeMethods.NewModelRecord((IObservableModelProxy*)model);
    }

    private void DestroyHandle() { NativeMethods.DeleteRecord(pPtr); pPtr = null; }
    private void FinalizeHandle() { DestroyHandle(); }

    public IToolpathLatheThreadCustomShapeParametricSquare* GetNativeModel()
    {
        IToolpathLatheThreadCustomShapeParametricSquare* nativeModel = *(IToolpathLatheThreadCustomShapeParametricSquare**)pPtr;
        GC.KeepAlive(this);
        return nativeModel;
    }

    public IToolpathLatheThreadCustomShapeParametricSquare* op_MemberSelection()
    {
        IToolpathLatheThreadCustomShapeParametricSquare* nativeModel = *(IToolpathLatheThreadCustomShapeParametricSquare**)pPtr;
        GC.KeepAlive(this);
        return nativeModel;
    }

    public void reset()
    {
        NativeFunctions.ResetSquareModel(pPtr);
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

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
        GC.KeepAlive(this);
    }
}

public sealed unsafe partial class ParametricSquareObserver : IDisposable
{
    private NativeLayout.ParametricSquareObserverRecord* pPtr;

    public ParametricSquareObserver(IObservableModelProxy* proxy)
    {
        // Observer for the square model, with the same create, reset and delete steps as the rope
        // and buttress observers.
        pPtr = (NativeLayout.ParametricSquareObserverRecord*)NativeMethods.NewObserverRecord(proxy);
    }

    private void DestroyHandle() { NativeMethods.DeleteRecord(pPtr); pPtr = null; }
    private void FinalizeHandle() { DestroyHandle(); }

    public void reset()
    {
        NativeFunctions.ResetSquareObserver(pPtr);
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

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
        GC.KeepAlive(this);
    }
}
