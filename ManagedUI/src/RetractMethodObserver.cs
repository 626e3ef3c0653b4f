/*
 * Holds the pointer to a native observer record that NativeMethods.NewObserverRecord builds from a
 * model proxy. While the record is held, reset passes it to a native reset call, and Dispose
 * deletes it through DestroyHandle.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

public sealed partial class RetractMethodObserver
	: IDisposable
{
	private unsafe NativeLayout.RetractMethodObserverRecord* pPtr;

	public unsafe RetractMethodObserver(IObservableModelProxy* proxy)
	{
		pPtr = (NativeLayout.RetractMethodObserverRecord*)NativeMethods.NewObserverRecord(proxy);
	}

	/// <summary>
	/// The pointer is cleared after deletion, so this wrapper no longer holds the freed record.
	/// </summary>
	private unsafe void DestroyHandle() { NativeMethods.DeleteRecord(pPtr); pPtr = null; }
	private void FinalizeHandle() { DestroyHandle(); }

	public unsafe void reset()
	{
		// Keeps the observer reachable until the native call has finished.
		Module1.ResetRetractMethodObserver(pPtr);
		GC.KeepAlive(this);
	}

	[HandleProcessCorruptedStateExceptions]
	protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		// Explicit dispose and finalizer call take separate release paths.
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
