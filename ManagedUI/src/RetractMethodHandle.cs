/*
 * Owns a native record created from an editable retract method's proxy and returns the method
 * pointer stored in that record's first field. DestroyHandle deletes the record and clears the
 * pointer; both dispose paths end there, so the pointer readers may only be called before Dispose.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

public sealed partial class RetractMethodHandle
	: IDisposable
{
	private unsafe NativeLayout.RetractMethodRecord* pPtr;

	public unsafe RetractMethodHandle(IToolpathLatheThreadRetractMotion.IEditableRetractMethod* model)
	{
		pPtr = (NativeLayout.RetractMethodRecord*)NativeMethods.NewModelRecord((IObservableModelProxy*)model);
	}

	private unsafe void DestroyHandle() { NativeMethods.DeleteRecord(pPtr); pPtr = null; }
	private void FinalizeHandle() { DestroyHandle(); }

	public unsafe IToolpathLatheThreadRetractMotion.IEditableRetractMethod* GetNativeMethod()
	{
		// Dereferences the record's first field as the method pointer.
		IToolpathLatheThreadRetractMotion.IEditableRetractMethod* ptr = *(IToolpathLatheThreadRetractMotion.IEditableRetractMethod**)pPtr;
		GC.KeepAlive(this);
		return ptr;
	}

	[SpecialName]
	public unsafe IToolpathLatheThreadRetractMotion.IEditableRetractMethod* op_MemberSelection()
	{
		// Returns the same pointer as GetNativeMethod.
		IToolpathLatheThreadRetractMotion.IEditableRetractMethod* ptr = *(IToolpathLatheThreadRetractMotion.IEditableRetractMethod**)pPtr;
		GC.KeepAlive(this);
		return ptr;
	}

	/// <summary>
	/// Hands the record to Module1.ResetRetractMethod and keeps this object reachable until the
	/// call returns.
	/// </summary>
	public unsafe void reset()
	{
		Module1.ResetRetractMethod(pPtr);
		GC.KeepAlive(this);
	}

	[HandleProcessCorruptedStateExceptions]
	protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		// Both arguments delete the record: true directly, false through FinalizeHandle.
		if (disposing)
		{
			DestroyHandle();
			return;
		}
		FinalizeHandle();
	}

	public void Dispose()
	{
		Dispose(true);
		GC.SuppressFinalize(this);
		GC.KeepAlive(this);
	}
}
