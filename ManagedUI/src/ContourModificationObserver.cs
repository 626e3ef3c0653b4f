/*
 * Wraps one native observer record that NativeMethods.NewObserverRecord builds from a model proxy,
 * and passes it to the native reset and delete calls until Dispose deletes it and nulls the
 * pointer.
 */
using System;
using System.Windows;
using System.Xaml;
using System.Xml.Serialization;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

public sealed partial class ContourModificationObserver : IDisposable
{
	/// <summary>
	/// Record created in the constructor; it is null after DestroyPointer.
	/// </summary>
	unsafe NativeLayout.ContourModificationObserverRecord* pPtr;

	unsafe public ContourModificationObserver(IObservableModelProxy* proxy)
	{
		pPtr = (NativeLayout.ContourModificationObserverRecord*)NativeMethods.NewObserverRecord(proxy);
	}

	unsafe void DestroyPointer() { NativeMethods.DeleteRecord(pPtr); pPtr = null; }
	void FinalizePointer() { DestroyPointer(); }

	unsafe public void reset()
	{
		NativeMethods.ResetContourModificationObserver(pPtr);
		// Keeps this wrapper reachable until the native reset has returned.
		GC.KeepAlive(this);
	}
	[HandleProcessCorruptedStateExceptions]
	protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		if (disposing)
		{
			// An explicit Dispose destroys; the finalizer path finalizes, which destroys in turn.
			DestroyPointer();
		}
		else
		{
			FinalizePointer();
		}
	}

	public void Dispose()
	{
		Dispose(true);
		System.GC.SuppressFinalize(this);
		System.GC.KeepAlive(this);
	}
}
