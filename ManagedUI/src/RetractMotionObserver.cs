/*
 * Holds the pointer to a native observer record that NativeMethods.NewObserverRecord creates from
 * a model proxy. reset hands the record to a native reset call while it is held, and Dispose frees
 * it through DestroyHandle.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

public sealed partial class RetractMotionObserver
	: IDisposable
{
	private unsafe NativeLayout.RetractMotionObserverRecord* pPtr;

	public unsafe RetractMotionObserver(IObservableModelProxy* proxy)
	{
		pPtr = (NativeLayout.RetractMotionObserverRecord*)NativeMethods.NewObserverRecord(proxy);
	}

	/// <summary>
	/// Nulling pPtr after NativeMethods.DeleteRecord means the wrapper no longer points at the
	/// freed record.
	/// </summary>
	private unsafe void DestroyHandle() { NativeMethods.DeleteRecord(pPtr); pPtr = null; }
	private void FinalizeHandle() { DestroyHandle(); }

	public unsafe void reset()
	{
		// Keeps this observer alive until the native call returns.
		Module1.ResetRetractMotionObserver(pPtr);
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
