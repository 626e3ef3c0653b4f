/*
 * Owns a native record made by NativeMethods.NewObserverRecord from a proxy. op_MemberSelection
 * reads an InteropModel pointer from the record's first slot, and reset passes the record to
 * Module1.ResetInteropModelHandle. Dispose deletes the record and nulls the pointer, so
 * op_MemberSelection and reset must be called before Dispose.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using ManagedUI.Interop;
using NativeLayout;

public sealed partial class InteropModelHandle : IDisposable
{
	private unsafe InteropModelRecord* pPtr;

	public unsafe InteropModelHandle(IObservableModelProxy* proxy)
	{
		pPtr = (InteropModelRecord*)NativeMethods.NewObserverRecord(proxy);
	}

	private unsafe void DisposeHandle() { NativeMethods.DeleteRecord(pPtr); pPtr = null; }
	private void FinalizeHandle() { DisposeHandle(); }

	[SpecialName]
	public unsafe InteropModel* op_MemberSelection()
	{
		// GC.KeepAlive keeps the handle alive until the pointer has been read.
		InteropModel* result = *(InteropModel**)pPtr;
		GC.KeepAlive(this);
		return result;
	}

	public unsafe void reset()
	{
		Module1.ResetInteropModelHandle(pPtr);
		GC.KeepAlive(this);
	}

	[HandleProcessCorruptedStateExceptions]
	protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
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
		// Dispose(true) deletes the record before GC.SuppressFinalize asks the runtime to skip
		// finalization.
		Dispose(disposing: true);
		GC.SuppressFinalize(this);
		GC.KeepAlive(this);
	}
}
