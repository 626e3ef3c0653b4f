/*
 * Owns a native record made by NativeMethods.NewModelRecord for an editable pass method, which it
 * receives through its observable proxy. GetPassMethod and op_MemberSelection read the same model
 * pointer from the record's first slot. reset hands the record to Module1.ResetPassMethod. Dispose
 * deletes the record and nulls the pointer, so every other member must be called before Dispose,
 * because they dereference it unchecked.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using NativeLayout;

public sealed partial class PassMethodHandle : IDisposable
{
	private unsafe PassMethodNative* pPtr;

	public unsafe PassMethodHandle(IToolpathLatheThreadCustomConditions.IEditablePassMethod* model)
	{
		// The model pointer is cast to its proxy, matching the cast PassMethodViewModelBase makes
		// for its observer.
		pPtr = (PassMethodNative*)NativeMethods.NewModelRecord((IObservableModelProxy*)model);
	}

	private unsafe void DisposeHandle() { NativeMethods.DeleteRecord(pPtr); pPtr = null; }
	private void FinalizeHandle() { DisposeHandle(); }

	public unsafe IToolpathLatheThreadCustomConditions.IEditablePassMethod* GetPassMethod()
	{
		// The first pointer-sized slot of the record holds the model pointer. GC.KeepAlive keeps
		// the handle reachable until it is read.
		IToolpathLatheThreadCustomConditions.IEditablePassMethod* result = *(IToolpathLatheThreadCustomConditions.IEditablePassMethod**)pPtr;
		GC.KeepAlive(this);
		return result;
	}

	[SpecialName]
	public unsafe IToolpathLatheThreadCustomConditions.IEditablePassMethod* op_MemberSelection()
	{
		IToolpathLatheThreadCustomConditions.IEditablePassMethod* result = *(IToolpathLatheThreadCustomConditions.IEditablePassMethod**)pPtr;
		GC.KeepAlive(this);
		return result;
	}

	public unsafe void reset()
	{
		Module1.ResetPassMethod(pPtr);
		GC.KeepAlive(this);
	}

	[HandleProcessCorruptedStateExceptions]
	protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		// Both branches delete the record, and disposing only chooses the path.
		if (disposing)
		{
			DisposeHandle();
		}
		else
		{
			FinalizeHandle();
		}
	}

	public void Dispose()
	{
		Dispose(disposing: true);
		GC.SuppressFinalize(this);
		GC.KeepAlive(this);
	}
}
