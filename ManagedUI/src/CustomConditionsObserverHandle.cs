/*
 * Owns the native observer record that NativeMethods.NewObserverRecord makes for a custom
 * conditions proxy. CustomConditionsViewModelBase creates one next to its model handle and
 * disposes it before that handle. Dispose deletes the record and nulls the pointer, and reset must
 * not be called afterwards.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using NativeLayout;

public sealed partial class CustomConditionsObserverHandle : IDisposable
{
	private unsafe CustomConditionsObserverRecord* pPtr;

	public unsafe CustomConditionsObserverHandle(IObservableModelProxy* proxy)
	{
		pPtr = (CustomConditionsObserverRecord*)NativeMethods.NewObserverRecord(proxy);
	}

	/// <summary>
	/// Nulling pPtr after the delete leaves no stale address in the field.
	/// </summary>
	private unsafe void DisposeHandle() { NativeMethods.DeleteRecord(pPtr); pPtr = null; }
	private void FinalizeHandle() { DisposeHandle(); }

	public unsafe void reset()
	{
		Module1.ResetCustomConditionsObserver(pPtr);
		GC.KeepAlive(this);
	}

	/// <summary>
	/// Either value of disposing deletes the record.
	/// </summary>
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
		Dispose(disposing: true);
		GC.SuppressFinalize(this);
		GC.KeepAlive(this);
	}
}
