/*
 * Owns the native observer record that NativeMethods.NewObserverRecord makes for a pass method
 * proxy. PassMethodViewModelBase creates one and disposes it before its model handle. Dispose
 * deletes the record and nulls the pointer, and reset must not follow.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using NativeLayout;

public sealed partial class PassMethodObserverHandle : IDisposable
{
	private unsafe PassMethodObserverRecord* pPtr;

	public unsafe PassMethodObserverHandle(IObservableModelProxy* proxy)
	{
		pPtr = (PassMethodObserverRecord*)NativeMethods.NewObserverRecord(proxy);
	}

	/// <summary>
	/// Nulling pPtr after the delete leaves no stale address in the field.
	/// </summary>
	private unsafe void DisposeHandle() { NativeMethods.DeleteRecord(pPtr); pPtr = null; }
	private void FinalizeHandle() { DisposeHandle(); }

	public unsafe void reset()
	{
		Module1.ResetPassMethodObserver(pPtr);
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
