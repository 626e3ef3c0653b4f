/*
 * Holds a native record for a B-axis manager, created by NativeMethods.NewModelRecord with the
 * manager passed as an observable proxy, and returns the manager pointer stored first in that
 * record. Dispose deletes the record through NativeMethods.DeleteRecord and nulls the pointer.
 * reset forwards the record to Module1.ResetBAxisManagerPointer.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using NativeLayout;

public sealed partial class NativeBAxisManagerHandle : IDisposable
{
    private unsafe BAxisManagerSharedPtr* pPtr;

    public unsafe NativeBAxisManagerHandle(IToolpathLatheBAxisManager* manager)
    {
        this.pPtr = (BAxisManagerSharedPtr*)NativeMethods.NewModelRecord((IObservableModelProxy*)manager);
    }

    private unsafe void DoDispose() { NativeMethods.DeleteRecord(this.pPtr); this.pPtr = null; }
    private void DoFinalize() { this.DoDispose(); }

    public unsafe IToolpathLatheBAxisManager* @get() => *(IToolpathLatheBAxisManager**)this.pPtr;

    [SpecialName]
    public unsafe IToolpathLatheBAxisManager* op_MemberSelection() => *(IToolpathLatheBAxisManager**)this.pPtr;

    public unsafe void reset() => Module1.ResetBAxisManagerPointer(this.pPtr);

    [HandleProcessCorruptedStateExceptions]
    protected void Dispose([MarshalAs(UnmanagedType.U1)] bool isDisposing)
    {
        // An explicit dispose runs DoDispose; finalization runs DoFinalize, which calls it.
        if (isDisposing)
        {
            this.DoDispose();
            return;
        }

        this.DoFinalize();
    }

    public void Dispose()
    {
        this.Dispose(true);
        GC.SuppressFinalize(this);
        GC.KeepAlive(this);
    }
}
