/*
 * Holds one native record, which NativeMethods.NewModelRecord creates from a host tool angle
 * control method model and NativeMethods.DeleteRecord deletes on Dispose. get reads the model's
 * interface pointer back out of that record's first field, so it needs a record that Dispose has
 * not yet released.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

/// <summary>
/// The editable tool angle control method that NativeViewModelBase2 holds, in the same shape as
/// CompensationDirectionHandle.
/// </summary>
public sealed partial class ToolAngleControlMethodHandle : IDisposable
{
    private unsafe global::NativeLayout.NativeToolAngleControlMethod* pPtr;

    public unsafe ToolAngleControlMethodHandle(IToolpathLatheBAxisBasicMotionControl.IEditableToolAngleControlMethod* model)
    {
        pPtr = (global::NativeLayout.NativeToolAngleControlMethod*)NativeMethods.NewModelRecord((IObservableModelProxy*)model);
    }

    /// <summary>
    /// Clearing pPtr after the deletion makes a second Dispose hand DeleteRecord null instead of
    /// the freed record.
    /// </summary>
    private unsafe void ReleasePointer() { NativeMethods.DeleteRecord(pPtr); pPtr = null; }
    private void FinalizePointer() { ReleasePointer(); }

    public unsafe IToolpathLatheBAxisBasicMotionControl.IEditableToolAngleControlMethod* get()
    {
        // The first field at pPtr holds the interface pointer.
        IToolpathLatheBAxisBasicMotionControl.IEditableToolAngleControlMethod* result = *(IToolpathLatheBAxisBasicMotionControl.IEditableToolAngleControlMethod**)pPtr;
        GC.KeepAlive(this);
        return result;
    }

    [HandleProcessCorruptedStateExceptions]
    protected void Dispose([MarshalAs(UnmanagedType.U1)]bool disposing)
    {
        // Both branches end in ReleasePointer; disposing only chooses the path to it.
        if (disposing)
        {
            ReleasePointer();
        }
        else
        {
            FinalizePointer();
        }
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
        GC.KeepAlive(this);
    }
}
