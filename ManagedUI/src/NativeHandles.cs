/*
 * Wraps native records in five sealed handle classes: two model handles, one for the editable
 * overcut unit and one for the thread parameters, and three observer handles. Each constructor
 * asks NativeMethods for a record. Dispose deletes that record and nulls the pointer, and the
 * finalizer takes the same route, so a handle that is never disposed still frees its record when
 * collected. Model handles expose the model pointer stored in the record's first slot, and the
 * collection observer exposes its collection pointer the same way. Each reset passes the record to
 * a matching NativeMethods reset call.
 */
using ManagedUI.Interop;
using NativeLayout;
using System;

public sealed unsafe partial class NativeOvercutUnitHandle : IDisposable
{
    /// <summary>
    /// The owned native record, whose first slot holds the model pointer that both accessors
    /// return.
    /// </summary>
    private NativeOvercutUnitRecord* pPtr;

    public NativeOvercutUnitHandle(IToolpathLatheThreadOvercut.IEditableOvercutUnit* model)
    {
        // The model is passed as its proxy type, the same cast that the view model bases apply.
        pPtr = (NativeOvercutUnitRecord*)NativeMethods.NewModelRecord((IObservableModelProxy*)model);
    }

    private void DisposeHandle() { NativeMethods.DeleteRecord(pPtr); pPtr = null; }
    /// <summary>
    /// Identical to DisposeHandle, so the finalizer path frees the record just as Dispose does.
    /// </summary>
    private void FinalizeHandle() { DisposeHandle(); }

    ~NativeOvercutUnitHandle()
    {
        Dispose(false);
    }

    public IToolpathLatheThreadOvercut.IEditableOvercutUnit* GetNativeOvercutUnit()
    {
        // Dereferences the record's first slot; op_MemberSelection returns the same pointer.
        return *(IToolpathLatheThreadOvercut.IEditableOvercutUnit**)pPtr;
    }

    public IToolpathLatheThreadOvercut.IEditableOvercutUnit* op_MemberSelection()
    {
        return *(IToolpathLatheThreadOvercut.IEditableOvercutUnit**)pPtr;
    }

    public void reset()
    {
        NativeMethods.ResetOvercutUnitPointer(pPtr);
    }

    protected void Dispose(bool bDisposing)
    {
        if (bDisposing)
            DisposeHandle();
        else
            FinalizeHandle();
    }

    public void Dispose()
    {
        // SuppressFinalize after the record is deleted keeps the finalizer from deleting it again.
        Dispose(true);
        GC.SuppressFinalize(this);
    }
}

public sealed unsafe partial class OvercutUnitObserverHandle : IDisposable
{
    private OvercutUnitObserverRecord* pPtr;

    public OvercutUnitObserverHandle(IObservableModelProxy* proxy)
    {
        // Observer records are made from the proxy itself rather than from a model pointer.
        pPtr = (OvercutUnitObserverRecord*)NativeMethods.NewObserverRecord(proxy);
    }

    private void DisposeHandle() { NativeMethods.DeleteRecord(pPtr); pPtr = null; }
    private void FinalizeHandle() { DisposeHandle(); }

    ~OvercutUnitObserverHandle()
    {
        Dispose(false);
    }

    public void reset()
    {
        NativeMethods.ResetOvercutUnitObserver(pPtr);
    }

    protected void Dispose(bool bDisposing)
    {
        if (bDisposing)
            DisposeHandle();
        else
            FinalizeHandle();
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }
}

public sealed unsafe partial class CollectionObserverHandle : IDisposable
{
    private CollectionObserverRecord* pPtr;

    public CollectionObserverHandle(IObservableModelProxy* proxy)
    {
        pPtr = (CollectionObserverRecord*)NativeMethods.NewObserverRecord(proxy);
    }

    private void DisposeHandle() { NativeMethods.DeleteRecord(pPtr); pPtr = null; }
    private void FinalizeHandle() { DisposeHandle(); }

    ~CollectionObserverHandle()
    {
        Dispose(false);
    }

    /// <summary>
    /// Returns the collection pointer that EditableValueViewModel releases before it calls reset.
    /// </summary>
    public CollectionValue* op_MemberSelection()
    {
        return *(CollectionValue**)pPtr;
    }

    public void reset()
    {
        NativeMethods.ResetCollectionObserverPointer(pPtr);
    }

    protected void Dispose(bool bDisposing)
    {
        if (bDisposing)
            DisposeHandle();
        else
            FinalizeHandle();
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }
}

public sealed unsafe partial class NativeParametersHandle : IDisposable
{
    private NativeParametersRecord* pPtr;

    /// <summary>
    /// Follows the same lifetime rules as NativeOvercutUnitHandle, but for the thread parameter
    /// model.
    /// </summary>
    public NativeParametersHandle(IToolpathLatheThreadParameters* model)
    {
        pPtr = (NativeParametersRecord*)NativeMethods.NewModelRecord((IObservableModelProxy*)model);
    }

    private void DisposeHandle() { NativeMethods.DeleteRecord(pPtr); pPtr = null; }
    private void FinalizeHandle() { DisposeHandle(); }

    ~NativeParametersHandle()
    {
        Dispose(false);
    }

    public IToolpathLatheThreadParameters* GetNativeParameters()
    {
        return *(IToolpathLatheThreadParameters**)pPtr;
    }

    public IToolpathLatheThreadParameters* op_MemberSelection()
    {
        return *(IToolpathLatheThreadParameters**)pPtr;
    }

    public void reset()
    {
        NativeMethods.ResetParametersPointer(pPtr);
    }

    protected void Dispose(bool bDisposing)
    {
        if (bDisposing)
            DisposeHandle();
        else
            FinalizeHandle();
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }
}

public sealed unsafe partial class NativeParametersObserverHandle : IDisposable
{
    /// <summary>
    /// The observer counterpart for the parameter model's proxy, created by
    /// NativeParametersViewModelBase.
    /// </summary>
    private NativeParametersObserverRecord* pPtr;

    public NativeParametersObserverHandle(IObservableModelProxy* proxy)
    {
        pPtr = (NativeParametersObserverRecord*)NativeMethods.NewObserverRecord(proxy);
    }

    private void DisposeHandle() { NativeMethods.DeleteRecord(pPtr); pPtr = null; }
    private void FinalizeHandle() { DisposeHandle(); }

    ~NativeParametersObserverHandle()
    {
        Dispose(false);
    }

    public void reset()
    {
        NativeMethods.ResetParametersObserverPointer(pPtr);
    }

    protected void Dispose(bool bDisposing)
    {
        if (bDisposing)
            DisposeHandle();
        else
            FinalizeHandle();
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }
}
