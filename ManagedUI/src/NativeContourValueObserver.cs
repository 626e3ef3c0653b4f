/*
 * Owns one native contour value observer record built from a model proxy.
 * ContourModificationViewModelBase reads the inner observer through op_MemberSelection to release
 * it, then resets the record, and deletes it later through Dispose.
 */
using System;
using System.Windows;
using System.Xaml;
using System.Xml.Serialization;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

public sealed partial class NativeContourValueObserver : IDisposable
{
	unsafe NativeLayout.NativeContourValueObserverRecord* pPtr;

	unsafe public NativeContourValueObserver(IObservableModelProxy* proxy)
	{
		pPtr = (NativeLayout.NativeContourValueObserverRecord*)NativeMethods.NewObserverRecord(proxy);
	}

	unsafe void DestroyPointer() { NativeMethods.DeleteRecord(pPtr); pPtr = null; }
	void FinalizePointer() { DestroyPointer(); }

	[SpecialName]
	unsafe public ManagedUI.Interop.ContourValueObserverNative* op_MemberSelection()
	{
		// Returns the observer pointer stored first in the record; it is valid only before
		// DestroyPointer nulls pPtr.
		var result = *(ManagedUI.Interop.ContourValueObserverNative**)pPtr;
		GC.KeepAlive(this);
		return result;
	}

	unsafe public void reset()
	{
		// Unlike Dispose, this leaves pPtr set.
		NativeMethods.ResetContourValueObserver(pPtr);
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
