/*
 * Owns the native observer record that NativeMethods.NewObserverRecord makes for a thread
 * allowance proxy. NativeViewModelBase4 creates one and disposes it before its model handle.
 * Dispose deletes the record and nulls the pointer, so reset belongs before Dispose.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using NativeLayout;

public sealed partial class ThreadAllowanceObserverHandle : IDisposable
{
	private unsafe ThreadAllowanceObserverRecord* pPtr;

	public unsafe ThreadAllowanceObserverHandle(IObservableModelProxy* proxy)
	{
		pPtr = (ThreadAllowanceObserverRecord*)NativeMethods.NewObserverRecord(proxy);
	}

	/// <summary>
	/// Nulling pPtr after the delete leaves no stale address in the field.
	/// </summary>
	private unsafe void DisposeHandle() { NativeMethods.DeleteRecord(pPtr); pPtr = null; }
	private void FinalizeHandle() { DisposeHandle(); }

	public unsafe void reset()
	{
		Module1.ResetThreadAllowanceObserver(pPtr);
		GC.KeepAlive(this);
	}

	[HandleProcessCorruptedStateExceptions]
	protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		// Either value of disposing deletes the record.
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
