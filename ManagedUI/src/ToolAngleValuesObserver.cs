/*
 * Owns a native observer record created for a model proxy. The constructor allocates the record,
 * op_MemberSelection reads the target address from it, reset resets it through Module1, and
 * Dispose deletes it and nulls the pointer.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using ManagedUI.Interop;
using NativeLayout;

public sealed partial class ToolAngleValuesObserver : IDisposable
{
	private unsafe ToolAngleValuesObserverRecord* pPtr;

	public unsafe ToolAngleValuesObserver(IObservableModelProxy* proxy)
	{
		pPtr = (ToolAngleValuesObserverRecord*)NativeMethods.NewObserverRecord(proxy);
	}

	private unsafe void DestroyHandle() { NativeMethods.DeleteRecord(pPtr); pPtr = null; }
	private void FinalizeHandle() { DestroyHandle(); }

	[SpecialName]
	public unsafe NativeMemberTarget* op_MemberSelection()
	{
		// The first field at pPtr holds the target address.
		NativeMemberTarget* result = *(NativeMemberTarget**)pPtr;
		// Keeps this object reachable until the address has been read.
		GC.KeepAlive(this);
		return result;
	}

	public unsafe void reset()
	{
		Module1.ResetToolAngleValuesObserver(pPtr);
		GC.KeepAlive(this);
	}

	[HandleProcessCorruptedStateExceptions]
	protected void Dispose(bool disposing)
	{
		// Both branches end in DestroyHandle; the flag only chooses the path there.
		if (disposing)
		{
			DestroyHandle();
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
