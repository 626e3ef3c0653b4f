/*
 * Owns a native record made by NativeMethods.NewModelRecord for the thread allowance model, which
 * it receives through its observable proxy. GetThreadAllowance and op_MemberSelection read the
 * model pointer from the record's first slot, and NativeViewModelBase4 uses the former for
 * RawNativeModel. Dispose deletes the record and nulls the pointer, so no member should be used
 * after it.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using NativeLayout;

public sealed partial class ThreadAllowanceHandle : IDisposable
{
	private unsafe ThreadAllowanceNative* pPtr;

	public unsafe ThreadAllowanceHandle(IToolpathLatheThreadAllowance* model)
	{
		// The cast to the proxy matches the one NativeViewModelBase4 makes for its observer.
		pPtr = (ThreadAllowanceNative*)NativeMethods.NewModelRecord((IObservableModelProxy*)model);
	}

	private unsafe void DisposeHandle() { NativeMethods.DeleteRecord(pPtr); pPtr = null; }
	private void FinalizeHandle() { DisposeHandle(); }

	public unsafe IToolpathLatheThreadAllowance* GetThreadAllowance()
	{
		// GC.KeepAlive keeps the handle reachable until the pointer has been read.
		IToolpathLatheThreadAllowance* result = *(IToolpathLatheThreadAllowance**)pPtr;
		GC.KeepAlive(this);
		return result;
	}

	[SpecialName]
	public unsafe IToolpathLatheThreadAllowance* op_MemberSelection()
	{
		IToolpathLatheThreadAllowance* result = *(IToolpathLatheThreadAllowance**)pPtr;
		GC.KeepAlive(this);
		return result;
	}

	public unsafe void reset()
	{
		Module1.ResetThreadAllowance(pPtr);
		GC.KeepAlive(this);
	}

	[HandleProcessCorruptedStateExceptions]
	protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		// Either branch ends in DisposeHandle.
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
