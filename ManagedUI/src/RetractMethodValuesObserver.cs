/*
 * Owns a native observer record made from a model proxy and exposes the RetractSettingsModel
 * pointer held in the record's first field. Disposal with either argument deletes the record and
 * sets the pointer to null, after which the accessor must not be called.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using ManagedUI.Interop;

public sealed partial class RetractMethodValuesObserver
	: IDisposable
{
	private unsafe NativeLayout.RetractMethodValuesObserverRecord* pPtr;

	public unsafe RetractMethodValuesObserver(IObservableModelProxy* proxy)
	{
		pPtr = (NativeLayout.RetractMethodValuesObserverRecord*)NativeMethods.NewObserverRecord(proxy);
	}

	private unsafe void DestroyHandle() { NativeMethods.DeleteRecord(pPtr); pPtr = null; }
	private void FinalizeHandle() { DestroyHandle(); }

	[SpecialName]
	public unsafe RetractSettingsModel* op_MemberSelection()
	{
		// Treats the record's first field as the model pointer.
		RetractSettingsModel* ptr = *(RetractSettingsModel**)pPtr;
		GC.KeepAlive(this);
		return ptr;
	}

	/// <summary>
	/// Passes the record to Module1.ResetRetractMethodValuesObserver; GC.KeepAlive holds this
	/// object alive for the call.
	/// </summary>
	public unsafe void reset()
	{
		Module1.ResetRetractMethodValuesObserver(pPtr);
		GC.KeepAlive(this);
	}

	/// <summary>
	/// True deletes the record directly; false reaches the same DestroyHandle through
	/// FinalizeHandle.
	/// </summary>
	[HandleProcessCorruptedStateExceptions]
	protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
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
