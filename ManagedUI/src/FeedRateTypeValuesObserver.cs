/*
 * Wraps one native values observer record built from a model proxy. FeedRateTypeViewModelBase
 * reads the inner observer through op_MemberSelection, hands it to the native release and then
 * resets the record. Dispose deletes the record after that.
 */
using System;
using System.Windows;
using System.Xaml;
using System.Xml.Serialization;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

public sealed partial class FeedRateTypeValuesObserver : IDisposable
{
	unsafe NativeLayout.FeedRateTypeValuesObserverRecord* pPtr;

	unsafe public FeedRateTypeValuesObserver(IObservableModelProxy* proxy)
	{
		pPtr = (NativeLayout.FeedRateTypeValuesObserverRecord*)NativeMethods.NewObserverRecord(proxy);
	}

	unsafe void DestroyPointer() { NativeMethods.DeleteRecord(pPtr); pPtr = null; }
	void FinalizePointer() { DestroyPointer(); }

	[SpecialName]
	unsafe public ManagedUI.Interop.FeedRateValueObserverNative* op_MemberSelection()
	{
		// Reads the native observer pointer stored at the start of the record, so the record must
		// not yet have been deleted.
		var result = *(ManagedUI.Interop.FeedRateValueObserverNative**)pPtr;
		GC.KeepAlive(this);
		return result;
	}

	unsafe public void reset()
	{
		// pPtr keeps its value here; only Dispose nulls it.
		NativeMethods.ResetFeedRateValueObserver(pPtr);
		GC.KeepAlive(this);
	}
	[HandleProcessCorruptedStateExceptions]
	protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		if (disposing)
		{
			// An explicit Dispose destroys the pointer; the finalizer path finalizes it, which destroys it
			// too.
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
