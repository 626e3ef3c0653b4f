/*
 * Wraps a native chain record created from a lathe B-axis geometry chain interface pointer, hands
 * that pointer back to managed callers and releases the record on disposal. The constructor asks
 * NativeMethods for a new record, and the two accessors read the interface pointer stored in the
 * record's first field. reset and Dispose pass the same record to native helpers.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Security;

public sealed partial class GeometryChainHandle : IDisposable
{
    public unsafe GeometryChainHandle(IToolpathLatheBAxisGeometryChain* chain)
    {
        pPtr = (NativeLayout.NativeChain*)NativeMethods.NewModelRecord((IObservableModelProxy*)chain);
    }

    /// <summary>
    /// Setting pPtr to null after deletion leaves the handle holding null rather than the freed
    /// address.
    /// </summary>
    private unsafe void DestroyHandle() { NativeMethods.DeleteRecord(pPtr); pPtr = null; }
    private void FinalizeHandle() { DestroyHandle(); }

    public unsafe IToolpathLatheBAxisGeometryChain* GetChainPointer()
    {
        // The first field of the native chain holds the interface pointer.
        IToolpathLatheBAxisGeometryChain* result = *(IToolpathLatheBAxisGeometryChain**)pPtr;
        // Keeps this wrapper reachable until the pointer has been read from its record.
        GC.KeepAlive(this);
        return result;
    }

    [SpecialName]
    public unsafe IToolpathLatheBAxisGeometryChain* op_MemberSelection()
    {
        IToolpathLatheBAxisGeometryChain* result = *(IToolpathLatheBAxisGeometryChain**)pPtr;
        GC.KeepAlive(this);
        return result;
    }

    public unsafe void reset()
    {
        Module1.ResetGeometryChain(pPtr);
        GC.KeepAlive(this);
    }

    [HandleProcessCorruptedStateExceptions]
    protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        // Both branches reach the same deletion, so the record is released identically on either
        // path.
        if (!disposing)
        {
            FinalizeHandle();
        }
        else
        {
            DestroyHandle();
        }
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
        GC.KeepAlive(this);
    }

    private unsafe NativeLayout.NativeChain* pPtr;
}
